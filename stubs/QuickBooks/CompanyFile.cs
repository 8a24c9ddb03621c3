// Plain stand-in for the QuickBooks Desktop request processor (QBXMLRP2), written for this project.
// The company store: one XML file whose root holds qbXML Ret records; the element name is the table.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace DALROTIX.Quick.Interop.QBXMLRP2
{
    /// <summary>
    /// Keeps a company as one loaded XmlDocument whose root children are records named by table
    /// plus "Ret", and gives callers lookups, identifier and number generation, and small XML
    /// helpers over it. Query and reference names resolve to one or more tables through the two
    /// maps, falling back to the name itself (a reference drops its "Ref", and any such name ending
    /// in Account goes to Account); FindList then matches the ListID when one is given, otherwise
    /// the FullName, Name or Initial without regard to case. New ListIDs, TxnIDs and TxnLineIDs
    /// come from counters kept as attributes on the root (TxnIDs and line IDs share one), so
    /// issuing one edits the document. Nothing reaches disk unless MarkChanged is called before
    /// SaveIfChanged, which rewrites the whole file indented as UTF-8 without a byte order mark.
    /// Numbers and dates are read and written with the invariant culture, and a number that does
    /// not parse reads as zero.
    /// </summary>
    internal class CompanyFile
    {
        public static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>Item tables; they share one name space and answer ItemQueryRq / ItemRef.</summary>
        public static readonly string[] ItemTables = {
            "ItemService", "ItemNonInventory", "ItemOtherCharge", "ItemInventory", "ItemInventoryAssembly",
            "ItemFixedAsset", "ItemSubtotal", "ItemDiscount", "ItemPayment", "ItemSalesTax",
            "ItemSalesTaxGroup", "ItemGroup" };

        public static readonly string[] EntityTables = { "Customer", "Vendor", "Employee", "OtherName" };

        /// <summary>Query request base name -> tables it reads, where it is not simply the same name.</summary>
        private static readonly Dictionary<string, string[]> QueryTables = new Dictionary<string, string[]> {
            { "Item", ItemTables },
            { "Terms", new[] { "StandardTerms", "DateDrivenTerms" } },
            { "Entity", EntityTables },
            { "Preferences", new[] { "Preferences" } },
        };

        /// <summary>Reference element name -> tables searched; other names drop "Ref" (and a known prefix).</summary>
        private static readonly Dictionary<string, string[]> RefTables = new Dictionary<string, string[]> {
            { "ItemRef", ItemTables },
            { "ItemInventoryRef", new[] { "ItemInventory", "ItemInventoryAssembly" } },
            { "ItemInventoryAssemblyRef", new[] { "ItemInventoryAssembly" } },
            { "ItemGroupRef", new[] { "ItemGroup" } },
            { "ItemSalesTaxRef", new[] { "ItemSalesTax", "ItemSalesTaxGroup" } },
            { "DefaultItemSalesTaxRef", new[] { "ItemSalesTax", "ItemSalesTaxGroup" } },
            { "TermsRef", new[] { "StandardTerms", "DateDrivenTerms" } },
            { "SalesTaxCodeRef", new[] { "SalesTaxCode" } },
            { "CustomerSalesTaxCodeRef", new[] { "SalesTaxCode" } },
            { "PrefVendorRef", new[] { "Vendor" } },
            { "ShipToEntityRef", EntityTables },
            { "PayeeEntityRef", EntityTables },
            { "EntityRef", EntityTables },
            { "SalesRepEntityRef", new[] { "Employee", "Vendor", "OtherName" } },
            { "DefaultShipMethodRef", new[] { "ShipMethod" } },
            { "ParentSiteRef", new[] { "InventorySite" } },
            { "OverrideUOMSetRef", new[] { "UnitOfMeasureSet" } },
        };

        public string Path { get; private set; }
        public string FileMode { get; set; }
        public XmlDocument Doc { get; private set; }
        public XmlElement Root { get { return Doc.DocumentElement; } }
        private bool dirty;

        public static CompanyFile Load(string path)
        {
            var c = new CompanyFile { Path = path, Doc = new XmlDocument { PreserveWhitespace = false } };
            c.Doc.Load(path);
            return c;
        }

        public void MarkChanged() { dirty = true; }

        public void SaveIfChanged()
        {
            if (!dirty) return;
            var settings = new XmlWriterSettings { Indent = true, IndentChars = "  ", Encoding = new System.Text.UTF8Encoding(false) };
            using (var w = XmlWriter.Create(Path, settings)) Doc.Save(w);
            dirty = false;
        }

        public string[] SupportedVersions()
        {
            var host = Table("Host").FirstOrDefault();
            var list = host == null ? new List<string>() : Children(host, "SupportedQBXMLVersion").Select(e => e.InnerText).ToList();
            if (list.Count == 0) list.Add("13.0");
            return list.ToArray();
        }

        // ---- tables -------------------------------------------------------------------------

        public IEnumerable<XmlElement> Table(string table)
        {
            string ret = table + "Ret";
            return Root.ChildNodes.OfType<XmlElement>().Where(e => e.Name == ret).ToList();
        }

        public IEnumerable<XmlElement> Tables(IEnumerable<string> tables)
        {
            var set = new HashSet<string>(tables.Select(t => t + "Ret"));
            return Root.ChildNodes.OfType<XmlElement>().Where(e => set.Contains(e.Name)).ToList();
        }

        public static string[] TablesForQuery(string baseName)
        {
            string[] t;
            return QueryTables.TryGetValue(baseName, out t) ? t : new[] { baseName };
        }

        public static string[] TablesForRef(string refName)
        {
            string[] t;
            if (RefTables.TryGetValue(refName, out t)) return t;
            string b = refName.Substring(0, refName.Length - 3);
            if (b.EndsWith("Account")) return new[] { "Account" };
            return new[] { b };
        }

        public static string TableOf(XmlElement ret)
        {
            return ret.Name.EndsWith("Ret") ? ret.Name.Substring(0, ret.Name.Length - 3) : ret.Name;
        }

        /// <summary>Tables sharing a name space with the given one (items share; others are their own).</summary>
        public static string[] NameSpaceOf(string table)
        {
            if (ItemTables.Contains(table)) return ItemTables;
            if (table == "StandardTerms" || table == "DateDrivenTerms") return new[] { "StandardTerms", "DateDrivenTerms" };
            return new[] { table };
        }

        public XmlElement FindList(IEnumerable<string> tables, string listID, string fullName)
        {
            foreach (var r in Tables(tables))
            {
                if (!string.IsNullOrEmpty(listID)) { if (Text(r, "ListID") == listID) return r; }
                else if (!string.IsNullOrEmpty(fullName) && string.Equals(KeyName(r), fullName, StringComparison.OrdinalIgnoreCase)) return r;
            }
            return null;
        }

        public XmlElement FindTxn(string txnID)
        {
            return Root.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => Text(e, "TxnID") == txnID);
        }

        public XmlElement FindByRef(string refName, XmlElement refElm)
        {
            return FindList(TablesForRef(refName), Text(refElm, "ListID"), Text(refElm, "FullName"));
        }

        /// <summary>The name a list record is referred to by: FullName, else Name, else Initial (sales reps).</summary>
        public static string KeyName(XmlElement r)
        {
            return Text(r, "FullName") ?? Text(r, "Name") ?? Text(r, "Initial");
        }

        public static bool IsActive(XmlElement r)
        {
            return Text(r, "IsActive") != "false";
        }

        // ---- identifiers and stamps ---------------------------------------------------------

        private int NextCounter(string attr, int start)
        {
            int n;
            if (!int.TryParse(Root.GetAttribute(attr), out n)) n = start;
            Root.SetAttribute(attr, (n + 1).ToString(Inv));
            return n;
        }

        private static long Epoch() { return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds; }

        public string NewListID() { return (0x80000000L + NextCounter("nextListID", 1000)).ToString("X", Inv) + "-" + Epoch(); }
        public string NewTxnID() { return NextCounter("nextTxnID", 1000).ToString("X", Inv) + "-" + Epoch(); }
        public string NewTxnLineID() { return NextCounter("nextTxnID", 1000).ToString("X", Inv) + "-" + Epoch(); }

        public string NewTxnNumber()
        {
            int max = Root.ChildNodes.OfType<XmlElement>().Select(e => { int n; int.TryParse(Text(e, "TxnNumber"), out n); return n; }).DefaultIfEmpty(0).Max();
            return (max + 1).ToString(Inv);
        }

        public string NewRefNumber(string table)
        {
            long max = 0;
            foreach (var r in Table(table))
            {
                long n;
                if (long.TryParse(Text(r, "RefNumber"), out n) && n > max) max = n;
            }
            return (max + 1).ToString(Inv);
        }

        public static string NewEditSequence(string old)
        {
            long now = Epoch(), o;
            if (long.TryParse(old, out o) && o >= now) now = o + 1;
            return now.ToString(Inv);
        }

        public static string Now() { return DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:sszzz", Inv); }
        public static string Today() { return DateTime.Today.ToString("yyyy-MM-dd", Inv); }

        // ---- small XML helpers --------------------------------------------------------------

        public static XmlElement Child(XmlElement e, string name)
        {
            if (e == null) return null;
            foreach (XmlNode n in e.ChildNodes) if (n is XmlElement && n.Name == name) return (XmlElement)n;
            return null;
        }

        public static IEnumerable<XmlElement> Children(XmlElement e, string name)
        {
            return e.ChildNodes.OfType<XmlElement>().Where(c => c.Name == name).ToList();
        }

        public static IEnumerable<XmlElement> Elements(XmlElement e)
        {
            return e.ChildNodes.OfType<XmlElement>().ToList();
        }

        public static string Text(XmlElement e, string name)
        {
            var c = Child(e, name);
            return c == null ? null : c.InnerText;
        }

        /// <summary>Text of a path such as "SalesOrPurchase/Price".</summary>
        public static string Path2(XmlElement e, string path)
        {
            foreach (var part in path.Split('/')) { e = Child(e, part); if (e == null) return null; }
            return e.InnerText;
        }

        public static double Num(string s)
        {
            double d;
            return double.TryParse(s, NumberStyles.Float, Inv, out d) ? d : 0;
        }

        public static double Num(XmlElement e, string name) { return Num(Text(e, name)); }

        public static string Amount(double d) { return Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString("0.00", Inv); }
        public static string Qty(double d) { return Math.Round(d, 5).ToString("0.#####", Inv); }

        /// <summary>Sets the text of a child, creating it before <paramref name="before"/> (or at the end).</summary>
        public static XmlElement Set(XmlElement e, string name, string value, XmlNode before = null)
        {
            var c = Child(e, name);
            if (c == null)
            {
                c = e.OwnerDocument.CreateElement(name);
                if (before != null && before.ParentNode == e) e.InsertBefore(c, before); else e.AppendChild(c);
            }
            c.InnerText = value;
            return c;
        }

        public static XmlElement Add(XmlElement e, string name, string value)
        {
            var c = e.OwnerDocument.CreateElement(name);
            if (value != null) c.InnerText = value;
            e.AppendChild(c);
            return c;
        }

        public static DateTime? Date(string s)
        {
            if (string.IsNullOrEmpty(s)) return null;
            DateTimeOffset dto;
            if (s.Length > 10 && DateTimeOffset.TryParse(s, Inv, DateTimeStyles.None, out dto)) return dto.DateTime;
            DateTime d;
            if (DateTime.TryParseExact(s.Substring(0, Math.Min(10, s.Length)), "yyyy-MM-dd", Inv, DateTimeStyles.None, out d)) return d;
            return null;
        }
    }
}
