/*
 * Represents a QuickBooks vendor type list entry. TransferIn copies the full name, short name,
 * ListID, timestamps, EditSequence, active flag, parent reference and sublevel from a returned
 * node. List and NameList both go through the base query with the VendorTypeQueryRq and
 * VendorTypeQueryRs element names at version 1.0. List builds one object per node, and NameList
 * returns the FullName values.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace DALROTIX.Quick
{
    public class VendorType : BaseFileObject
    {
        /// <summary>
        /// Short name, parent reference and depth in the type hierarchy, filled only by TransferIn.
        /// </summary>
        private string fldName;
        private FullNameListID fldParent;
        private int fldSubLevel;

        public VendorType(Session inSession)
            : base("", inSession)
        {
            Clear();
        }

        /// <summary>
        /// Used by List for each query result node.
        /// </summary>
        private VendorType(XmlNode inData, Session inSession)
            : base("", inSession)
        {
            Clear();

            TransferIn(inData);
        }

        public override string ClassName()
        {
            return "VendorType";
        }

        protected override void UpdateCustomFieldDefinitions()
        {
        }

        protected override void Clear()
        {
            base.Clear();
        }

        protected override string QueryRequest()
        {
            return "VendorTypeQueryRq";
        }

        protected override string QueryResponse()
        {
            return "VendorTypeQueryRs";
        }

        public override enObjectType ObjectType()
        {
            return enObjectType.VendorType;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.List;
        }

        /// <summary>
        /// Unlike Check, the node's element name is not checked and Initialized is not set here; a
        /// null or childless node leaves only the cleared base state.
        /// </summary>
        protected override void TransferIn(XmlNode inData)
        {
            Clear();
            originalData = inData;

            if (inData == null)
            {
                return;
            }

            if (!inData.HasChildNodes)
            {
                return;
            }

            XmlNodeList nodes = inData.ChildNodes;
            foreach (XmlNode node in nodes)
            {
                // Each child is read in its own try, so a bad value is logged and the rest still
                // load; element names not listed are skipped.
                try
                {
                    // FullName becomes the object's name through SetName, while the short Name
                    // element goes into fldName.
                    if (node.Name.Equals("FullName"))
                    {
                        SetName(node.InnerText);                                // this call validates and sets Name
                    }
                    else
                        if (node.Name.Equals("Name"))
                    {
                        fldName = node.InnerText;
                    }
                    else
                        if (node.Name.Equals("ListID"))
                    {
                        SetID(node.InnerText);        // this call validates and sets ID
                    }
                    else
                        if (node.Name.Equals("TimeCreated"))
                    {
                        TimeCreated = xmlToDateTime(node.InnerText);
                    }
                    else
                        if (node.Name.Equals("TimeModified"))
                    {
                        TimeModified = xmlToDateTime(node.InnerText);
                    }
                    else
                        if (node.Name.Equals("EditSequence"))
                    {
                        EditSequence = node.InnerText;
                    }
                    else
                        if (node.Name.Equals("IsActive"))
                    {
                        IsActive = xmlToBool(node.InnerText);
                    }
                    else
                        if (node.Name.Equals("ParentRef"))
                    {
                        fldParent = new FullNameListID(node);
                    }
                    else
                        if (node.Name.Equals("Sublevel"))
                    {
                        fldSubLevel = xmlToInt(node.InnerText);
                    }
                }
                catch (Exception eX)
                {
                    DALROTIXInfo.CurrentLogger.logError(eX.Message);
                }
            }
        }


        /// <summary>
        /// Passes when the session's version test accepts 1.0, the level Query also uses.
        /// </summary>
        public override bool PassMinLevel()
        {
            return CurrentSession.VersionTest(MinLevel());
        }
        public static double MinLevel()
        {
            return 1.0;
        }
        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            return Query(MinLevel(), inFilter);
        }

        public override enQBProduct QBProductRequired()
        {
            return enQBProduct.Pro;
        }

        /// <summary>
        /// Returns null when Query gives null. The array has one slot per node, and a node whose
        /// construction throws leaves its slot null, so callers must check each entry. A failure in
        /// Query is logged as critical and rethrown as error 3050.
        /// </summary>
        public VendorType[] List(Filter[] inFilter)
        {
            try
            {
                XmlNodeList nl = Query(inFilter);

                if (nl != null)
                {
                    VendorType[] vendType = new VendorType[nl.Count];

                    for (int i = 0; i < nl.Count; i++)
                    {
                        try
                        {
                            vendType[i] = new VendorType(nl[i], localSession);
                        }
                        catch
                        {
                            // relax
                        }
                    }

                    return vendType;
                }

                return null;
            }
            catch (Exception eX)
            {
                DALROTIXInfo.CurrentLogger.logCritical(eX.Message);
                throw new DALROTIXException(this, 3050, "Cannot create a list of VendorType records", eX);
            }
        }


        /// <summary>
        /// Like the base class NameList, the array returned will have the full names
        /// that match the filter and sorted alphabetically.
        /// Type any wildcard code after the FullName filter. e.g.:"DALROTIX%" to get all
        /// names starting with the letters "DALROTIX"
        /// </summary>
        /// <param name="inFilter"></param>
        /// <returns></returns>
        public string[] NameList(params Filter[] inFilter)
        {
            // Asks the base name query for the FullName field of matching records, passing null as
            // the second argument.
            return NameListQuery("FullName", null, inFilter);
        }
    }
}
