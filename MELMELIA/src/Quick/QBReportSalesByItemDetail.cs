/*
 * Runs the sales-by-item detail report with a fixed set of extra columns and turns each
 * transaction row into an ItemReportInfoSalesDetail. GetData registers the include-column filters,
 * calls Find, then reads the header's ColDesc elements to map each known ColType text to its
 * colID. A second pass over the DataRow elements of the single ReportData uses those ids to copy
 * cell values into the matching fields. Rows are returned in document order, and rows with the
 * same item name are all kept.
 */
namespace DALROTIX.Quick
{
    using DALROTIX;
    using System;
    using System.Collections.Generic;
    using System.Xml;

    public class QBReportSalesByItemDetail : QBReport
    {
        public QBReportSalesByItemDetail(Session inSession)
            : base(inSession)
        {
        }

        public override XmlDocument Find()
        {
            // GetData calls this once per invocation after adding its filters, so each call
            // fetches a fresh document.
            return base.Query(false, "SalesByItemDetail");
        }

        public List<ItemReportInfoSalesDetail> GetData()
        {
            List<ItemReportInfoSalesDetail> result = new List<ItemReportInfoSalesDetail>();
            // Every column id starts at 0 and stays 0 if the header never names that type, so
            // several ids can coincide; the cell loop then settles a colID 0 by the first match in
            // its else-if chain.
            int dateCol = 0;
            int refNumCol = 0;
            int memoCol = 0;
            int nameCol = 0;
            int quantityCol = 0;
            int unitPriceCol = 0;
            int amountCol = 0;
            int balanceCol = 0;
            int cityCol = 0;
            int stateCol = 0;
            int zipCol = 0;
            int txnTypeCol = 0;
            // With no Blank column in the header, blankCol stays 0, and any cell with colID 0
            // marks its row blank, which removes the row from the result.
            int blankCol = 0;
            // The twelve filters are added before Find so they are in place when the query runs.
            // GetData adds them again each time it is called on this instance.
            base.AddFilter(new Filter(enIncludeColumn.Action));
            base.AddFilter(new Filter(enIncludeColumn.BalanceTotal));
            base.AddFilter(new Filter(enIncludeColumn.Clr));
            base.AddFilter(new Filter(enIncludeColumn.EntityNameCity));
            base.AddFilter(new Filter(enIncludeColumn.EntityNameState));
            base.AddFilter(new Filter(enIncludeColumn.EntityNameZip));
            base.AddFilter(new Filter(enIncludeColumn.EntityNameAddress));
            base.AddFilter(new Filter(enIncludeColumn.Memo));
            base.AddFilter(new Filter(enIncludeColumn.Name));
            base.AddFilter(new Filter(enIncludeColumn.SortName));
            base.AddFilter(new Filter(enIncludeColumn.Subtotal));
            base.AddFilter(new Filter(enIncludeColumn.TxnType));
            XmlDocument document = this.Find();
            XmlNodeList reportRetNodes = document.GetElementsByTagName("ReportRet");
            // Returns an empty list when there is no report return or it has no child nodes.
            // Nothing is read from the data part in that case.
            if (reportRetNodes.Count == 0 || !reportRetNodes[0].HasChildNodes)
            {
                DALROTIXInfo.CurrentLogger.logError("ReportHeader has no nodes");
                return result;
            }
            // This pass only records ids; no row data is read until every ColDesc has been seen,
            // because each row's cells are matched against the finished mapping.
            foreach (XmlNode headerNode in reportRetNodes[0].ChildNodes)
            {
                XmlAttributeCollection attributes = headerNode.Attributes;
                if (headerNode.Name.Equals("ColDesc"))
                {
                    int headerColId;
                    // A ColDesc without colID makes GetNamedItem return null; the exception is
                    // outside any handler and leaves GetData.
                    string colIdText = attributes.GetNamedItem("colID").Value;
                    // Non-numeric colID values and ColDesc elements with no children are skipped,
                    // leaving that column unmapped.
                    if (int.TryParse(colIdText, out headerColId) && headerNode.HasChildNodes)
                    {
                        foreach (XmlNode colNode in headerNode.ChildNodes)
                        {
                            // Columns are matched on the ColType text rather than on ColTitle, so
                            // the display title does not affect the mapping.
                            if (!colNode.Name.Equals("ColType"))
                            {
                                continue;
                            }
                            string colType = colNode.InnerText;
                            if (colType != null)
                            {
                                // TxnType is handled by failing this negated test and falling
                                // through to the assignment at the end; every other recognised
                                // type assigns and continues. Example: colID="4" with ColType
                                // Quantity sets quantityCol to 4.
                                if (!(colType == "TxnType"))
                                {
                                    if (colType == "Date")
                                    {
                                        dateCol = headerColId;
                                        continue;
                                    }
                                    if (colType == "RefNumber")
                                    {
                                        refNumCol = headerColId;
                                        continue;
                                    }
                                    if (colType == "Memo")
                                    {
                                        memoCol = headerColId;
                                        continue;
                                    }
                                    if (colType == "Name")
                                    {
                                        nameCol = headerColId;
                                        continue;
                                    }
                                    if (colType == "Quantity")
                                    {
                                        quantityCol = headerColId;
                                        continue;
                                    }
                                    if (colType == "UnitPrice")
                                    {
                                        unitPriceCol = headerColId;
                                        continue;
                                    }
                                    if (colType == "Amount")
                                    {
                                        amountCol = headerColId;
                                        continue;
                                    }
                                    if (colType == "RunningBalance")
                                    {
                                        balanceCol = headerColId;
                                        continue;
                                    }
                                    if (colType == "NameCity")
                                    {
                                        cityCol = headerColId;
                                        continue;
                                    }
                                    if (colType == "NameState")
                                    {
                                        stateCol = headerColId;
                                        continue;
                                    }
                                    if (colType == "NameZip")
                                    {
                                        zipCol = headerColId;
                                        continue;
                                    }
                                    // Unrecognised types continue without touching any id; only
                                    // Blank reaches the assignment below.
                                    if (colType != "Blank")
                                    {
                                        continue;
                                    }
                                    blankCol = headerColId;
                                    continue;
                                }
                                // Reached only when the ColType text is TxnType.
                                txnTypeCol = headerColId;
                            }
                        }
                    }
                }
            }
            XmlNodeList dataNodes = document.GetElementsByTagName("ReportData");
            // Rows are read only when exactly one ReportData exists; otherwise the list comes back
            // empty.
            if (dataNodes.Count != 1)
            {
                return result;
            }
            if (!dataNodes[0].HasChildNodes)
            {
                return result;
            }
            // Only direct children of the ReportData are walked; nested elements are not searched.
            dataNodes = dataNodes[0].ChildNodes;
            foreach (XmlNode rowNode in dataNodes)
            {
                // Reset for every row, so a blank cell in one row does not remove the next.
                bool isBlankRow = false;
                if (rowNode.Name.Equals("DataRow") && rowNode.HasChildNodes)
                {
                    // Fields with no matching cell are left as the new object has them.
                    ItemReportInfoSalesDetail item = new ItemReportInfoSalesDetail();
                    XmlNodeList childNodes = rowNode.ChildNodes;
                    foreach (XmlNode dataNode in childNodes)
                    {
                        // Each cell has its own handler, so a malformed cell is logged and skipped
                        // while later cells of the row are still read.
                        try
                        {
                            int dataColId;
                            XmlAttributeCollection dataAttributes = dataNode.Attributes;
                            if (dataNode.Name.Equals("RowData"))
                            {
                                string rowType = dataAttributes.GetNamedItem("rowType").Value;
                                // Only item-level RowData supplies ItemName; rows without it are
                                // dropped below.
                                if (rowType == "item")
                                {
                                    item.ItemName = dataAttributes.GetNamedItem("value").Value;
                                }
                            }
                            else if (dataNode.Name.Equals("ColData") && int.TryParse(dataAttributes.GetNamedItem("colID").Value, out dataColId))
                            {
                                // The chain stops at the first id that matches, and Blank is
                                // tested first. If blankCol and quantityCol are both 0, a colID 0
                                // cell marks the row blank and never sets Quantity.
                                if (dataColId == blankCol)
                                {
                                    isBlankRow = true;
                                }
                                else if (dataColId == txnTypeCol)
                                {
                                    item.Type = dataAttributes.GetNamedItem("value").Value;
                                }
                                else if (dataColId == dateCol)
                                {
                                    item.Date = DALROTIXConvert.ToDateTime(dataAttributes.GetNamedItem("value").Value);
                                }
                                else if (dataColId == refNumCol)
                                {
                                    item.RefNum = dataAttributes.GetNamedItem("value").Value;
                                }
                                else if (dataColId == memoCol)
                                {
                                    item.Memo = dataAttributes.GetNamedItem("value").Value;
                                }
                                else if (dataColId == nameCol)
                                {
                                    item.Name = dataAttributes.GetNamedItem("value").Value;
                                }
                                else if (dataColId == quantityCol)
                                {
                                    // Quantity, UnitPrice, Amount and Balance go through
                                    // xmlToDouble and Date through DALROTIXConvert.ToDateTime; the
                                    // other fields are copied as strings.
                                    item.Quantity = xmlToDouble(dataAttributes.GetNamedItem("value").Value);
                                }
                                else if (dataColId == cityCol)
                                {
                                    item.NameCity = dataAttributes.GetNamedItem("value").Value;
                                }
                                else if (dataColId == stateCol)
                                {
                                    item.NameState = dataAttributes.GetNamedItem("value").Value;
                                }
                                else if (dataColId == zipCol)
                                {
                                    item.NameZip = dataAttributes.GetNamedItem("value").Value;
                                }
                                else if (dataColId == unitPriceCol)
                                {
                                    item.UnitPrice = xmlToDouble(dataAttributes.GetNamedItem("value").Value);
                                }
                                else if (dataColId == amountCol)
                                {
                                    item.Amount = xmlToDouble(dataAttributes.GetNamedItem("value").Value);
                                }
                                else if (dataColId == balanceCol)
                                {
                                    item.Balance = xmlToDouble(dataAttributes.GetNamedItem("value").Value);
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
                    // A row is kept only when it has an item name and no cell in the Blank column.
                    // Unlike the purchase summary, rows sharing an item name are all added.
                    if (!DALROTIXConvert.IsBlank(item.ItemName) && !isBlankRow)
                    {
                        result.Add(item);
                    }
                }
            }
            // An empty list means there was no header, no single ReportData, or no row passed the
            // check above.
            return result;
        }
    }
}
