using System;
using System.Collections.Generic;
using System.Xml;

namespace DALROTIX.Quick
{
    /// <summary>
    /// The unit of measure sets of the open company (UnitOfMeasureSetQueryRq, from version 7.0),
    /// read once by GetUOMList and kept for the lookups: the base unit of a set and the
    /// conversion ratio of one of its units.
    /// </summary>
    public static class UnitOfMeasure
    {
        private const double qbVersion = 7.0;

        // set name -> its units, the base unit first
        private static Dictionary<string, List<UnitOfMeasureDetail>> uomSets =
            new Dictionary<string, List<UnitOfMeasureDetail>>();

        /// <summary>
        /// Reads the unit of measure sets of the active session. Before version 7.0, or when the
        /// company has none, the list stays empty; a failure is logged and leaves it empty.
        /// </summary>
        public static void GetUOMList()
        {
            uomSets = new Dictionary<string, List<UnitOfMeasureDetail>>();
            Session localSession = Session.ActiveSession;
            if (localSession == null || !localSession.IsOpen || !localSession.VersionTest(qbVersion))
            {
                return;
            }
            try
            {
                XmlElement xelmRequest;
                XmlDocument xdocRequest = localSession.MakeRequest("UnitOfMeasureSetQueryRq", out xelmRequest);
                XmlDocument xdocResponse;
                XmlNodeList xnlRetList;
                string message;
                if (!localSession.Response(xdocRequest, "UnitOfMeasureSetQueryRs", "UnitOfMeasure", qbVersion,
                    out xdocResponse, out xnlRetList, out message))
                {
                    return;
                }
                foreach (XmlNode setNode in xnlRetList)
                {
                    string setName = "";
                    List<UnitOfMeasureDetail> units = new List<UnitOfMeasureDetail>();
                    foreach (XmlNode node in setNode.ChildNodes)
                    {
                        if (node.Name.Equals("Name"))
                        {
                            setName = node.InnerText;
                        }
                        else if (node.Name.Equals("BaseUnit"))
                        {
                            units.Insert(0, ReadUnit(node));
                        }
                        else if (node.Name.Equals("RelatedUnit"))
                        {
                            units.Add(ReadUnit(node));
                        }
                    }
                    if (setName.Length > 0 && !uomSets.ContainsKey(setName))
                    {
                        uomSets.Add(setName, units);
                    }
                }
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError(string.Format("Unit of measure list: {0}", ex.Message));
            }
        }

        private static UnitOfMeasureDetail ReadUnit(XmlNode inUnit)
        {
            UnitOfMeasureDetail unit = new UnitOfMeasureDetail();
            foreach (XmlNode node in inUnit.ChildNodes)
            {
                if (node.Name.Equals("Name"))
                {
                    unit.Name = node.InnerText;
                }
                else if (node.Name.Equals("Abbreviation"))
                {
                    unit.Abbreviation = node.InnerText;
                }
                else if (node.Name.Equals("ConversionRatio"))
                {
                    unit.ConversionRatio = BaseFileObject.xmlToDouble(node.InnerText);
                }
            }
            return unit;
        }

        /// <summary>
        /// The name of the base unit of the set; "" for no set or one not in the list.
        /// </summary>
        public static string BaseUnit(string inSetName)
        {
            List<UnitOfMeasureDetail> units;
            if (inSetName == null || !uomSets.TryGetValue(inSetName, out units) || units.Count == 0)
            {
                return "";
            }
            return units[0].Name;
        }

        /// <summary>
        /// How many base units one of the unit (by name or abbreviation) is; 1 when the set or
        /// the unit is not in the list.
        /// </summary>
        public static double ConversionFactor(string inSetName, string inUnit)
        {
            List<UnitOfMeasureDetail> units;
            if (inSetName == null || inUnit == null || !uomSets.TryGetValue(inSetName, out units))
            {
                return 1.0;
            }
            foreach (UnitOfMeasureDetail unit in units)
            {
                if (inUnit.Equals(unit.Name) || inUnit.Equals(unit.Abbreviation))
                {
                    return unit.ConversionRatio;
                }
            }
            return 1.0;
        }
    }
}
