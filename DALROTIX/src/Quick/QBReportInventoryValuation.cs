/*
 * Runs an InventoryValuationSummary report through the QBReport base and turns its XML into a
 * sorted map of per-item valuation records. GetData calls Find, then reads the ColDesc entries of
 * the first ReportRet to learn which colID holds each known column type. It then walks the DataRow
 * entries of the single ReportData element and copies each ColData value into the field whose
 * column number matches. SetValuationDate sets the report end date through the base class.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace DALROTIX.Quick
{
    public class QBReportInventoryValuation : QBReport
    {
        public QBReportInventoryValuation(Session inSession)
            : base(inSession)
        {
            // repType records the report kind for the base class, while Find passes the report
            // name to Query itself.
            repType = enReportType.InventoryValuation;
        }

        public override System.Xml.XmlDocument Find()
        {
            // Each call issues a new query; GetData calls it once per run.
            return Query(true, "InventoryValuationSummary");
        }

        public void SetValuationDate(DateTime setDate)
        {
            SetReportEndDate(setDate);
        }

        public SortedList<string, ItemReportInfoValuation> GetData()
        {
            // Keyed by item name, so results come back in the key order of SortedList's default
            // string comparer.
            SortedList<string, ItemReportInfoValuation> outVals = new SortedList<string, ItemReportInfoValuation>();

            string colIDcheck;
            int tempInt;
            // Each variable holds the colID of one column type. A type that never appears among
            // the ColDesc entries stays 0.
            int ColItem = 0, ColQty = 0, ColUOM = 0, ColAvgCost = 0, ColVal = 0, ColPer = 0, ColUnit = 0, ColRet = 0, ColRetPer = 0;

            // get report header
            XmlDocument xdoc = Find();

            // get column header info
            XmlNodeList xnlHeaderCols = xdoc.GetElementsByTagName("ReportRet");
            // With no header children, the empty map is returned after logging, and the data
            // section is never read.
            if (!xnlHeaderCols[0].HasChildNodes) 
            {
                DALROTIXInfo.CurrentLogger.logError("ReportHeader has no noded");
                return outVals; 
            }
            XmlNodeList xnlThisCol = xnlHeaderCols[0].ChildNodes;
            foreach (XmlNode xn in xnlThisCol)
            {
                XmlAttributeCollection xac = xn.Attributes;

                // Only ColDesc children carry column definitions, and a colID that does not parse
                // as an integer is skipped. Example: ColDesc colID="3" with ColType AverageCost
                // sets ColAvgCost to 3.
                if (xn.Name.Equals("ColDesc"))
                {
                    colIDcheck = xac.GetNamedItem("colID").Value;
                    if(int.TryParse(colIDcheck, out tempInt))
                    {
                        if(xn.HasChildNodes)
                        {
                            XmlNodeList xnlTemp = xn.ChildNodes;
                            foreach(XmlNode xno in xnlTemp)
                            {
                                if (xno.Name.Equals("ColType"))
                                {
                                    // ColType text other than these nine names changes no column
                                    // variable, so that column's data is ignored later.
                                    switch (xno.InnerText)
                                    {
                                        case "ItemDesc":
                                            ColItem = tempInt;
                                            break;
                                        case "QuantityOnHand":
                                            ColQty = tempInt;
                                            break;
                                        case "UnitOfMeasureUnit":
                                            ColUOM = tempInt;
                                            break;
                                        case "AverageCost":
                                            ColAvgCost = tempInt;
                                            break;
                                        case "ValueOnHand":
                                            ColVal = tempInt;
                                            break;
                                        case "PercentOfTotalValue":
                                            ColPer = tempInt;
                                            break;
                                        case "UnitPrice":
                                            ColUnit = tempInt;
                                            break;
                                        case "RetailValueOnHand":
                                            ColRet = tempInt;
                                            break;
                                        case "PercentOfTotalRetail":
                                            ColRetPer = tempInt;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }

            }

            // get data
            XmlNodeList xnlRepData = xdoc.GetElementsByTagName("ReportData");
            // Exactly one ReportData element is required; zero or several give an empty map.
            if (xnlRepData.Count != 1) { return outVals; }
            if (!xnlRepData[0].HasChildNodes) { return outVals; }
            XmlNodeList xnlData = xnlRepData[0].ChildNodes;
            foreach (XmlNode xnData in xnlData)
            {
                if (xnData.Name.Equals("DataRow"))
                {
                    if (xnData.HasChildNodes)
                    {
                        string temp;
                        // A new record for each DataRow. Fields with no matching ColData keep
                        // their initial values.
                        ItemReportInfoValuation valuation = new ItemReportInfoValuation();
                        XmlNodeList xnlDetailData = xnData.ChildNodes;
                        foreach (XmlNode xnDetail in xnlDetailData)
                        {
                            // Each child is read inside its own try, so a missing attribute or a
                            // failed conversion is logged and the rest of the row is still
                            // processed into the same record.
                            try
                            {
                                XmlAttributeCollection xacTemp = xnDetail.Attributes;
                                if (xnDetail.Name.Equals("RowData"))
                                {
                                    temp = (xacTemp.GetNamedItem("rowType")).Value;
                                    // Only a RowData whose rowType is "item" supplies the key;
                                    // other row types leave ItemName unset.
                                    if(temp == "item")
                                    {
                                        valuation.ItemName = xacTemp.GetNamedItem("value").Value;
                                    }
                                }
                                else if(xnDetail.Name.Equals("ColData"))
                                {
                                    if (int.TryParse(xacTemp.GetNamedItem("colID").Value, out tempInt))
                                    {
                                        // The tests run in this order and the first match wins. If
                                        // two variables share a number, for example several left
                                        // at 0, the earliest test in the chain gets the value.
                                        // Example: with ColAvgCost 3, a ColData with colID 3 and
                                        // value 12.50 sets AverageCost from xmlToDouble("12.50").
                                        if (tempInt == ColItem)
                                        {
                                            valuation.ItemDesc = xacTemp.GetNamedItem("value").Value;
                                        }
                                        else if (tempInt == ColQty)
                                        {
                                            valuation.QuantityOnHand = xmlToDouble(xacTemp.GetNamedItem("value").Value);
                                        }
                                        else if (tempInt == ColAvgCost)
                                        {
                                            valuation.AverageCost = xmlToDouble(xacTemp.GetNamedItem("value").Value);
                                        }
                                        else if (tempInt == ColVal)
                                        {
                                            valuation.ValueOnHand = xmlToDouble(xacTemp.GetNamedItem("value").Value);
                                        }
                                        else if (tempInt == ColPer)
                                        {
                                            valuation.PercentOfTotalValue = xmlToDouble(xacTemp.GetNamedItem("value").Value);
                                        }
                                        else if (tempInt == ColUnit)
                                        {
                                            valuation.UnitPrice = xmlToDouble(xacTemp.GetNamedItem("value").Value);
                                        }
                                        else if (tempInt == ColRet)
                                        {
                                            valuation.RetailValueOnHand = xmlToDouble(xacTemp.GetNamedItem("value").Value);
                                        }
                                        else if (tempInt == ColRetPer)
                                        {
                                            valuation.PercentOfTotalRetail = xmlToDouble(xacTemp.GetNamedItem("value").Value);
                                        }
                                        else if(tempInt == ColUOM)
                                        {
                                            valuation.UnitOfMeasureUnit = xacTemp.GetNamedItem("value").Value;
                                        }
                                    }
                                }

                            }
                            catch(Exception Exp)
                            {
                                DALROTIXInfo.CurrentLogger.logError(Exp.Message);
                            }

                        }
                        // Rows without a non-blank item name are dropped. For a repeated name the
                        // first row is kept and later ones are skipped, which also keeps Add from
                        // throwing on a duplicate key.
                        if (!DALROTIXConvert.IsBlank(valuation.ItemName)) 
                        {
                            if (!outVals.ContainsKey(valuation.ItemName)) 
                            {
                                outVals.Add(valuation.ItemName, valuation);
                            }
                        }
                    }
                }
            }

            return outVals;
        }

        

    }

}
