// Plain stand-in for the QuickBooks Desktop request processor (QBXMLRP2), written for this project.
// Generic Add and Mod: a Ret is built from the Add/Mod element by element names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using static DALROTIX.Quick.Interop.QBXMLRP2.CompanyFile;

namespace DALROTIX.Quick.Interop.QBXMLRP2
{
    internal partial class RequestHandler
    {
        private static readonly HashSet<string> TxnTables = new HashSet<string> {
            "Invoice", "SalesOrder", "Estimate", "CreditMemo", "SalesReceipt", "PurchaseOrder", "Bill", "Check",
            "ItemReceipt", "Charge", "ReceivePayment", "InventoryAdjustment", "BuildAssembly", "JournalEntry",
            "Deposit", "VendorCredit", "CreditCardCharge", "CreditCardCredit", "BillPaymentCheck", "TimeTracking" };

        private static readonly HashSet<string> PurchaseTables = new HashSet<string> {
            "PurchaseOrder", "Bill", "Check", "ItemReceipt", "VendorCredit", "CreditCardCharge", "CreditCardCredit" };

        /// <summary>Lists whose records carry FullName, Sublevel and may have a ParentRef.</summary>
        private static readonly HashSet<string> HierarchicalTables = new HashSet<string>(CompanyFile.ItemTables.Concat(new[] {
            "Customer", "Class", "CustomerType", "VendorType", "JobType", "Account", "InventorySite" }));

        private static readonly string[] SalesTables = { "Invoice", "SalesOrder", "Estimate", "CreditMemo", "SalesReceipt" };

        private static readonly string[] AutoRefNumberTables = { "Invoice", "SalesOrder", "Estimate", "CreditMemo", "SalesReceipt", "PurchaseOrder", "BuildAssembly" };

        private List<XmlElement> AddRequest(string table, XmlElement rq)
        {
            var add = Child(rq, table + "Add") ?? Elements(rq).FirstOrDefault();
            if (add == null) throw new StatusError(3000, "The request has no " + table + "Add element.");
            var ret = NewRet(table, add);
            if (table == "ReceivePayment") ApplyPayment(ret, 1);
            else if (table == "InventoryAdjustment") AdjustInventory(ret);
            store.DocumentElement.AppendChild(ret);
            company.MarkChanged();
            return new List<XmlElement> { Copy(ret) };
        }

        /// <summary>Builds a new Ret (not yet stored) from an Add element.</summary>
        private XmlElement NewRet(string table, XmlElement add)
        {
            var ret = store.CreateElement(table + "Ret");
            string now = Now();
            bool txn = TxnTables.Contains(table);
            if (txn)
            {
                Add(ret, "TxnID", company.NewTxnID());
                Add(ret, "TimeCreated", now);
                Add(ret, "TimeModified", now);
                Add(ret, "EditSequence", NewEditSequence(null));
                Add(ret, "TxnNumber", company.NewTxnNumber());
                foreach (var c in Elements(add))
                {
                    if (c.Name == "LinkToTxnID") continue;
                    var conv = Convert(c, table);
                    if (conv != null) ret.AppendChild(conv);
                }
                var number = Child(ret, "TxnNumber");
                if (Child(ret, "TxnDate") == null) ret.InsertAfter(store.CreateElement("TxnDate"), number).InnerText = Today();
                if (Child(ret, "RefNumber") == null && AutoRefNumberTables.Contains(table))
                    ret.InsertAfter(store.CreateElement("RefNumber"), Child(ret, "TxnDate")).InnerText = company.NewRefNumber(table);
                // Sales forms take the customer's sales tax item when the request names none.
                var customer = Child(ret, "CustomerRef") == null ? null : company.FindByRef("CustomerRef", Child(ret, "CustomerRef"));
                if (SalesTables.Contains(table) && Child(ret, "ItemSalesTaxRef") == null && customer != null && Child(customer, "ItemSalesTaxRef") != null)
                    ret.InsertBefore(store.ImportNode(Child(customer, "ItemSalesTaxRef"), true), Elements(ret).FirstOrDefault(e => IsLine(e) || e.Name == "DataExtRet"));
                foreach (var link in Children(add, "LinkToTxnID")) Link(ret, link.InnerText);
                Recalc(ret);
            }
            else
            {
                Add(ret, "ListID", company.NewListID());
                Add(ret, "TimeCreated", now);
                Add(ret, "TimeModified", now);
                Add(ret, "EditSequence", NewEditSequence(null));
                string name = Text(add, "Name");
                if (name != null)
                {
                    Add(ret, "Name", name);
                    if (HierarchicalTables.Contains(table)) Add(ret, "FullName", name);
                    Add(ret, "IsActive", Text(add, "IsActive") ?? "true");
                    if (HierarchicalTables.Contains(table)) { SetParent(ret, table, Child(add, "ParentRef")); }
                    string full = KeyName(ret);
                    if (company.Tables(NameSpaceOf(table)).Any(r => string.Equals(KeyName(r), full, StringComparison.OrdinalIgnoreCase)))
                        throw new StatusError(3100, string.Format("The name \"{0}\" of the list element is already in use.", full));
                }
                else if (Child(add, "IsActive") == null && table != "DataExtDef") Add(ret, "IsActive", "true");
                foreach (var c in Elements(add))
                {
                    if (name != null && (c.Name == "Name" || c.Name == "IsActive" || c.Name == "ParentRef")) continue;
                    if (c.Name == "TotalValue" || c.Name == "InventoryDate") continue;
                    var conv = Convert(c, table);
                    if (conv != null) ret.AppendChild(conv);
                }
                if (table == "ItemInventory" || table == "ItemInventoryAssembly")
                {
                    double qoh = Num(add, "QuantityOnHand");
                    double value = Num(add, "TotalValue");
                    Set(ret, "QuantityOnHand", Qty(qoh), Child(ret, "ItemInventoryAssemblyLine"));
                    Set(ret, "AverageCost", Amount(qoh != 0 && value != 0 ? value / qoh : Num(add, "PurchaseCost")), Child(ret, "ItemInventoryAssemblyLine"));
                }
            }
            return ret;
        }

        /// <summary>Sets FullName, ParentRef and Sublevel of a hierarchical list record.</summary>
        private void SetParent(XmlElement ret, string table, XmlElement parentRef)
        {
            XmlElement parent = null;
            if (parentRef != null && (Text(parentRef, "ListID") != null || Text(parentRef, "FullName") != null))
            {
                parent = company.FindList(NameSpaceOf(table), Text(parentRef, "ListID"), Text(parentRef, "FullName"));
                if (parent == null) throw new StatusError(3140, string.Format("There is an invalid reference to QuickBooks {0} \"{1}\" in the {0}.", table, Text(parentRef, "FullName") ?? Text(parentRef, "ListID")));
            }
            var old = Child(ret, "ParentRef");
            if (old != null) ret.RemoveChild(old);
            Set(ret, "FullName", parent == null ? Text(ret, "Name") : KeyName(parent) + ":" + Text(ret, "Name"));
            var isActive = Child(ret, "IsActive") ?? Child(ret, "FullName");
            if (parent != null)
            {
                var pr = store.CreateElement("ParentRef");
                Add(pr, "ListID", Text(parent, "ListID"));
                Add(pr, "FullName", KeyName(parent));
                ret.InsertAfter(pr, isActive);
            }
            var sub = Set(ret, "Sublevel", parent == null ? "0" : ((int)Num(parent, "Sublevel") + 1).ToString(Inv));
            ret.InsertAfter(sub, Child(ret, "ParentRef") ?? isActive);
        }

        /// <summary>
        /// Converts one child of an Add/Mod element into its Ret form: *LineAdd/*LineMod become
        /// *LineRet with a TxnLineID, DataExt becomes DataExtRet, references are completed from the
        /// stored lists, group lines are expanded from the item group.
        /// </summary>
        private XmlElement Convert(XmlElement src, string table)
        {
            string name = src.Name;
            if (name == "ClearItemsInGroup" || name == "MarkPendingIfRequired" || name.StartsWith("Clear")) return null;
            if (name == "DataExt")
            {
                var de = store.CreateElement("DataExtRet");
                string owner = Text(src, "OwnerID") ?? "0", deName = Text(src, "DataExtName");
                var def = FindDef(owner, deName);
                Add(de, "OwnerID", owner);
                Add(de, "DataExtName", deName);
                Add(de, "DataExtType", def == null ? "STR255TYPE" : Text(def, "DataExtType"));
                Add(de, "DataExtValue", Text(src, "DataExtValue"));
                return de;
            }
            string newName = name;
            bool isLine = name.EndsWith("LineAdd") || name.EndsWith("LineGroupAdd") || name.EndsWith("LineMod") || name.EndsWith("LineGroupMod");
            if (name.EndsWith("Add")) newName = name.Substring(0, name.Length - 3) + "Ret";
            else if (name.EndsWith("Mod")) newName = isLine || name.StartsWith("AppliedToTxn") ? name.Substring(0, name.Length - 3) + "Ret" : name.Substring(0, name.Length - 3);
            else if (name.EndsWith("PerItem")) newName = name + "Ret";
            var e = store.CreateElement(newName);
            if (name.EndsWith("Ref") && Elements(src).All(c => c.Name == "ListID" || c.Name == "FullName"))
            {
                FillRef(e, src, table);
                return e;
            }
            if (isLine)
            {
                string lineID = Text(src, "TxnLineID");
                Add(e, "TxnLineID", string.IsNullOrEmpty(lineID) || lineID == "-1" ? company.NewTxnLineID() : lineID);
            }
            if (!src.HasChildNodes || src.ChildNodes.Cast<XmlNode>().All(n => !(n is XmlElement)))
            {
                if (isLine) return e;
                e.InnerText = src.InnerText;
                return e;
            }
            foreach (var c in Elements(src))
            {
                if (isLine && c.Name == "TxnLineID") continue;
                var conv = Convert(c, table);
                if (conv != null) e.AppendChild(conv);
            }
            if (isLine && Child(e, "ItemGroupRef") != null && !Elements(e).Any(IsLine)) ExpandGroup(e);
            return e;
        }

        private void FillRef(XmlElement e, XmlElement src, string table)
        {
            string id = Text(src, "ListID"), full = Text(src, "FullName");
            var tables = TablesForRef(src.Name);
            var found = company.FindList(tables, id, full);
            // When a reference finds no record, a list with no records at all in this stub's
            // company file lets the reference through with its ListID and FullName copied
            // unchecked. QuickBooks instead answers a reference it cannot resolve with status
            // 3140.
            if (found == null)
            {
                // A list this company file does not keep at all is taken as given.
                if (!company.Tables(tables).Any()) { foreach (var c in Elements(src)) Add(e, c.Name, c.InnerText); return; }
                throw new StatusError(3140, string.Format("There is an invalid reference to QuickBooks {0} \"{1}\" in the {2}.", src.Name, full ?? id, table));
            }
            Add(e, "ListID", Text(found, "ListID"));
            Add(e, "FullName", KeyName(found));
        }

        /// <summary>Adds the lines of the referenced item group to a group line, scaled by its quantity.</summary>
        private void ExpandGroup(XmlElement groupLine)
        {
            var group = company.FindByRef("ItemGroupRef", Child(groupLine, "ItemGroupRef"));
            if (group == null) return;
            string lineName = groupLine.Name.Replace("Group", "");
            double qty = Child(groupLine, "Quantity") == null ? 1 : Num(groupLine, "Quantity");
            var after = Child(groupLine, "ItemGroupRef");
            if (Child(groupLine, "Desc") == null && Text(group, "ItemDesc") != null)
                after = (XmlElement)groupLine.InsertAfter(store.CreateElement("Desc"), after);
            if (after.Name == "Desc" && after.InnerText == "") after.InnerText = Text(group, "ItemDesc");
            if (Child(groupLine, "IsPrintItemsInGroup") == null)
                groupLine.InsertAfter(store.CreateElement("IsPrintItemsInGroup"), Child(groupLine, "Quantity") ?? after).InnerText = Text(group, "IsPrintItemsInGroup") ?? "false";
            foreach (var gl in Children(group, "ItemGroupLine"))
            {
                var line = store.CreateElement(lineName);
                Add(line, "TxnLineID", company.NewTxnLineID());
                var itemRef = (XmlElement)line.AppendChild(store.ImportNode(Child(gl, "ItemRef"), true));
                Add(line, "Quantity", Qty(qty * (Child(gl, "Quantity") == null ? 1 : Num(gl, "Quantity"))));
                if (Text(gl, "UnitOfMeasure") != null) Add(line, "UnitOfMeasure", Text(gl, "UnitOfMeasure"));
                var insertBefore = Elements(groupLine).FirstOrDefault(c => c.Name == "DataExtRet");
                if (insertBefore != null) groupLine.InsertBefore(line, insertBefore); else groupLine.AppendChild(line);
            }
        }

        internal static bool IsLine(XmlElement e)
        {
            return (e.Name.EndsWith("LineRet") || e.Name.EndsWith("LineGroupRet")) && e.Name != "ComponentItemLineRet";
        }

        /// <summary>Adds a LinkedTxn to both transactions (e.g. an invoice made from a sales order).</summary>
        private void Link(XmlElement ret, string otherID)
        {
            var other = company.FindTxn(otherID);
            if (other == null) throw new StatusError(3140, string.Format("There is an invalid reference to QuickBooks transaction \"{0}\".", otherID));
            AddLinked(ret, other);
            AddLinked(other, ret);
        }

        private XmlElement AddLinked(XmlElement to, XmlElement other)
        {
            var l = store.CreateElement("LinkedTxn");
            Add(l, "TxnID", Text(other, "TxnID"));
            Add(l, "TxnType", TableOf(other));
            Add(l, "TxnDate", Text(other, "TxnDate"));
            Add(l, "RefNumber", Text(other, "RefNumber"));
            Add(l, "LinkType", "QUANTYPE");
            Add(l, "Amount", Amount(Num(other, "Subtotal")));
            var firstLine = Elements(to).FirstOrDefault(IsLine);
            if (firstLine != null) to.InsertBefore(l, firstLine); else to.AppendChild(l);
            return l;
        }

        // ---- payments -----------------------------------------------------------------------

        /// <summary>
        /// The transactions a payment's AppliedToTxnRet elements name; a name not in the file is
        /// status 3120 when <paramref name="strict"/>, else skipped.
        /// </summary>
        private List<KeyValuePair<XmlElement, XmlElement>> AppliedTargets(XmlElement payment, bool strict)
        {
            var list = new List<KeyValuePair<XmlElement, XmlElement>>();
            foreach (var a in Children(payment, "AppliedToTxnRet"))
            {
                var t = company.FindTxn(Text(a, "TxnID"));
                if (t != null && Child(t, "BalanceRemaining") != null) list.Add(new KeyValuePair<XmlElement, XmlElement>(a, t));
                else if (strict) throw new StatusError(3120, string.Format("Object \"{0}\" specified in the request cannot be found.", Text(a, "TxnID")));
            }
            return list;
        }

        /// <summary>
        /// Applies a payment (sign 1) to the transactions it names, or takes it back (-1): each
        /// one's BalanceRemaining (and AppliedAmount) moves by the amount and discount, IsPaid
        /// follows, and a LinkedTxn ties it to the payment. On applying, the AppliedToTxnRet
        /// elements take their answer form and the payment its UnusedPayment; IsAutoApply with
        /// nothing named pays the customer's oldest open invoices.
        /// </summary>
        private void ApplyPayment(XmlElement payment, int sign)
        {
            if (sign > 0)
            {
                var auto = Child(payment, "IsAutoApply");
                if (auto != null) payment.RemoveChild(auto);
                if (auto != null && auto.InnerText == "true" && Child(payment, "AppliedToTxnRet") == null)
                {
                    double left = Num(payment, "TotalAmount");
                    var open = company.Table("Invoice").Where(i => MatchRef(Child(i, "CustomerRef"), Child(payment, "CustomerRef")) && Num(i, "BalanceRemaining") > 0)
                        .OrderBy(i => Text(i, "TxnDate")).ToList();
                    foreach (var inv in open)
                    {
                        if (left < 0.005) break;
                        double pay = Math.Min(left, Num(inv, "BalanceRemaining"));
                        var a = store.CreateElement("AppliedToTxnRet");
                        Add(a, "TxnID", Text(inv, "TxnID"));
                        Add(a, "Amount", Amount(pay));
                        payment.InsertBefore(a, Child(payment, "DataExtRet"));
                        left -= pay;
                    }
                }
            }
            double applied = 0;
            foreach (var p in AppliedTargets(payment, sign > 0))
            {
                XmlElement a = p.Key, t = p.Value;
                if (sign > 0) ShapeApplied(a, t);
                double amount = Num(a, "Amount");
                double paid = sign * (amount + Num(a, "DiscountAmount"));
                applied += amount;
                if (Child(t, "AppliedAmount") != null) Set(t, "AppliedAmount", Amount(Num(t, "AppliedAmount") - paid));
                double balance = Num(t, "BalanceRemaining") - paid;
                Set(t, "BalanceRemaining", Amount(balance));
                if (Child(t, "IsPaid") != null) Set(t, "IsPaid", Math.Abs(balance) < 0.005 ? "true" : "false");
                foreach (var l in Children(t, "LinkedTxn").Where(l => Text(l, "TxnID") == Text(payment, "TxnID"))) t.RemoveChild(l);
                if (sign > 0)
                {
                    var link = AddLinked(t, payment);
                    Set(link, "LinkType", "AMTTYPE");
                    Set(link, "Amount", Amount(-paid));
                    Set(a, "BalanceRemaining", Amount(balance), Child(a, "Amount"));
                }
            }
            if (sign > 0)
            {
                var before = Elements(payment).FirstOrDefault(e => e.Name == "AppliedToTxnRet" || e.Name == "DataExtRet");
                Set(payment, "UnusedPayment", Amount(Num(payment, "TotalAmount") - applied), before);
                if (Child(payment, "UnusedCredits") == null) Set(payment, "UnusedCredits", "0.00", before);
            }
        }

        /// <summary>An AppliedToTxnRet in its answer form: TxnID, TxnType, TxnDate, RefNumber, Amount (from PaymentAmount), discount.</summary>
        private void ShapeApplied(XmlElement a, XmlElement target)
        {
            string amount = Text(a, "PaymentAmount") ?? Text(a, "Amount");
            var header = new[] { "TxnID", "TxnType", "TxnDate", "RefNumber", "BalanceRemaining", "Amount", "PaymentAmount" };
            var rest = Elements(a).Where(e => !header.Contains(e.Name)).ToList();
            a.RemoveAll();
            Add(a, "TxnID", Text(target, "TxnID"));
            Add(a, "TxnType", TableOf(target));
            Add(a, "TxnDate", Text(target, "TxnDate"));
            if (Text(target, "RefNumber") != null) Add(a, "RefNumber", Text(target, "RefNumber"));
            Add(a, "Amount", Amount(Num(amount)));
            foreach (var e in rest) a.AppendChild(e);
        }

        // ---- Mod ----------------------------------------------------------------------------

        private List<XmlElement> ModRequest(string table, XmlElement rq)
        {
            var mod = Child(rq, table + "Mod") ?? Elements(rq).FirstOrDefault();
            if (mod == null) throw new StatusError(3000, "The request has no " + table + "Mod element.");
            bool txn = TxnTables.Contains(table);
            string id = Text(mod, txn ? "TxnID" : "ListID");
            var ret = company.Table(table).FirstOrDefault(r => Text(r, txn ? "TxnID" : "ListID") == id);
            if (ret == null) throw new StatusError(3120, string.Format("Object \"{0}\" specified in the request cannot be found.", id));
            string seq = Text(mod, "EditSequence");
            if (seq != Text(ret, "EditSequence"))
                throw new StatusError(3200, string.Format("The provided edit sequence \"{0}\" is out-of-date.", seq));

            // Work on a copy so that a failing reference leaves the stored record unchanged.
            var work = (XmlElement)ret.CloneNode(true);
            var replaced = new HashSet<string>();
            XmlNode lastInserted = null;
            var lineMods = new List<XmlElement>();
            foreach (var c in Elements(mod))
            {
                switch (c.Name)
                {
                    case "ListID": case "TxnID": case "EditSequence": continue;
                    case "ClearItemsInGroup":
                        if (c.InnerText == "true") RemoveAll(work, "ItemInventoryAssemblyLine", "ItemGroupLine");
                        continue;
                    case "ClearExpenseLines":
                        if (c.InnerText == "true") RemoveAll(work, "ExpenseLineRet");
                        continue;
                    case "ClearItemLines":
                        if (c.InnerText == "true") RemoveAll(work, "ItemLineRet", "ItemGroupLineRet");
                        continue;
                    case "LinkToTxnID": Link(work, c.InnerText); continue;
                }
                if (c.Name.EndsWith("LineMod") || c.Name.EndsWith("LineGroupMod")) { lineMods.Add(c); continue; }
                if (!txn && HierarchicalTables.Contains(table) && (c.Name == "Name" || c.Name == "ParentRef"))
                {
                    if (c.Name == "Name") Set(work, "Name", c.InnerText);
                    SetParent(work, table, c.Name == "ParentRef" ? c : Child(work, "ParentRef"));
                    continue;
                }
                var conv = Convert(c, table);
                if (conv == null) continue;
                if (!replaced.Contains(conv.Name))
                {
                    replaced.Add(conv.Name);
                    var olds = Children(work, conv.Name).ToList();
                    if (olds.Count > 0) { work.InsertBefore(conv, olds[0]); foreach (var o in olds) work.RemoveChild(o); }
                    else
                    {
                        var firstLine = Elements(work).FirstOrDefault(e => IsLine(e) || e.Name == "DataExtRet");
                        if (firstLine != null) work.InsertBefore(conv, firstLine); else work.AppendChild(conv);
                    }
                }
                else work.InsertAfter(conv, lastInserted);
                lastInserted = conv;
            }
            if (lineMods.Count > 0) ModLines(work, lineMods, table);
            Set(work, "TimeModified", Now());
            Set(work, "EditSequence", NewEditSequence(Text(ret, "EditSequence")));
            if (txn) Recalc(work);
            if (table == "ReceivePayment") { AppliedTargets(work, true); ApplyPayment(ret, -1); ApplyPayment(work, 1); }
            ret.ParentNode.ReplaceChild(work, ret);
            company.MarkChanged();
            return new List<XmlElement> { Copy(work) };
        }

        private static void RemoveAll(XmlElement e, params string[] names)
        {
            foreach (var c in Elements(e)) if (names.Contains(c.Name)) e.RemoveChild(c);
        }

        private static string Family(string retName) { return retName.Replace("Group", ""); }

        /// <summary>
        /// Line mods replace the lines of their kind: a known TxnLineID changes that line, -1 adds
        /// a line, and lines not mentioned are removed.
        /// </summary>
        private void ModLines(XmlElement owner, List<XmlElement> mods, string table)
        {
            var families = new HashSet<string>(mods.Select(m => Family(m.Name.Substring(0, m.Name.Length - 3) + "Ret")));
            var olds = Elements(owner).Where(e => IsLine(e) && families.Contains(Family(e.Name))).ToList();
            XmlNode anchor = olds.Count > 0 ? olds[0] : Elements(owner).FirstOrDefault(e => e.Name == "DataExtRet");
            var newLines = new List<XmlElement>();
            foreach (var m in mods)
            {
                string lineID = Text(m, "TxnLineID");
                var old = olds.FirstOrDefault(o => Text(o, "TxnLineID") == lineID);
                if (old == null) { newLines.Add(Convert(m, table)); continue; }
                var line = (XmlElement)old.CloneNode(true);
                var nested = new List<XmlElement>();
                var done = new HashSet<string>();
                foreach (var c in Elements(m))
                {
                    if (c.Name == "TxnLineID") continue;
                    if (c.Name.EndsWith("LineMod")) { nested.Add(c); continue; }
                    var conv = Convert(c, table);
                    if (conv == null) continue;
                    var prev = Child(line, conv.Name);
                    if (prev != null && !done.Contains(conv.Name)) line.ReplaceChild(conv, prev);
                    else line.InsertBefore(conv, Elements(line).FirstOrDefault(IsLine));
                    done.Add(conv.Name);
                }
                // A changed quantity, rate or item without a new amount gets its amount recomputed.
                if (Child(m, "Amount") == null && new[] { "Quantity", "Rate", "Cost", "RatePercent", "ItemRef" }.Any(n => Child(m, n) != null))
                    RemoveAll(line, "Amount");
                if (nested.Count > 0) ModLines(line, nested, table);
                newLines.Add(line);
            }
            foreach (var n in newLines)
            {
                if (anchor != null && anchor.ParentNode == owner) owner.InsertBefore(n, anchor); else owner.AppendChild(n);
            }
            foreach (var o in olds) owner.RemoveChild(o);
        }

        // ---- amounts ------------------------------------------------------------------------

        private class Running { public double Previous; public double SinceSubtotal; }

        /// <summary>Completes line amounts and the header totals of a transaction.</summary>
        private void Recalc(XmlElement ret)
        {
            string table = TableOf(ret);
            // Adjustment lines carry quantities and values, not amounts.
            if (table == "InventoryAdjustment") return;
            bool purchase = PurchaseTables.Contains(table);
            var state = new Running();
            double total = 0, taxable = 0;
            foreach (var line in Elements(ret).Where(IsLine))
            {
                double amount;
                if (line.Name.EndsWith("GroupRet") || (Child(line, "ItemGroupRef") != null))
                {
                    var inner = new Running();
                    amount = 0;
                    foreach (var nl in Elements(line).Where(IsLine))
                    {
                        double a = FillLine(nl, purchase, inner);
                        if (!IsSubtotal(nl)) { amount += a; if (IsTaxable(nl)) taxable += a; }
                    }
                    Set(line, "TotalAmount", Amount(amount), Elements(line).FirstOrDefault(IsLine));
                    state.Previous = amount; state.SinceSubtotal += amount;
                }
                else
                {
                    amount = FillLine(line, purchase, state);
                    if (IsSubtotal(line)) continue;
                    if (IsTaxable(line)) taxable += amount;
                }
                total += amount;
            }
            double taxRate = 0;
            var taxItem = Child(ret, "ItemSalesTaxRef") == null ? null : company.FindByRef("ItemSalesTaxRef", Child(ret, "ItemSalesTaxRef"));
            if (taxItem != null)
                taxRate = taxItem.Name == "ItemSalesTaxGroupRet"
                    ? Children(taxItem, "ItemSalesTaxRef").Select(r => company.FindByRef("ItemSalesTaxRef", r)).Where(t => t != null).Sum(t => Num(t, "TaxRate"))
                    : Num(taxItem, "TaxRate");
            double tax = Math.Round(taxable * taxRate / 100, 2, MidpointRounding.AwayFromZero);
            var before = Elements(ret).FirstOrDefault(e => e.Name == "LinkedTxn" || IsLine(e) || e.Name == "DataExtRet");
            switch (table)
            {
                case "Invoice":
                    SetTotals(ret, before, total, taxRate, tax);
                    if (Child(ret, "AppliedAmount") == null) Set(ret, "AppliedAmount", "0.00", before);
                    Set(ret, "BalanceRemaining", Amount(total + tax + Num(ret, "AppliedAmount")), before);
                    Set(ret, "IsPaid", Math.Abs(total + tax + Num(ret, "AppliedAmount")) < 0.005 && total != 0 ? "true" : "false", before);
                    break;
                case "CreditMemo":
                    SetTotals(ret, before, total, taxRate, tax);
                    Set(ret, "TotalAmount", Amount(total + tax), before);
                    Set(ret, "CreditRemaining", Amount(total + tax), before);
                    break;
                case "SalesOrder": case "Estimate": case "SalesReceipt":
                    SetTotals(ret, before, total, taxRate, tax);
                    Set(ret, "TotalAmount", Amount(total + tax), before);
                    break;
                case "PurchaseOrder": case "ItemReceipt":
                    Set(ret, "TotalAmount", Amount(total), before);
                    break;
                case "Bill":
                    Set(ret, "AmountDue", Amount(total), before);
                    Set(ret, "OpenAmount", Amount(total), before);
                    break;
                case "Check":
                    Set(ret, "Amount", Amount(total), before);
                    break;
            }
        }

        private static void SetTotals(XmlElement ret, XmlNode before, double total, double taxRate, double tax)
        {
            Set(ret, "Subtotal", Amount(total), before);
            if (Child(ret, "ItemSalesTaxRef") != null) Set(ret, "SalesTaxPercentage", Qty(taxRate), before);
            Set(ret, "SalesTaxTotal", Amount(tax), before);
        }

        private bool IsSubtotal(XmlElement line)
        {
            var item = Child(line, "ItemRef") == null ? null : company.FindByRef("ItemRef", Child(line, "ItemRef"));
            return item != null && item.Name == "ItemSubtotalRet";
        }

        private bool IsTaxable(XmlElement line)
        {
            var code = Child(line, "SalesTaxCodeRef");
            if (code == null) return false;
            var rec = company.FindByRef("SalesTaxCodeRef", code);
            return rec != null ? Text(rec, "IsTaxable") == "true" : Text(code, "FullName") == "Tax";
        }

        /// <summary>
        /// Fills Desc, Rate and Amount of a line from its item where missing (Amount = Quantity *
        /// Rate; percent lines and discounts work on the line above; subtotals sum the lines since
        /// the last subtotal) and returns the line amount.
        /// </summary>
        private double FillLine(XmlElement line, bool purchase, Running state)
        {
            var itemRef = Child(line, "ItemRef");
            var item = itemRef == null ? null : company.FindByRef("ItemRef", itemRef);
            string rateName = purchase && Child(line, "Rate") == null && (line.Name == "ItemLineRet") ? "Cost" : "Rate";
            string[] afterRate = { "ClassRef", "Amount", "InventorySiteRef", "ServiceDate", "SalesTaxCodeRef", "Other1", "Other2", "DataExtRet" };
            string[] afterAmount = { "InventorySiteRef", "SerialNumber", "LotNumber", "ServiceDate", "SalesTaxCodeRef", "Other1", "Other2", "DataExtRet" };
            if (item != null)
            {
                if (Child(line, "Desc") == null)
                {
                    string desc = purchase
                        ? Text(item, "PurchaseDesc") ?? Path2(item, "SalesAndPurchase/PurchaseDesc") ?? Path2(item, "SalesOrPurchase/Desc")
                        : Text(item, "SalesDesc") ?? Path2(item, "SalesAndPurchase/SalesDesc") ?? Path2(item, "SalesOrPurchase/Desc");
                    desc = desc ?? Text(item, "ItemDesc");
                    if (desc != null) line.InsertAfter(store.CreateElement("Desc"), itemRef).InnerText = desc;
                }
                if (Child(line, "SalesTaxCodeRef") == null && Child(item, "SalesTaxCodeRef") != null && !purchase)
                    line.InsertBefore(line.OwnerDocument.ImportNode(Child(item, "SalesTaxCodeRef"), true), First(line, "Other1", "Other2", "DataExtRet"));
            }
            double amount;
            if (item != null && item.Name == "ItemSubtotalRet")
            {
                amount = state.SinceSubtotal;
                Set(line, "Amount", Amount(amount), First(line, afterAmount));
                state.SinceSubtotal = 0; state.Previous = amount;
                return amount;
            }
            bool discount = item != null && item.Name == "ItemDiscountRet";
            string pctText = Text(line, "RatePercent") ?? (discount && Child(line, "Rate") == null && Child(line, "Amount") == null ? Text(item, "DiscountRatePercent") : null);
            if (Child(line, "Amount") == null && pctText != null)
            {
                double pct = Num(pctText);
                amount = discount ? -Math.Abs(pct) / 100 * state.Previous : pct / 100 * state.Previous;
                if (Child(line, "RatePercent") == null) line.InsertBefore(store.CreateElement("RatePercent"), First(line, afterRate)).InnerText = Qty(pct);
                Set(line, "Amount", Amount(amount), First(line, afterAmount));
            }
            else if (Child(line, "Amount") != null)
            {
                amount = Num(line, "Amount");
                double q = Num(line, "Quantity");
                if (Child(line, rateName) == null && Child(line, "RatePercent") == null && Child(line, "Quantity") != null && q != 0)
                    line.InsertBefore(store.CreateElement(rateName), First(line, afterRate)).InnerText = Qty(amount / q);
            }
            else
            {
                string rateText = Text(line, rateName);
                if (rateText == null && item != null)
                {
                    rateText = purchase
                        ? Text(item, "PurchaseCost") ?? Path2(item, "SalesAndPurchase/PurchaseCost") ?? Path2(item, "SalesOrPurchase/Price")
                        : Text(item, "SalesPrice") ?? Path2(item, "SalesAndPurchase/SalesPrice") ?? Path2(item, "SalesOrPurchase/Price");
                    if (discount) rateText = rateText ?? (Text(item, "DiscountRate") == null ? null : Qty(-Math.Abs(Num(item, "DiscountRate"))));
                    if (item.Name == "ItemSalesTaxRet") rateText = null;
                    if (rateText != null) line.InsertBefore(store.CreateElement(rateName), First(line, afterRate)).InnerText = rateText;
                }
                double q = Child(line, "Quantity") == null ? 1 : Num(line, "Quantity");
                amount = Num(rateText) * q;
                if (itemRef != null || rateText != null) Set(line, "Amount", Amount(amount), First(line, afterAmount));
            }
            amount = Math.Round(amount, 2, MidpointRounding.AwayFromZero);
            state.Previous = amount; state.SinceSubtotal += amount;
            return amount;
        }

        private static XmlNode First(XmlElement e, params string[] names)
        {
            return Elements(e).FirstOrDefault(c => names.Contains(c.Name) || IsLine(c));
        }
    }
}
