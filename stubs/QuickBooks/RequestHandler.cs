// Plain stand-in for the QuickBooks Desktop request processor (QBXMLRP2), written for this project.
// Reads a qbXML request message, answers each request from the company file, writes the file back.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using static DALROTIX.Quick.Interop.QBXMLRP2.CompanyFile;

namespace DALROTIX.Quick.Interop.QBXMLRP2
{
    /// <summary>A non-zero status for one request (the request fails, the message goes on).</summary>
    internal class StatusError : Exception
    {
        public int Code { get; private set; }
        public StatusError(int code, string message) : base(message) { Code = code; }
    }

    internal partial class RequestHandler
    {
        public const string NoMatch = "A query request did not find a matching object in QuickBooks";

        private readonly CompanyFile company;
        private XmlDocument store { get { return company.Doc; } }
        private XmlDocument output;

        public RequestHandler(CompanyFile company) { this.company = company; }

        public string Process(string requestXml)
        {
            var input = new XmlDocument();
            try { input.LoadXml(requestXml); }
            catch (XmlException ex) { throw QBErrors.Make(QBErrors.ParseError, "QuickBooks found an error when parsing the provided XML text stream: " + ex.Message); }
            var msgs = input.DocumentElement == null ? null : Child(input.DocumentElement, "QBXMLMsgsRq");
            if (input.DocumentElement.Name != "QBXML" || msgs == null)
                throw QBErrors.Make(QBErrors.ParseError, "QuickBooks found an error when parsing the provided XML text stream: no QBXML/QBXMLMsgsRq.");
            bool stopOnError = msgs.GetAttribute("onError") != "continueOnError";

            output = new XmlDocument();
            output.AppendChild(output.CreateXmlDeclaration("1.0", null, null));
            var qbxml = output.AppendChild(output.CreateElement("QBXML"));
            var msgsRs = (XmlElement)qbxml.AppendChild(output.CreateElement("QBXMLMsgsRs"));
            try
            {
                foreach (var rq in Elements(msgs))
                {
                    if (!rq.Name.EndsWith("Rq"))
                        throw QBErrors.Make(QBErrors.ParseError, "QuickBooks found an error when parsing the provided XML text stream: unknown element " + rq.Name);
                    var rs = output.CreateElement(rq.Name.Substring(0, rq.Name.Length - 2) + "Rs");
                    if (rq.HasAttribute("requestID")) rs.SetAttribute("requestID", rq.GetAttribute("requestID"));
                    msgsRs.AppendChild(rs);
                    int code = 0;
                    string message = "Status OK";
                    try
                    {
                        var answer = Dispatch(rq);
                        if (answer.Count == 0) { code = 1; message = NoMatch; }
                        foreach (var e in answer) rs.AppendChild(e.OwnerDocument == output ? e : output.ImportNode(e, true));
                    }
                    catch (StatusError se)
                    {
                        code = se.Code;
                        message = se.Message;
                    }
                    rs.SetAttribute("statusCode", code.ToString(Inv));
                    rs.SetAttribute("statusSeverity", code <= 1 ? "Info" : code < 1000 ? "Warn" : "Error");
                    rs.SetAttribute("statusMessage", message);
                    if (code >= 1000 && stopOnError) break;
                }
            }
            finally
            {
                company.SaveIfChanged();
            }
            return output.OuterXml;
        }

        /// <summary>Answers one request: the Ret elements (or other children) of its Rs element.</summary>
        private List<XmlElement> Dispatch(XmlElement rq)
        {
            string name = rq.Name;
            switch (name)
            {
                case "GeneralSummaryReportQueryRq":
                case "GeneralDetailReportQueryRq":
                    return Report(rq);
                case "ItemAssembliesCanBuildQueryRq": return CanBuildQuery(rq);
                case "BuildAssemblyAddRq": return BuildAssemblyAdd(rq);
                case "DataExtDefQueryRq": return DataExtDefQuery(rq);
                case "DataExtDefAddRq": return DataExtDefAdd(rq);
                case "DataExtDefModRq": return DataExtDefMod(rq);
                case "DataExtDefDelRq": return DataExtDefDel(rq);
                case "DataExtAddRq":
                case "DataExtModRq": return DataExtSet(rq);
                case "DataExtDelRq": return DataExtDel(rq);
                case "TxnDelRq": return TxnDel(rq);
                case "ListDelRq": return ListDel(rq);
            }
            if (name.EndsWith("QueryRq")) return Query(name.Substring(0, name.Length - 7), rq);
            if (name.EndsWith("AddRq")) return AddRequest(name.Substring(0, name.Length - 5), rq);
            if (name.EndsWith("ModRq")) return ModRequest(name.Substring(0, name.Length - 5), rq);
            // Request types other than those handled above fail the whole message with a parse
            // error in this stub, whereas QuickBooks answers the full set of qbXML requests.
            throw QBErrors.Make(QBErrors.ParseError, "QuickBooks found an error when parsing the provided XML text stream: request " + name + " is not handled by this stand-in.");
        }

        // ---- queries ------------------------------------------------------------------------

        private List<XmlElement> Query(string baseName, XmlElement rq)
        {
            var found = Select(TablesForQuery(baseName), rq);
            var result = found.Select(r => Shape(r, rq)).ToList();
            if (baseName == "Host")
                foreach (var h in result) if (company.FileMode != null) Set(h, "QBFileMode", company.FileMode);
            return result;
        }

        /// <summary>The stored records of the tables that pass the request's filters.</summary>
        private List<XmlElement> Select(IEnumerable<string> tables, XmlElement rq)
        {
            IEnumerable<XmlElement> rows = company.Tables(tables);
            var listIDs = Children(rq, "ListID").Select(e => e.InnerText).ToList();
            var names = Children(rq, "FullName").Concat(Children(rq, "Name")).Select(e => e.InnerText).ToList();
            var txnIDs = Children(rq, "TxnID").Select(e => e.InnerText).ToList();
            var refs = Children(rq, "RefNumber").Select(e => e.InnerText).ToList();
            var refsCase = Children(rq, "RefNumberCaseSensitive").Select(e => e.InnerText).ToList();
            bool byKey = listIDs.Count + names.Count + txnIDs.Count + refs.Count + refsCase.Count > 0;
            if (listIDs.Count > 0) rows = rows.Where(r => listIDs.Contains(Text(r, "ListID")));
            if (names.Count > 0) rows = rows.Where(r => names.Any(n => string.Equals(n, KeyName(r), StringComparison.OrdinalIgnoreCase)));
            if (txnIDs.Count > 0) rows = rows.Where(r => txnIDs.Contains(Text(r, "TxnID")));
            if (refs.Count > 0) rows = rows.Where(r => refs.Any(n => string.Equals(n, Text(r, "RefNumber"), StringComparison.OrdinalIgnoreCase)));
            if (refsCase.Count > 0) rows = rows.Where(r => refsCase.Contains(Text(r, "RefNumber")));

            // A lookup by ListID / FullName / TxnID / RefNumber finds inactive records too.
            string active = byKey ? "All" : Text(rq, "ActiveStatus") ?? "ActiveOnly";
            if (active == "ActiveOnly") rows = rows.Where(r => Child(r, "ListID") == null || IsActive(r));
            else if (active == "InactiveOnly") rows = rows.Where(r => Child(r, "ListID") != null && !IsActive(r));

            var mod = Child(rq, "ModifiedDateRangeFilter") ?? rq;
            rows = InRange(rows, "TimeModified", Date(Text(mod, "FromModifiedDate")), Date(Text(mod, "ToModifiedDate")), Text(mod, "ToModifiedDate"));
            var txnDates = Child(rq, "TxnDateRangeFilter");
            if (txnDates != null)
            {
                DateTime? from = Date(Text(txnDates, "FromTxnDate")), to = Date(Text(txnDates, "ToTxnDate"));
                string toText = Text(txnDates, "ToTxnDate");
                if (Text(txnDates, "DateMacro") != null) { Macro(Text(txnDates, "DateMacro"), out from, out to); toText = "date"; }
                rows = InRange(rows, "TxnDate", from, to, toText);
            }
            var entity = Child(rq, "EntityFilter");
            if (entity != null) rows = rows.Where(r => MatchRef(EntityRef(r), entity));
            string pending = Text(rq, "PendingStatus");
            if (pending == "PendingOnly") rows = rows.Where(r => Text(r, "IsPending") == "true");
            else if (pending == "NotPendingOnly") rows = rows.Where(r => Text(r, "IsPending") != "true");
            string paid = Text(rq, "PaidStatus");
            if (paid == "PaidOnly") rows = rows.Where(r => Text(r, "IsPaid") == "true");
            else if (paid == "NotPaidOnly") rows = rows.Where(r => Text(r, "IsPaid") != "true");
            int max;
            if (int.TryParse(Text(rq, "MaxReturned"), out max)) rows = rows.Take(max);
            return rows.ToList();
        }

        private static IEnumerable<XmlElement> InRange(IEnumerable<XmlElement> rows, string field, DateTime? from, DateTime? to, string toText)
        {
            if (from == null && to == null) return rows;
            // A date without a time covers the whole day.
            DateTime? end = to == null ? (DateTime?)null : (toText != null && toText.Length > 10 ? to.Value : to.Value.Date.AddDays(1));
            return rows.Where(r =>
            {
                var d = Date(Text(r, field));
                if (d == null) return false;
                return (from == null || d.Value >= from.Value) && (end == null || (toText != null && toText.Length > 10 ? d.Value <= end.Value : d.Value < end.Value));
            });
        }

        internal static XmlElement EntityRef(XmlElement r)
        {
            return Child(r, "CustomerRef") ?? Child(r, "VendorRef") ?? Child(r, "PayeeEntityRef") ?? Child(r, "EntityRef");
        }

        /// <summary>Matches a ref against a filter holding ListID / FullName / *WithChildren.</summary>
        internal static bool MatchRef(XmlElement reference, XmlElement filter)
        {
            if (reference == null) return false;
            string id = Text(reference, "ListID"), full = Text(reference, "FullName") ?? "";
            foreach (var f in Elements(filter))
            {
                string v = f.InnerText;
                switch (f.Name)
                {
                    case "ListID": case "ListIDWithChildren": if (id == v) return true; break;
                    case "FullName": if (string.Equals(full, v, StringComparison.OrdinalIgnoreCase)) return true; break;
                    case "FullNameWithChildren":
                        if (string.Equals(full, v, StringComparison.OrdinalIgnoreCase) || full.StartsWith(v + ":", StringComparison.OrdinalIgnoreCase)) return true;
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Copy of a stored record for an answer: only IncludeRetElement fields when given;
        /// DataExtRet only for the OwnerIDs asked for; derived item quantities refreshed.
        /// </summary>
        private XmlElement Shape(XmlElement stored, XmlElement rq)
        {
            var r = (XmlElement)output.ImportNode(stored, true);
            RefreshItemQuantities(r);
            var owners = new HashSet<string>(Children(rq, "OwnerID").Select(e => e.InnerText));
            var include = new HashSet<string>(Children(rq, "IncludeRetElement").Select(e => e.InnerText));
            foreach (var de in r.GetElementsByTagName("DataExtRet").OfType<XmlElement>().ToList())
                if (!owners.Contains(Text(de, "OwnerID") ?? "0")) de.ParentNode.RemoveChild(de);
            if (include.Count > 0)
                foreach (var c in Elements(r))
                    if (!include.Contains(c.Name) && !(c.Name == "DataExtRet" && owners.Count > 0)) r.RemoveChild(c);
            return r;
        }

        /// <summary>Copy of a stored record (all fields) for an Add / Mod answer.</summary>
        private XmlElement Copy(XmlElement stored)
        {
            var r = (XmlElement)output.ImportNode(stored, true);
            RefreshItemQuantities(r);
            return r;
        }

        // ---- deletes ------------------------------------------------------------------------

        private List<XmlElement> TxnDel(XmlElement rq)
        {
            string type = Text(rq, "TxnDelType"), id = Text(rq, "TxnID");
            var txn = company.Table(type ?? "").FirstOrDefault(r => Text(r, "TxnID") == id);
            if (txn == null) throw new StatusError(3120, string.Format("Object \"{0}\" specified in the request cannot be found.", id));
            // What the transaction moved in other records goes back.
            if (type == "ReceivePayment") ApplyPayment(txn, -1);
            else if (type == "BuildAssembly") UndoBuild(txn);
            else if (type == "InventoryAdjustment") UndoAdjustment(txn);
            txn.ParentNode.RemoveChild(txn);
            company.MarkChanged();
            var result = new List<XmlElement>();
            foreach (var pair in new[] { new[] { "TxnDelType", type }, new[] { "TxnID", id }, new[] { "TimeDeleted", Now() }, new[] { "RefNumber", Text(txn, "RefNumber") } })
                if (pair[1] != null) { var e = output.CreateElement(pair[0]); e.InnerText = pair[1]; result.Add(e); }
            return result;
        }

        private List<XmlElement> ListDel(XmlElement rq)
        {
            string type = Text(rq, "ListDelType"), id = Text(rq, "ListID");
            var rec = company.Table(type ?? "").FirstOrDefault(r => Text(r, "ListID") == id);
            if (rec == null) throw new StatusError(3120, string.Format("Object \"{0}\" specified in the request cannot be found.", id));
            bool used = store.DocumentElement.ChildNodes.OfType<XmlElement>().Where(r => r != rec)
                .Any(r => r.GetElementsByTagName("ListID").OfType<XmlElement>().Any(e => e.InnerText == id && e.ParentNode != r));
            if (used) throw new StatusError(3175, string.Format("The object \"{0}\" cannot be deleted because it is used in other records or transactions.", KeyName(rec)));
            rec.ParentNode.RemoveChild(rec);
            company.MarkChanged();
            var result = new List<XmlElement>();
            foreach (var pair in new[] { new[] { "ListDelType", type }, new[] { "ListID", id }, new[] { "TimeDeleted", Now() }, new[] { "FullName", KeyName(rec) } })
                if (pair[1] != null) { var e = output.CreateElement(pair[0]); e.InnerText = pair[1]; result.Add(e); }
            return result;
        }

        // ---- dates --------------------------------------------------------------------------

        /// <summary>Date range of a qbXML date macro; "All" and unknown macros give no limits.</summary>
        internal static void Macro(string macro, out DateTime? from, out DateTime? to)
        {
            DateTime t = DateTime.Today;
            DateTime week = t.AddDays(-(int)t.DayOfWeek), month = new DateTime(t.Year, t.Month, 1), year = new DateTime(t.Year, 1, 1);
            DateTime quarter = new DateTime(t.Year, (t.Month - 1) / 3 * 3 + 1, 1);
            from = null; to = null;
            switch (macro)
            {
                case "Today": from = to = t; break;
                case "Yesterday": from = to = t.AddDays(-1); break;
                case "ThisWeek": from = week; to = week.AddDays(6); break;
                case "ThisWeekToDate": from = week; to = t; break;
                case "LastWeek": from = week.AddDays(-7); to = week.AddDays(-1); break;
                case "NextWeek": from = week.AddDays(7); to = week.AddDays(13); break;
                case "ThisMonth": from = month; to = month.AddMonths(1).AddDays(-1); break;
                case "ThisMonthToDate": from = month; to = t; break;
                case "LastMonth": from = month.AddMonths(-1); to = month.AddDays(-1); break;
                case "NextMonth": from = month.AddMonths(1); to = month.AddMonths(2).AddDays(-1); break;
                case "ThisQuarter": from = quarter; to = quarter.AddMonths(3).AddDays(-1); break;
                case "ThisQuarterToDate": from = quarter; to = t; break;
                case "LastQuarter": from = quarter.AddMonths(-3); to = quarter.AddDays(-1); break;
                // Fiscal-year and tax-year macros use the calendar year in this stub. QuickBooks
                // starts them at the fiscal or tax year's first month, as set in the company
                // preferences.
                case "ThisYear": case "ThisFiscalYear": case "ThisTaxYear": from = year; to = year.AddYears(1).AddDays(-1); break;
                case "ThisYearToDate": case "ThisFiscalYearToDate": case "ThisTaxYearToDate": from = year; to = t; break;
                case "LastYear": case "LastFiscalYear": case "LastTaxYear": from = year.AddYears(-1); to = year.AddDays(-1); break;
                case "NextYear": case "NextFiscalYear": from = year.AddYears(1); to = year.AddYears(2).AddDays(-1); break;
            }
        }
    }
}
