/*
 * Runs the purchases-by-item summary report and turns its XML into a map from item name to
 * purchase figures. GetData calls Find for the raw document, then makes two passes. In the first,
 * the ColDesc elements under the first ReportRet tell which colID holds the Qty title and which
 * holds Amount. In the second, those two ids pick values out of the ColData cells of each DataRow
 * under ReportData. The ids from the first pass are the only state the second pass depends on, so
 * the header must be read first.
 */
namespace DALROTIX.Quick
{
    using DALROTIX;
    using System;
    using System.Collections.Generic;
    using System.Xml;

    public class QBReportPurchasesByItemSummary : QBReport
    {
        public QBReportPurchasesByItemSummary(Session inSession)
            : base(inSession)
        {
        }

        public override XmlDocument Find()
        {
            // GetData calls this on each invocation, so every GetData call issues a new query
            // rather than reusing an earlier document.
            return base.Query(true, "PurchaseByItemSummary");
        }

        public SortedList<string, ItemReportInfoPurchases> GetData()
        {
            SortedList<string, ItemReportInfoPurchases> result = new SortedList<string, ItemReportInfoPurchases>();
            // Both stay 0 when no matching title is found; a ColData with colID 0 is then read as
            // quantity, because quantity is tested first in the row loop.
            int quantityCol = 0;
            int amountCol = 0;
            XmlDocument document = this.Find();
            XmlNodeList reportRetNodes = document.GetElementsByTagName("ReportRet");
            if (reportRetNodes.Count == 0 || !reportRetNodes[0].HasChildNodes)
            {
                DALROTIXInfo.CurrentLogger.logError("ReportHeader has no nodes");
                return result;
            }
            foreach (XmlNode headerNode in reportRetNodes[0].ChildNodes)
            {
                int headerColId;
                XmlAttributeCollection attributes = headerNode.Attributes;
                if (headerNode.Name.Equals("ColDesc"))
                {
                    // GetNamedItem returns null when colID is absent, and the resulting exception
                    // is not caught in this pass, so it leaves GetData.
                    string colIdText = attributes.GetNamedItem("colID").Value;
                    if (int.TryParse(colIdText, out headerColId) && headerNode.HasChildNodes)
                    {
                        foreach (XmlNode colNode in headerNode.ChildNodes)
                        {
                            if (!colNode.Name.Equals("ColTitle"))
                            {
                                continue;
                            }
                            XmlAttributeCollection titleAttributes = colNode.Attributes;
                            // A ColTitle without a value attribute throws here and is silently
                            // ignored, leaving that column unmapped.
                            try
                            {
                                if (titleAttributes != null)
                                {
                                    string title = titleAttributes.GetNamedItem("value").Value;
                                    // Example: ColDesc colID="2" holding ColTitle value="Qty" sets
                                    // quantityCol to 2. If two columns carry the same title, the
                                    // later one wins.
                                    if (title == "Qty")
                                    {
                                        quantityCol = headerColId;
                                    }
                                    else if (title == "Amount")
                                    {
                                        amountCol = headerColId;
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            XmlNodeList dataNodes = document.GetElementsByTagName("ReportData");
            // Data is read only when exactly one ReportData exists; with none or several, the map
            // comes back empty after the header pass.
            if (dataNodes.Count != 1)
            {
                return result;
            }
            if (!dataNodes[0].HasChildNodes)
            {
                return result;
            }
            dataNodes = dataNodes[0].ChildNodes;
            foreach (XmlNode rowNode in dataNodes)
            {
                if (rowNode.Name.Equals("DataRow") && rowNode.HasChildNodes)
                {
                    ItemReportInfoPurchases purchases = new ItemReportInfoPurchases();
                    XmlNodeList childNodes = rowNode.ChildNodes;
                    foreach (XmlNode dataNode in childNodes)
                    {
                        // Each cell has its own handler, so a malformed cell is logged and skipped
                        // while the rest of the row is still read.
                        try
                        {
                            int dataColId;
                            XmlAttributeCollection dataAttributes = dataNode.Attributes;
                            if (dataNode.Name.Equals("RowData"))
                            {
                                string rowType = dataAttributes.GetNamedItem("rowType").Value;
                                // Only the item-level RowData names the entry; other row types
                                // leave ItemName unset, and such rows are dropped below.
                                if (rowType == "item")
                                {
                                    purchases.ItemName = dataAttributes.GetNamedItem("value").Value;
                                }
                            }
                            else if (dataNode.Name.Equals("ColData") && int.TryParse(dataAttributes.GetNamedItem("colID").Value, out dataColId))
                            {
                                if (dataColId == quantityCol)
                                {
                                    purchases.QuantityPurchased = xmlToDouble(dataAttributes.GetNamedItem("value").Value);
                                }
                                else if (dataColId == amountCol)
                                {
                                    purchases.Amount = xmlToDouble(dataAttributes.GetNamedItem("value").Value);
                                }
                            }
                            continue;
                        }
                        catch (Exception exception)
                        {
                            DALROTIXInfo.CurrentLogger.logError(exception.Message);
                            continue;
                        }
                    }
                    // Rows without an item name are dropped. When several rows share a name,
                    // only the first one is kept. Results are ordered by item name.
                    if (!DALROTIXConvert.IsBlank(purchases.ItemName) && !result.ContainsKey(purchases.ItemName))
                    {
                        result.Add(purchases.ItemName, purchases);
                    }
                }
            }
            return result;
        }
    }
}
