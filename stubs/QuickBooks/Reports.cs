// Plain stand-in for the QuickBooks Desktop request processor (QBXMLRP2), written for this project.
// General summary / detail reports built from the stored items and transactions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using static DALROTIX.Quick.Interop.QBXMLRP2.CompanyFile;

namespace DALROTIX.Quick.Interop.QBXMLRP2
{
    internal partial class RequestHandler
    {
        private class Column
        {
            public string Type, Title, DataType;
            public Column(string type, string title, string dataType) { Type = type; Title = title; DataType = dataType; }
        }

        private class ReportRequest
        {
            public DateTime? From, To;
            public XmlElement ItemFilter, EntityFilter;
            public bool AllRows;
        }

        private class Sale
        {
            public XmlElement Txn, Line, Item;
            public double Sign;
        }

        private List<XmlElement> Report(XmlElement rq)
        {
            string type = Text(rq, "GeneralSummaryReportType") ?? Text(rq, "GeneralDetailReportType");
            // Only ReportPeriod or ReportDateMacro, ReportItemFilter, ReportEntityFilter and
            // ReturnRows are read from the request. Any other filter in it, such as a transaction
            // type, account or class filter, is ignored here, while QuickBooks narrows the report
            // by it.
            var p = new ReportRequest { ItemFilter = Child(rq, "ReportItemFilter"), EntityFilter = Child(rq, "ReportEntityFilter"), AllRows = Text(rq, "ReturnRows") == "All" };
            var period = Child(rq, "ReportPeriod");
            if (period != null) { p.From = Date(Text(period, "FromReportDate")); p.To = Date(Text(period, "ToReportDate")); }
            else if (Text(rq, "ReportDateMacro") != null) Macro(Text(rq, "ReportDateMacro"), out p.From, out p.To);
            switch (type)
            {
                case "InventoryValuationSummary": return One(InventoryValuation(p));
                case "InventoryStockStatusByItem": return One(StockStatus(p));
                case "SalesByItemSummary": return One(SalesByItemSummary(p));
                case "PurchaseByItemSummary": return One(PurchaseByItemSummary(p));
                case "SalesByItemDetail": return One(SalesByItemDetail(p));
            }
            // Only the five report types in the switch above are built. Every other summary or
            // detail report type gets status 3250 from this stub, although QuickBooks answers many
            // more, such as profit and loss or balance sheet reports.
            throw new StatusError(3250, string.Format("The report \"{0}\" is not available from this stand-in.", type));
        }

        private static List<XmlElement> One(XmlElement e) { return new List<XmlElement> { e }; }

        private XmlElement ReportRet(string title, ReportRequest p, Column[] cols)
        {
            var r = output.CreateElement("ReportRet");
            Add(r, "ReportTitle", title);
            Add(r, "ReportSubtitle", p.From == null && p.To == null ? "All Transactions"
                : string.Format(Inv, "{0:MMMM d, yyyy} through {1:MMMM d, yyyy}", p.From ?? p.To, p.To ?? p.From));
            // The basis is always written as Accrual, and any ReportBasis in the request is not
            // read. QuickBooks can build a report on a cash basis when the request asks for one.
            Add(r, "ReportBasis", "Accrual");
            Add(r, "NumRows", "0");
            Add(r, "NumColumns", (cols.Length + 1).ToString(Inv));
            Add(r, "NumColTitleRows", "1");
            var blank = Add(r, "ColDesc", null);
            blank.SetAttribute("colID", "1");
            blank.SetAttribute("dataType", "STRTYPE");
            Add(blank, "ColTitle", null).SetAttribute("titleRow", "1");
            Add(blank, "ColType", "Blank");
            for (int i = 0; i < cols.Length; i++)
            {
                var cd = Add(r, "ColDesc", null);
                cd.SetAttribute("colID", (i + 2).ToString(Inv));
                cd.SetAttribute("dataType", cols[i].DataType);
                var t = Add(cd, "ColTitle", null);
                t.SetAttribute("titleRow", "1");
                t.SetAttribute("value", cols[i].Title);
                Add(cd, "ColType", cols[i].Type);
            }
            Add(r, "ReportData", null);
            return r;
        }

        /// <summary>Appends a row; values are in column order (colID 2..), nulls are left out.</summary>
        private static void Row(XmlElement report, string rowKind, string itemName, params string[] values)
        {
            var data = Child(report, "ReportData");
            var row = Add(data, rowKind, null);
            row.SetAttribute("rowNumber", (data.ChildNodes.Count).ToString(Inv));
            if (itemName != null)
            {
                var rd = Add(row, "RowData", null);
                rd.SetAttribute("rowType", "item");
                rd.SetAttribute("value", itemName);
            }
            if (rowKind == "TotalRow")
            {
                var cd = Add(row, "ColData", null);
                cd.SetAttribute("colID", "1");
                cd.SetAttribute("value", "TOTAL");
            }
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] == null) continue;
                var cd = Add(row, "ColData", null);
                cd.SetAttribute("colID", (i + 2).ToString(Inv));
                cd.SetAttribute("value", values[i]);
            }
            Set(report, "NumRows", data.ChildNodes.Count.ToString(Inv));
        }

        private bool ItemPasses(XmlElement item, ReportRequest p)
        {
            if (p.ItemFilter == null) return true;
            var r = output.CreateElement("ItemRef");
            Add(r, "ListID", Text(item, "ListID"));
            Add(r, "FullName", KeyName(item));
            return MatchRef(r, p.ItemFilter);
        }

        private bool DatePasses(XmlElement txn, ReportRequest p)
        {
            var d = Date(Text(txn, "TxnDate"));
            if (d == null) return p.From == null && p.To == null;
            return (p.From == null || d.Value.Date >= p.From.Value.Date) && (p.To == null || d.Value.Date <= p.To.Value.Date);
        }

        private IEnumerable<XmlElement> InventoryItems(ReportRequest p)
        {
            return company.Tables(new[] { "ItemInventory", "ItemInventoryAssembly" })
                .Where(i => (p.AllRows || IsActive(i) || Num(i, "QuantityOnHand") != 0) && ItemPasses(i, p))
                .OrderBy(KeyName, StringComparer.OrdinalIgnoreCase);
        }

        private static string Pct(double part, double whole) { return whole == 0 ? "0.00" : Amount(part / whole * 100); }

        private XmlElement InventoryValuation(ReportRequest p)
        {
            var cols = new[] {
                new Column("ItemDesc", "Item Description", "STRTYPE"), new Column("QuantityOnHand", "On Hand", "QUANTYPE"),
                new Column("AverageCost", "Avg Cost", "PRICETYPE"), new Column("ValueOnHand", "Asset Value", "AMTTYPE"),
                new Column("PercentOfTotalValue", "% of Tot Asset", "PERCENTTYPE"), new Column("UnitPrice", "Sales Price", "PRICETYPE"),
                new Column("RetailValueOnHand", "Retail Value", "AMTTYPE"), new Column("PercentOfTotalRetail", "% of Tot Retail", "PERCENTTYPE") };
            var r = ReportRet("Inventory Valuation Summary", p, cols);
            var items = InventoryItems(p).Select(i => new
            {
                Item = i, Qty = Num(i, "QuantityOnHand"), Avg = Num(i, "AverageCost"), Price = Num(i, "SalesPrice"),
            }).ToList();
            double totalValue = items.Sum(x => x.Qty * x.Avg), totalRetail = items.Sum(x => x.Qty * x.Price);
            foreach (var x in items)
                Row(r, "DataRow", KeyName(x.Item), Text(x.Item, "SalesDesc") ?? "", Qty(x.Qty), Amount(x.Avg), Amount(x.Qty * x.Avg),
                    Pct(x.Qty * x.Avg, totalValue), Amount(x.Price), Amount(x.Qty * x.Price), Pct(x.Qty * x.Price, totalRetail));
            Row(r, "TotalRow", null, null, Qty(items.Sum(x => x.Qty)), null, Amount(totalValue), totalValue == 0 ? "0.00" : "100.00", null, Amount(totalRetail), totalRetail == 0 ? "0.00" : "100.00");
            return r;
        }

        private XmlElement StockStatus(ReportRequest p)
        {
            var cols = new[] {
                new Column("ItemDesc", "Item Description", "STRTYPE"), new Column("PrefVendor", "Pref Vendor", "STRTYPE"),
                new Column("ReorderPoint", "Reorder Pt", "QUANTYPE"), new Column("QuantityOnHand", "On Hand", "QUANTYPE"),
                new Column("QuantityOnSalesOrder", "On Sales Order", "QUANTYPE"), new Column("QuantityOnPendingBuild", "For Assemblies", "QUANTYPE"),
                new Column("QuantityAvailable", "Available", "QUANTYPE"), new Column("QuantityOnOrder", "On PO", "QUANTYPE"),
                new Column("EarliestReceiptDate", "Next Deliv", "DATETYPE") };
            var r = ReportRet("Inventory Stock Status by Item", p, cols);
            foreach (var i in InventoryItems(p))
            {
                string id = Text(i, "ListID");
                double qoh = Num(i, "QuantityOnHand"), so = OnSalesOrder(id), builds = ForPendingBuilds(id);
                var next = NextDelivery(id);
                Row(r, "DataRow", KeyName(i), Text(i, "SalesDesc") ?? "", Text(Child(i, "PrefVendorRef"), "FullName") ?? "",
                    Text(i, "ReorderPoint") ?? Text(i, "BuildPoint") ?? "", Qty(qoh), Qty(so), Qty(builds), Qty(qoh - so - builds),
                    Qty(OnPurchaseOrder(id)), next == null ? "" : next.Value.ToString("yyyy-MM-dd", Inv));
            }
            return r;
        }

        /// <summary>Sales lines (invoices and sales receipts; credit memos negative) that pass the report filters.</summary>
        private List<Sale> Sales(ReportRequest p, bool purchases)
        {
            var signs = purchases
                ? new Dictionary<string, double> { { "Bill", 1 }, { "Check", 1 }, { "ItemReceipt", 1 }, { "CreditCardCharge", 1 }, { "VendorCredit", -1 } }
                : new Dictionary<string, double> { { "Invoice", 1 }, { "SalesReceipt", 1 }, { "CreditMemo", -1 } };
            var result = new List<Sale>();
            foreach (var t in company.Tables(signs.Keys))
            {
                if (!DatePasses(t, p) || Text(t, "IsPending") == "true") continue;
                if (p.EntityFilter != null && !MatchRef(EntityRef(t), p.EntityFilter)) continue;
                foreach (var l in ItemLines(t))
                {
                    var item = company.FindByRef("ItemRef", Child(l, "ItemRef"));
                    if (item == null || item.Name == "ItemSubtotalRet" || !ItemPasses(item, p)) continue;
                    result.Add(new Sale { Txn = t, Line = l, Item = item, Sign = signs[TableOf(t)] });
                }
            }
            return result;
        }

        private static double LineQty(Sale s) { return s.Sign * (Child(s.Line, "Quantity") == null ? 1 : Num(s.Line, "Quantity")); }
        private static double LineAmount(Sale s) { return s.Sign * Num(s.Line, "Amount"); }

        private XmlElement SalesByItemSummary(ReportRequest p)
        {
            var cols = new[] {
                new Column("Quantity", "Qty", "QUANTYPE"), new Column("Amount", "Amount", "AMTTYPE"),
                new Column("PercentOfSales", "% of Sales", "PERCENTTYPE"), new Column("AveragePrice", "Avg Price", "PRICETYPE"),
                new Column("COGS", "COGS", "AMTTYPE"), new Column("AverageCOGS", "Avg COGS", "PRICETYPE"),
                new Column("GrossMargin", "Gross Margin", "AMTTYPE"), new Column("GrossMarginPercent", "Gross Margin %", "PERCENTTYPE") };
            var r = ReportRet("Sales by Item Summary", p, cols);
            var groups = Sales(p, false).GroupBy(s => KeyName(s.Item), StringComparer.OrdinalIgnoreCase).OrderBy(g => g.Key, StringComparer.OrdinalIgnoreCase).ToList();
            double total = groups.Sum(g => g.Sum(LineAmount));
            double tq = 0, ta = 0, tc = 0;
            foreach (var g in groups)
            {
                var item = g.First().Item;
                double q = g.Sum(LineQty), a = g.Sum(LineAmount);
                bool stocked = item.Name == "ItemInventoryRet" || item.Name == "ItemInventoryAssemblyRet";
                // COGS is the quantity sold times the item's average cost as it stands now, so
                // buying or adjusting stock later changes past figures. In QuickBooks, cost of
                // goods sold comes from the cost recorded with each sale when it was entered.
                double cogs = stocked ? q * Num(item, "AverageCost") : 0;
                tq += q; ta += a; tc += cogs;
                Row(r, "DataRow", g.Key, Qty(q), Amount(a), Pct(a, total), Amount(q == 0 ? 0 : a / q),
                    Amount(cogs), Amount(q == 0 ? 0 : cogs / q), Amount(a - cogs), Pct(a - cogs, a));
            }
            Row(r, "TotalRow", null, Qty(tq), Amount(ta), ta == 0 ? "0.00" : "100.00", null, Amount(tc), null, Amount(ta - tc), Pct(ta - tc, ta));
            return r;
        }

        private XmlElement PurchaseByItemSummary(ReportRequest p)
        {
            var cols = new[] {
                new Column("Quantity", "Qty", "QUANTYPE"), new Column("Amount", "Amount", "AMTTYPE"),
                new Column("PercentOfPurchases", "% of Purchases", "PERCENTTYPE"), new Column("AverageCost", "Avg Cost", "PRICETYPE") };
            var r = ReportRet("Purchases by Item Summary", p, cols);
            var groups = Sales(p, true).GroupBy(s => KeyName(s.Item), StringComparer.OrdinalIgnoreCase).OrderBy(g => g.Key, StringComparer.OrdinalIgnoreCase).ToList();
            double total = groups.Sum(g => g.Sum(LineAmount));
            foreach (var g in groups)
            {
                double q = g.Sum(LineQty), a = g.Sum(LineAmount);
                Row(r, "DataRow", g.Key, Qty(q), Amount(a), Pct(a, total), Amount(q == 0 ? 0 : a / q));
            }
            Row(r, "TotalRow", null, Qty(groups.Sum(g => g.Sum(LineQty))), Amount(total), total == 0 ? "0.00" : "100.00", null);
            return r;
        }

        private XmlElement SalesByItemDetail(ReportRequest p)
        {
            var cols = new[] {
                new Column("TxnType", "Type", "STRTYPE"), new Column("Date", "Date", "DATETYPE"), new Column("RefNumber", "Num", "STRTYPE"),
                new Column("Memo", "Memo", "STRTYPE"), new Column("Name", "Name", "STRTYPE"), new Column("NameCity", "Name City", "STRTYPE"),
                new Column("NameState", "Name State", "STRTYPE"), new Column("NameZip", "Name Zip", "STRTYPE"), new Column("Quantity", "Qty", "QUANTYPE"),
                new Column("UnitPrice", "Sales Price", "PRICETYPE"), new Column("Amount", "Amount", "AMTTYPE"), new Column("RunningBalance", "Balance", "AMTTYPE") };
            var r = ReportRet("Sales by Item Detail", p, cols);
            var typeNames = new Dictionary<string, string> { { "Invoice", "Invoice" }, { "SalesReceipt", "Sales Receipt" }, { "CreditMemo", "Credit Memo" } };
            double grand = 0;
            foreach (var g in Sales(p, false).GroupBy(s => KeyName(s.Item), StringComparer.OrdinalIgnoreCase).OrderBy(g => g.Key, StringComparer.OrdinalIgnoreCase))
            {
                var text = Add(Child(r, "ReportData"), "TextRow", null);
                text.SetAttribute("rowNumber", Child(r, "ReportData").ChildNodes.Count.ToString(Inv));
                text.SetAttribute("value", g.Key);
                double balance = 0, qty = 0;
                foreach (var s in g.OrderBy(s => Text(s.Txn, "TxnDate")))
                {
                    double q = LineQty(s), a = LineAmount(s);
                    balance += a; qty += q;
                    var customer = company.FindByRef("CustomerRef", Child(s.Txn, "CustomerRef") ?? output.CreateElement("CustomerRef"));
                    var addr = customer == null ? null : Child(customer, "BillAddress");
                    string rate = Text(s.Line, "Rate") ?? (q == 0 ? "0" : Qty(Math.Abs(a / q)));
                    Row(r, "DataRow", g.Key, typeNames[TableOf(s.Txn)], Text(s.Txn, "TxnDate"), Text(s.Txn, "RefNumber") ?? "",
                        Text(s.Line, "Desc") ?? Text(s.Txn, "Memo") ?? "", Text(Child(s.Txn, "CustomerRef"), "FullName") ?? "",
                        Text(addr, "City") ?? "", Text(addr, "State") ?? Text(addr, "Province") ?? "", Text(addr, "PostalCode") ?? "",
                        Qty(q), rate, Amount(a), Amount(balance));
                }
                Row(r, "SubtotalRow", g.Key, null, null, null, null, null, null, null, null, Qty(qty), null, Amount(balance), Amount(balance));
                grand += balance;
            }
            Row(r, "TotalRow", null, null, null, null, null, null, null, null, null, null, null, Amount(grand), Amount(grand));
            return r;
        }
    }
}
