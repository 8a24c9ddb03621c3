/*
 * Fetches a SalesByItemSummary report through the QBReport base and turns it into per-item sales
 * records. GetData calls Find once and then makes two passes over the returned XML. The first pass
 * reads the ColDesc entries of the ReportRet header and maps the column titles Qty, Avg Price,
 * Amount and COGS to their colID numbers. The second pass walks the DataRow elements under
 * ReportData: RowData of type item gives the name, and each ColData goes to a field by its colID.
 * The header pass has to come first, because the row pass matches cells against the column numbers
 * it found.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Xml.XPath;

using DALROTIX.Quick;

namespace DALROTIX.Quick
{
    public class QBReportSalesByItemSummary : QBReport
    {
        #region Constructors

        public QBReportSalesByItemSummary(Session inSession) :
            base(inSession)
        {
            
        }

        #endregion Constructors

        /// <summary>
        /// Runs the base class query for the SalesByItemSummary report and returns the response
        /// document. GetData calls this once each time it runs.
        /// </summary>
        public override System.Xml.XmlDocument Find()
        {
            return Query(true, "SalesByItemSummary");
        }

        /// <summary>
        /// Some fieldnames are different for this report comapred to the general one
        /// </summary>
        public SortedList<string, ItemReportInfoSales> GetData()
        {
            // Keyed by item name. It is returned empty when the response has no usable header or
            // data section.
            SortedList<string, ItemReportInfoSales> objSalesBasic = new SortedList<string, ItemReportInfoSales>();

            string sName;
            int iColID;
            // These hold the colID of each wanted column, as found in the header. Each one stays 0
            // until a ColDesc with the matching title is seen.
            int iQuantitySoldCol = 0;
            int iAmountCol = 0;
            int iCOGSCol = 0;
            int iAvgPriceCol = 0;

            XmlDocument objXml = Find();
            // Get the header section

            XmlNodeList olsHeaders = objXml.GetElementsByTagName("ReportRet");
            // Only the first ReportRet element is read; a document with none gives no data.
            if (olsHeaders.Count == 0 || !olsHeaders[0].HasChildNodes)
            {
                DALROTIXInfo.CurrentLogger.logError("ReportHeader has no nodes");
                return objSalesBasic;
            }
            XmlNodeList oHeaderNodes = olsHeaders[0].ChildNodes;

            foreach (XmlNode oNode in oHeaderNodes)
            {
                XmlAttributeCollection olAttributes = oNode.Attributes;
                // Only ColDesc children of the header are read. Other elements there are passed
                // over.
                if (oNode.Name.Equals("ColDesc"))
                {
                    // get item ID
                    sName = olAttributes.GetNamedItem("colID").Value;
                    // A ColDesc with a non-numeric colID, or with no children, is skipped, so its
                    // column is never mapped.
                    if (int.TryParse(sName, out iColID) && oNode.HasChildNodes)
                    {
                        XmlNodeList olsColDesc = oNode.ChildNodes;
                        foreach (XmlNode oColDescNode in olsColDesc)
                        {
                            if (oColDescNode.Name.Equals("ColTitle"))
                            {
                                // get the title
                                XmlAttributeCollection olColTile = oColDescNode.Attributes;
                                // If a ColTitle has no value attribute, GetNamedItem returns null
                                // and reading Value throws. The empty catch then drops that title
                                // without logging.
                                try 
                                {
                                    if (olColTile != null)
                                    {
                                        sName = olColTile.GetNamedItem("value").Value;

                                        // Example: a ColDesc with colID="3" whose ColTitle value
                                        // is "Amount" sets iAmountCol to 3, so later ColData cells
                                        // with colID 3 fill Amount. Titles must match exactly,
                                        // including case, and any other title is ignored.
                                        switch (sName)
                                        {
                                            case "Qty":
                                                iQuantitySoldCol = iColID;
                                                break;
                                            case "Avg Price":
                                                iAvgPriceCol = iColID;
                                                break;
                                            case "Amount":
                                                iAmountCol = iColID;
                                                break;
                                            case "COGS":
                                                iCOGSCol = iColID;
                                                break;
                                        }
                                    }
                                } 
                                catch { }
                            }
                        }
                    }
                }
            }
            
            XmlNodeList olsDataNodes = objXml.GetElementsByTagName("ReportData");
            // Both zero and several ReportData elements give an empty result.
            if (olsDataNodes.Count != 1)
            {
                return objSalesBasic;
            }
            if (!olsDataNodes[0].HasChildNodes)
            {
                return objSalesBasic;
            }
            XmlNodeList olsRows = olsDataNodes[0].ChildNodes;

            foreach (XmlNode oRowNode in olsRows)
            {
                bool bSkipMemo = false;
                if(oRowNode.Name.Equals("DataRow") && oRowNode.HasChildNodes)
                {
                    ItemReportInfoSales objSales = new ItemReportInfoSales();
                    XmlNodeList olsNodesInRow = oRowNode.ChildNodes;
                    //Store data for this Row until we write to the dictionary.
                    foreach (XmlNode oCellNode in olsNodesInRow)
                    {
                        // An error in one cell is logged and the loop moves on to the next cell.
                        // The row keeps whatever fields were already filled.
                        try
                        {
                            XmlAttributeCollection AllAttribs = oCellNode.Attributes;
                            if (oCellNode.Name.Equals("RowData"))
                            {
                                // Only the item row type sets ItemName. RowData with any other
                                // rowType leaves the name unset.
                                sName = AllAttribs.GetNamedItem("rowType").Value;
                                switch (sName)
                                {
                                    case "item":
                                        objSales.ItemName = AllAttribs.GetNamedItem("value").Value;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else if (oCellNode.Name.Equals("ColData") && int.TryParse(AllAttribs.GetNamedItem("colID").Value, out iColID))
                            {
                                // The branches are tested in this order. If two wanted columns
                                // share a colID, the field that comes first in this chain takes
                                // the value.
                                if (iColID == iQuantitySoldCol)
                                {
                                    objSales.QuantitySold = xmlToDouble(AllAttribs.GetNamedItem("value").Value);
                                }
                                else if (iColID == iAvgPriceCol)
                                {
                                    objSales.AveragePrice = xmlToDouble(AllAttribs.GetNamedItem("value").Value);
                                }
                                else if (iColID == iAmountCol)
                                {
                                    objSales.Amount = xmlToDouble(AllAttribs.GetNamedItem("value").Value);
                                }
                                else if (iColID == iCOGSCol)
                                {
                                    objSales.COGS = xmlToDouble(AllAttribs.GetNamedItem("value").Value);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            DALROTIXInfo.CurrentLogger.logError(ex.Message);
                        }
                    }
                    // Rows without an item name are dropped. When several rows share a name,
                    // only the first one is kept.
                    if(!DALROTIXConvert.IsBlank( objSales.ItemName) && !bSkipMemo && !objSalesBasic.ContainsKey(objSales.ItemName))
                        objSalesBasic.Add(objSales.ItemName, objSales);
                }
            }

            return objSalesBasic;
        }
    }
}
