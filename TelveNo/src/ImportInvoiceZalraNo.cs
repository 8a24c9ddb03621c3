/*
 * Turns sorted CSV rows into invoice lines, with one invoice per Where to Bill value, grouping
 * consecutive rows that share a Ticket N. For each row, an item is looked up from the itinerary's
 * first and last cities; a positive total becomes the held main line with comment text, and a
 * negative total becomes the held refund. Nothing is written while a row is read. PostDetail
 * writes the held line, its comments, any refund and a blank spacer when the ticket changes or the
 * invoice is closed. A running line count decides whether the group would pass the page limit; if
 * so, the current invoice is closed and a fresh one started for the same customer.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DALROTIX
{
    class ImportInvoiceZalraNo : ImportInvoice
    {
        /// <summary>
        /// Ticket N of the rows being held; a row with a different value makes the held group get
        /// posted.
        /// </summary>
        string CurrentTicketN;
        /// <summary>
        /// True until this customer's first ticket is seen, so PostDetail skips the held fields,
        /// which are not yet set for this customer.
        /// </summary>
        bool firstTicketN;
        /// <summary>
        /// Lines already written to the current invoice, counting each detail, comment and blank
        /// spacer; reset for each new customer or overflow invoice.
        /// </summary>
        int linecount;
        Quick.InvoiceDetail holdDetail;
        /// <summary>
        /// Comment lines for the held ticket; it can hold several entries when CheckString splits a
        /// long description.
        /// </summary>
        List<string> holdDescrip;
        /// <summary>
        /// Negative-total row held for the ticket, written after the main line's comments.
        /// </summary>
        Quick.InvoiceDetail holdRefund;
        /// <summary>
        /// Row counter of the held refund, used if the refund is reported as not posted.
        /// </summary>
        int counterRefund;
        public ImportInvoiceZalraNo(TelveNoParm inParm) : base(inParm)
        {

        }

        /// <summary>
        /// Rows must arrive grouped by customer and then ticket, because AddDetail only compares
        /// each Ticket N with the previous row's.
        /// </summary>
        public override bool Sorted
        {
            get { return true; }
        }

        public override string SortString
        {
            get { return "Where To Bill, Ticket N ASC"; }
        }

        protected override string CustomerRef(DataRow workingRow)
        {
            bool ret;
            string output;
            output = ParseDataRow(workingRow, "Where to Bill", out ret);
            if (!ret)
            {
                badResult.Post(ENLogRequest.SaveToDB, "Where to Bill", enResultStatus.Error,
                    "Cannot find column heading Where to Bill in CSV file, or value empty", Counter.ToString());
            }
            return output;
        }

        /// <summary>
        /// Clears ticket tracking and the line count before the base setup, so each customer or
        /// overflow invoice starts with an empty page count.
        /// </summary>
        protected override void SetupNewCustomer(string customerName)
        {
            firstTicketN = true;
            CurrentTicketN = "";
            linecount = 0;
            base.SetupNewCustomer(customerName);
        }

        protected override void AddDetail(DataRow workingRow)
        {
            double Fare, Tax, total;
            bool ret;
            string ticketnumber = ParseDataRow(workingRow, "Ticket N", out ret);
            if (!ret)
            {
                badResult.Post(ENLogRequest.SaveToDB, currentCustomer, enResultStatus.Warning,
                    "Cannot find column heading Ticket N in CSV file, or value empty", Counter.ToString());
                return;
            }
            // Same Ticket N, keep adding description.
            //	Supposedly Net Fare + Commission (tax) = Total charge.
            // Different Ticket N, post data, then create new line, SKU from the itinerary cities,
            // Description per csv file.

            if (ticketnumber != CurrentTicketN)
            {
                // Posts the previous ticket's group before the holds are cleared for the new one.
                PostDetail();
                firstTicketN = false;
                CurrentTicketN = ticketnumber;
                holdDescrip = new List<string>();
                holdDetail = null;
                holdRefund = null;
            }
            Fare = ParseDataRowDouble(workingRow, "Net Far", out ret);
            if (!ret)
            {
                badResult.Post(ENLogRequest.SaveToDB, currentCustomer, enResultStatus.Warning,
                    "Cannot find column heading Net Far in CSV file, or value empty", Counter.ToString());
                return;
            }
            Tax = ParseDataRowDouble(workingRow, "Com", out ret);
            total = Fare + Tax;
            // Hold Detail fields in anticipation of additional label lines we may need to add as comments.
            // If we get called on a new TicketN, PostDetail, then store the next line for printing with its comments.
            // Process input data.

            try
            {
                // Create pseudo item = "at" + origin city + destination city, taken from the Itinerary.
                int count = localParm.ValidNorroRaCount() / 2; // count on each side of the /.

                string airline, fromCity, toCity, sku;

                airline = ParseDataRow(workingRow, "Itinerary", out ret);

                if (!ret)
                {
                    badResult.Post(ENLogRequest.SaveToDB, currentCustomer, enResultStatus.Warning,
                        "Cannot find column heading Itinerary in CSV file, or value empty", Counter.ToString());
                    return;
                }
                airline = airline.Replace("CGK", "JGK");    // CGK is not valid
                int inx = airline.IndexOf("/");
                if (inx < 0)    // no '/".
                {
                    badResult.Post(ENLogRequest.SaveToDB, currentCustomer, enResultStatus.Warning,
                        "Bad Itinerary: " + airline, Counter.ToString());
                    return;
                }
                // For example, with a count of 3 and itinerary ABC/DEF/GHI, fromCity is ABC and
                // toCity is GHI (middle stops are ignored), giving sku atABCGHI; text too short
                // for Substring throws and is logged by the catch below.
                fromCity = airline.Substring(0, count);
                inx = airline.LastIndexOf("/");
                toCity = airline.Substring(inx + 1, count);
                sku = "at" + fromCity + toCity;

                var item = new Quick.Item(localParm.CurrentSession);
                if (!item.Find(sku))
                {
                    badResult.Post(ENLogRequest.SaveToDB, currentCustomer, enResultStatus.Warning,
                        "Cannot find item: " + sku, Counter.ToString());
                    return;
                }

                var detail = new Quick.InvoiceDetail(localParm.CurrentSession);
                detail.ItemRefName = sku;
                detail.LineItemType = item.ItemType;
                detail.Quantity = 1;
                detail.Description = item.Description;
                detail.Rate = total;
                // A negative total is held as the refund and gets no comment text; a second refund
                // on the same ticket replaces the first after the notice.
                if (total < 0)
                {
                    if (holdRefund != null)
                        badResult.Post(ENLogRequest.SaveToDB, currentCustomer, enResultStatus.Notice,
                            "Two refunds on same ticket", Counter.ToString());
                    holdRefund = detail;
                    counterRefund = Counter;
                    return;
                }
                // A later positive row on the same ticket replaces this held detail, while its
                // comment text is appended to the lines already held.
                holdDetail = detail;
                // Below is building comment about the main invoice line item.

                StringBuilder Description = new StringBuilder("Dep ");
                DateTime dateTime = ParseDataRowDate(workingRow, "Depart", out ret);
                // A failed Depart parse is logged, but the description is still built with
                // whatever date the parse returned.
                if (!ret)
                {
                    badResult.Post(ENLogRequest.SaveToDB, currentCustomer, enResultStatus.Error,
                        "Cannot find column heading Depart in CSV file, or value empty", Counter.ToString());
                }
                string val = dateTime.ToString("ddMMMyy");
                Description.Append(val + " - ");

                val = ParseDataRow(workingRow, "Crew ID", out ret);
                Description = CheckString(Description, "", val, " ");

                val = ParseDataRow(workingRow, "Passenger", out ret);
                Description = CheckString(Description, "", val, " - ");

                val = ParseDataRow(workingRow, "Position 1", out ret);
                Description = CheckString(Description, "", val, " ");

                val = ParseDataRow(workingRow, "Position 2", out ret);
                Description = CheckString(Description, "", val, " ");

                val = ParseDataRow(workingRow, "Position 3", out ret);
                Description = CheckString(Description, "", val, " ");

                val = ParseDataRow(workingRow, "Position Code", out ret);
                // Position Code is wrapped in parentheses; CheckString drops blank values together
                // with their prefix and suffix.
                Description = CheckString(Description, "(", val, ") ");

                val = ParseDataRow(workingRow, "Vessel Name", out ret);
                Description = CheckString(Description, "", val, " ");

                Description = CheckString(Description, "", ticketnumber, "");
                holdDescrip.Add(Description.ToString());
            }
            catch (Exception e)
            {
                badResult.Post(ENLogRequest.SaveToDB, currentCustomer, enResultStatus.Error,
                    e.Message, Counter.ToString());
            }
        }

        /// <summary>
        /// Appends prefix, value and suffix when the value is not blank. If that would make the
        /// line longer than MaxDescriptionLength, the current text is stored as a finished comment
        /// line and a new builder starts with the piece. Callers must keep the returned builder,
        /// since it may be a new instance. For example, with a limit of 40 and 35 characters held,
        /// adding "Vessel " (7) makes 42, so the 35 characters are stored and the new line begins
        /// with "Vessel ".
        /// </summary>
        StringBuilder CheckString(StringBuilder description, string prefix, string inString, string suffix)
        {
            string temp = prefix + inString + suffix;
            if (!DALROTIXConvert.IsBlank(inString))
            {
                if ((description.Length + temp.Length) > localParm.MaxDescriptionLength)
                {
                    holdDescrip.Add(description.ToString());
                    description = new StringBuilder(temp);
                }
                else
                    description.Append(temp);
            }
            return description;
        }

        /// <summary>
        /// Writes the held group for the ticket just finished: the main line, its comment lines,
        /// any refund, then a blank spacer comment, adding each one to linecount.
        /// </summary>
        void PostDetail()
        {
            if (!firstTicketN)
            {
                if (holdDetail != null)
                {
                    // count the number of lines being added.  First add the invoice detail.
                    int count = 2;  // the invoice detail, blank line
                    if (holdDescrip.Count > 0)
                        count += holdDescrip.Count;
                    if (holdRefund != null)
                        count += 1;
                    count += linecount;
                    var maxLines = localParm.MaxLinePerPage * localParm.MaxPage;
                    if (count > maxLines)
                    {
                        // On overflow, the current invoice is closed and the same customer
                        // restarts, which sets linecount to 0 before the group is written.
                        base.AddInvoice();
                        SetupNewCustomer(currentCustomer);
                    }
                    workInvoice.AddDetail(holdDetail, holdDetail.LineItemType);
                    linecount++;
                    if (holdDescrip.Count > 0)
                    {
                        linecount += holdDescrip.Count;
                        foreach (string comment in holdDescrip)
                            workInvoice.AddComment(comment);
                    }
                    if (holdRefund != null)
                    {
                        linecount++;
                        workInvoice.AddDetail(holdRefund, holdRefund.LineItemType);
                    }
                    workInvoice.AddComment(" ");
                    linecount++;
                }
                else
                {
                    // A refund whose ticket has no positive line is not written; it is only
                    // reported, using the refund row's counter.
                    if (holdRefund != null)
                        goodResult.Post(ENLogRequest.Display, currentCustomer, enResultStatus.Notice,
                            "Credit Memo not posted", counterRefund.ToString());
                }
            }
        }

        /// <summary>
        /// Flushes the held group first, so the last ticket of a customer lands on the invoice
        /// before it is closed.
        /// </summary>
        protected override void AddInvoice()
        {
            PostDetail();
            base.AddInvoice();
        }
    }
}
