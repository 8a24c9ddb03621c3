/*
 * Exercises the TelveNo jobs end to end on a fresh copy of the sample company. OpenCompany builds
 * the parameters and opens a session, and each test drives the real WinForms and DevExpress forms
 * by control name. Each test then reads the company back through the data classes to check what
 * was posted. Modal is the hinge for every step that raises dialogs: it runs the clicks while a 50
 * ms timer closes each modal window and records what it showed, keyed by window title. Each test
 * closes the forms it left open in its finally block, so the next test starts with no open
 * windows. The command-line test runs in a separate application domain because its posting path
 * ends the application.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DALROTIX.Quick;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using Xunit;

namespace DALROTIX.Tests
{
    /// <summary>
    /// TelveNo's jobs from behind the licence check: the company parameters are made as
    /// TelveNoRoot makes them once licensed, on a session opened on a copy of the sample company,
    /// and the forms and processes are opened the way the root opens them.
    /// </summary>
    [Collection("Program")]
    public class TelveNoTests
    {
        /// <summary>
        /// Path of the company copy opened by the last OpenCompany call in this application domain.
        /// PostFileFromTheCommandLine reopens it after the unattended post has closed the session.
        /// Being static, it is shared by all tests, which the collection attribute keeps from
        /// running in parallel.
        /// </summary>
        private static string company;

        /// <summary>TelveNoParm on a copy of the sample company, the common location already chosen</summary>
        private static TelveNoParm OpenCompany()
        {
            // Starts the program infrastructure with only errors logged, and selects the
            // application type before any path or parameter is read from DALROTIXInfo.
            TestFolder.StartProgram(ENLogLevel.ERROR);
            DALROTIXInfo.ApplicationType = ENAppType.QuickBooks;
            // The user parameter file must exist before CCRQParmUser is built, so its folder is
            // created first; CreateDirectory does nothing if the folder already exists.
            Directory.CreateDirectory(DALROTIXInfo.LocalParmPath);
            // The Common element is set to a new, empty test folder, so the common location counts
            // as already chosen.
            File.WriteAllText(Path.Combine(DALROTIXInfo.LocalParmPath, "CCRQUser.xml"),
                "<Parameters><Common>" + TestFolder.New() + "</Common></Parameters>");
            CCRQParmUser user = new CCRQParmUser(null);
            // The session is given to the user parameters before the company is opened, so the
            // TelveNoParm built below sees an open session.
            user.CurrentSession = new Session(DALROTIXInfo.CurrentInfo.ApplicationName, null);
            // Every call copies the sample company afresh, so postings from one test never show up
            // in another.
            company = TestFolder.CopySampleCompany();
            user.CurrentSession.Open(company);
            return new TelveNoParm(DALROTIXInfo.CurrentInfo.ApplicationName, user, null);
        }

        /// <summary>
        /// Runs an action that shows modal windows, closing each as it comes up; gives the rows of
        /// the result lists (status and comment) and the text of other windows, by window title.
        /// </summary>
        private static Dictionary<string, List<string>> Modal(Action action)
        {
            // Filled from inside the timer handler; a second window with the same title replaces
            // the earlier entry.
            Dictionary<string, List<string>> shown = new Dictionary<string, List<string>>();
            // A Windows Forms timer ticks on the UI thread, and modal windows run their own
            // message loops, so ticks still arrive while action is blocked inside one. Disposing
            // the timer when action returns stops the polling.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The open forms are copied into a list first, because closing a dialog
                    // changes Application.OpenForms while it is being enumerated.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        // A file dialog is answered with the file name set before it opened
                        Button open = Descendants(dialog).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Open");
                        // A window with an Open button is clicked through and not recorded; the
                        // ampersand is stripped because it only marks the mnemonic.
                        if (open != null)
                        {
                            open.PerformClick();
                            continue;
                        }
                        // Result lists are recognised by a grid named dgResult anywhere in the
                        // dialog, and each row becomes "Status: Comment", e.g. "Failed: Cannot
                        // find invoice".
                        Control grid = dialog.Controls.Find("dgResult", true).FirstOrDefault();
                        GridView view = grid == null ? null : (GridView)((GridControl)grid).MainView;
                        // Without a grid, the dialog's txtMessage text is kept as a one-item list;
                        // if there is no such control, that item is null.
                        shown[dialog.Text] = view == null ? new List<string> { dialog.Controls.Find("txtMessage", true).FirstOrDefault()?.Text }
                            : Enumerable.Range(0, view.RowCount).Select(r => view.GetRowCellValue(r, "Status") + ": " + view.GetRowCellValue(r, "Comment")).ToList();
                        dialog.Close();
                    }
                };
                timer.Start();
                // Runs synchronously on the test thread, so by the time it returns every dialog it
                // raised has been closed and recorded.
                action();
            }
            return shown;
        }

        /// <summary>The shared import form as the root opens it: the path typed, Import, Process All</summary>
        private static Dictionary<string, List<string>> ImportAndProcessAll(Import form, params string[] csv)
        {
            // Each call writes into a new test folder, so no earlier import's file is ever reused.
            string file = Path.Combine(TestFolder.New(), "import.csv");
            File.WriteAllLines(file, csv);
            // The form is shown non-modally so its controls can be set directly; only the button
            // clicks go through Modal.
            form.Show();
            Find(form, "txtFilePath").Text = file;
            // Import reads the file, then Process All posts the rows. Both clicks share one Modal
            // call, so the returned dictionary holds the result lists from both.
            return Modal(() =>
            {
                ((SimpleButton)Find(form, "btnImport")).PerformClick();
                ((SimpleButton)Find(form, "btnProcessAll")).PerformClick();
            });
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            // Depth-first, each control listed before its own children, so buttons nested in
            // panels are found too.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        private static Control Find(Control form, string name)
        {
            // Searches all nested controls; a missing name throws IndexOutOfRangeException rather
            // than returning null, which fails the test at the lookup.
            return form.Controls.Find(name, true)[0];
        }

        /// <summary>A row of a form's vertical grid, by name</summary>
        private static BaseRow Row(Control form, string grid, string name)
        {
            // Local recursive function that flattens category rows and their child rows in
            // depth-first order.
            IEnumerable<BaseRow> All(IEnumerable<BaseRow> rows) => rows.SelectMany(r => new[] { r }.Concat(All(r.ChildRows)));
            // Single throws if the name matches no row or more than one, so a renamed or
            // duplicated row fails loudly.
            return All(((VGridControl)Find(form, grid)).Rows).Single(r => r.Name == name);
        }

        private static void CloseForms()
        {
            // Copied to a list because each Close removes the form from Application.OpenForms.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                open.Close();
        }

        /// <summary>
        /// Sets options through four settings forms as a user would. It then builds a second
        /// TelveNoParm on the same ApplicationParm and checks that each value was stored and read
        /// back, while options never touched stay off.
        /// </summary>
        [Fact]
        public void PreferencesAndTheInvoiceZalraNoAndTELBEBEXSettingsAreSavedAndReadBack()
        {
            TelveNoParm parm = OpenCompany();
            using (TelveNoPreference preferences = new TelveNoPreference(parm))
            {
                preferences.Show();
                // Values are set on the grid rows' properties directly; the read-back below
                // expects them to be stored by the time the form is closed.
                Row(preferences, "vgPreferences", "edrowChecks").Properties.Value = true;
                Row(preferences, "vgPreferences", "edrowCheckSort").Properties.Value = true;
                Row(preferences, "vgPreferences", "edrowTELBEBEXEnable").Properties.Value = true;
                preferences.Close();
            }
            using (WizImportInvoice wizard = new WizImportInvoice(parm))
            {
                wizard.Show();
                ((RadioGroup)Find(wizard, "rgEnabled")).EditValue = true;
                ((ComboBoxEdit)Find(wizard, "comboTemplate")).EditValue = "Intuit Product Invoice";
                ((CheckEdit)Find(wizard, "chkAddCustomer")).Checked = true;
                wizard.Close();
            }
            using (WizZalraNo wizard = new WizZalraNo(parm))
            {
                wizard.Show();
                ((ComboBoxEdit)Find(wizard, "comboItemCount")).EditValue = "6";
                // The item count is chosen as the text "6" and read back below as 6 through
                // ValidNorroRaCount; the lines-per-page text "30" comes back as MaxLinePerPage 30.
                Find(wizard, "txtLinesPerPage").Text = "30";
                wizard.Close();
            }
            // Opened with the session, the parameters and a single-space third argument.
            using (TelveNoTELBEBEXPreferences telbebex = new TelveNoTELBEBEXPreferences(parm.CurrentSession, parm, " "))
            {
                telbebex.Show();
                Row(telbebex, "vgridPreferences", "enableDevelopment").Properties.Value = "Region";
                telbebex.Close();
            }

            // A fresh TelveNoParm reads everything from the stored parameters, so the asserts
            // below cannot pass on values merely held in parm.
            TelveNoParm again = new TelveNoParm(DALROTIXInfo.CurrentInfo.ApplicationName, parm.ApplicationParm, null);
            Assert.True(again.ImportCheck.Enabled && again.CheckSort.Enabled && again.TELBEBEX.Enabled);
            // CheckAggregate and ImportBOM were never set, so they must still be off.
            Assert.False(again.CheckAggregate.Enabled || again.ImportBOM.Enabled);
            Assert.True(again.ImportInvoice.Enabled && again.InvoiceAddCustomer.Enabled);
            Assert.Equal("Intuit Product Invoice", again.InvoiceTemplate.ParmValue);
            Assert.Equal(6, again.ValidNorroRaCount());
            Assert.Equal(30, again.MaxLinePerPage);
            Assert.Equal("Region", again.TELBEBEXDevelopment.ParmValue);
        }

        /// <summary>
        /// Runs the same check file twice through one Import form. First Verify is on, which must
        /// post nothing; then Verify is off, which must post the matching row and refuse the other.
        /// </summary>
        [Fact]
        public void ChecksBecomePaymentsAppliedToTheirInvoicesAfterAVerifyRunThatPostsNothing()
        {
            TelveNoParm parm = OpenCompany();
            try
            {
                ImportPaymentReceipt process = new ImportPaymentReceipt(parm);
                // Arguments as the root passes them: parameters, the stored check file location,
                // the kind of file, and the process that posts each row.
                Import form = new Import(parm, parm.CheckFileLocation, "Check", process);
                form.Title = "Import Checks";
                ((CheckEdit)Find(form, "checkVerify")).Checked = true;
                // The first row names invoice 1001 in the sample company; the second names invoice
                // 9999, which the company lacks.
                Dictionary<string, List<string>> results = ImportAndProcessAll(form,
                    "Invoice,Customer,Amount,Memo,Reference,Date,Method",
                    "1001,Brightline Retail,100.00,First part,CHK-77,03/20/2024,Check",
                    "9999,Brightline Retail,50.00,Not ours,CHK-78,03/20/2024,Check");
                // Verify mode reports a successful verification but leaves the company with no
                // payment receipts.
                Assert.Empty(PaymentReceipt.TxnList(parm.CurrentSession));
                Assert.Contains("Successful: Verifying, not posting", results["Successful Transactions"]);

                ((CheckEdit)Find(form, "checkVerify")).Checked = false;
                // Only Process All is clicked this time: the rows imported in the first pass are
                // still loaded in the form and are processed again, now for real.
                results = Modal(() => ((SimpleButton)Find(form, "btnProcessAll")).PerformClick());
                SortedList<string, PaymentReceipt> payments = PaymentReceipt.TxnList(parm.CurrentSession);
                // Only the row for invoice 1001 becomes a payment; Assert.Single fails if the 9999
                // row was posted too.
                PaymentReceipt payment = Assert.Single(payments.Values);
                // The check's Reference column becomes the payment's name, and its Date column
                // becomes the transaction date.
                Assert.Equal("CHK-77", payment.FullName);
                Assert.Equal(new DateTime(2024, 3, 20), payment.TxnDate);
                Assert.Equal(100.0, payment.TotalAMount);
                // The payment has one applied line, to the invoice line with the given ID, for the
                // full 100.00.
                Assert.Equal(new object[] { "1001-1700000000", 100.0 }, payment.DetailList.SelectMany(d => new object[] { d.ID, d.Amount }));
                Invoice invoice = new Invoice(parm.CurrentSession);
                Assert.True(invoice.Find("1001"));
                // Invoice 1001 is reloaded, and its open balance is checked after the 100.00 was
                // applied.
                Assert.Equal(352.44, invoice.AmountOpen);
                // The unmatched invoice surfaces in the Error List window captured by Modal.
                Assert.Contains("Failed: Cannot find invoice", results["Error List"]);
            }
            finally
            {
                CloseForms();
            }
        }

        /// <summary>
        /// With aggregation on, check rows sharing a customer and reference merge into one payment.
        /// With customer cross-checking on, a row whose customer does not match the named invoice
        /// is refused.
        /// </summary>
        [Fact]
        public void AggregatedChecksOfOneCustomerAndReferenceMakeOnePaymentAndACrossCheckedStrangerIsRefused()
        {
            TelveNoParm parm = OpenCompany();
            // Both options are set on the in-memory parameters only; the Import form built below
            // takes them from parm.
            parm.CheckAggregate.Enabled = true;
            parm.CheckCrossCheckCustomerID.Enabled = true;
            // A second invoice for the same customer as 1001 is added first, so two check rows
            // with one reference can point at two invoices; its line is 2 × 29.00 = 58.00.
            Invoice second = new Invoice(parm.CurrentSession);
            second.CustomerName = "Brightline Retail";
            InvoiceDetail line = new InvoiceDetail(parm.CurrentSession);
            line.ItemRefName = "Frame Kit";
            line.Quantity = 2;
            line.Rate = 29.0;
            second.AddDetail(line, enObjectType.Assembly);
            string message;
            // Add reports why it failed through message, which becomes the assert's failure text.
            Assert.True(second.Add(null, out message), message);
            try
            {
                Import form = new Import(parm, parm.CheckFileLocation, "Check", new ImportPaymentReceipt(parm));
                // Sorting by customer and then reference puts the two CHK-80 rows next to each
                // other.
                form.SortString = "Customer, Reference, Invoice ASC";
                Dictionary<string, List<string>> results = ImportAndProcessAll(form,
                    "Invoice,Customer,Amount,Memo,Reference,Date,Method",
                    second.FullName + ",Brightline Retail,40.00,,CHK-80,03/20/2024,Check",
                    "1001,Northwind Traders,10.00,,CHK-81,03/20/2024,Check",
                    "1001,Brightline Retail,60.00,,CHK-80,03/20/2024,Check");

                PaymentReceipt payment = Assert.Single(PaymentReceipt.TxnList(parm.CurrentSession).Values);
                // The two CHK-80 rows, 40.00 and 60.00, sum to one payment of 100.00 under that
                // reference.
                Assert.Equal(new object[] { "CHK-80", 100.0 }, new object[] { payment.FullName, payment.TotalAMount });
                // The payment applies to invoice 1001's line first and to the new invoice second.
                Assert.Equal(new[] { "1001-1700000000", second.ID }, payment.DetailList.Select(d => d.ID));
                // The CHK-81 row names invoice 1001 under another customer, so the cross-check
                // rejects it and no payment is made for it.
                Assert.Contains("Failed: Customer does not match", results["Error List"]);
            }
            finally
            {
                CloseForms();
            }
        }

        /// <summary>
        /// A BOM file typed by its first column names an assembly followed by its parts. Existing
        /// parts are used as they are, an unknown part is created from its row's description and
        /// accounts, and the assembly's components become the listed parts.
        /// </summary>
        [Fact]
        public void BomFileAddsAMissingPartAndReplacesTheAssemblyComponents()
        {
            TelveNoParm parm = OpenCompany();
            try
            {
                ImportBOM process = new ImportBOM(parm);
                Import form = new Import(parm, parm.CheckFileLocation, "BOM", process);
                form.Title = "Import BOM";
                // UseType makes the process read the Type column, so the assembly row and the part
                // rows are told apart.
                process.UseType = true;
                Dictionary<string, List<string>> results = ImportAndProcessAll(form,
                    "Type,Name,Quantity,Description,Account,COGS Account,Asset Account",
                    "Inventory Assembly,Frame Kit,,,,,",
                    "Inventory Part,Steel Bracket,2,,,,",
                    "Inventory Part,Gasket Seal,6,Rubber gasket,Sales,Cost of Goods Sold,Inventory Asset",
                    "Inventory Part,Loose Washer,0,,,,");

                Inventory gasket = new Inventory(parm.CurrentSession);
                Assert.True(gasket.Find("Gasket Seal"));
                // The new part's description is stored in upper case, as the assert expects.
                Assert.Equal("RUBBER GASKET", gasket.Description);
                Assembly kit = new Assembly(parm.CurrentSession);
                Assert.True(kit.Find("Frame Kit"));
                // Only the two parts with positive quantity become components. The newly created
                // part's name reads back in upper case, while the existing part keeps its case.
                Assert.Equal(new[] { "Steel Bracket:2", "GASKET SEAL:6" },
                    Enumerable.Range(0, kit.ComponentCount).Select(i => kit.AssemblyComponent(i).FullName + ":" + kit.AssemblyComponent(i).Quantity));
                // The zero-quantity row is reported and left out of the assembly.
                Assert.Contains("Error: Cannot have quantity <= 0", results["Error List"]);
            }
            finally
            {
                CloseForms();
            }
        }

        /// <summary>
        /// A ZalraNo file of four tickets for one bill-to customer is imported with customer
        /// creation on. The tickets are sorted and spread over more than one invoice under the
        /// configured line limits.
        /// </summary>
        [Fact]
        public void ZalraNoFileAddsItsCustomerAndItsTicketsAsInvoicesSplitAtTheLineLimit()
        {
            TelveNoParm parm = OpenCompany();
            try
            {
                // The item the tickets are posted against must exist first; its name is given as
                // the first argument to Add.
                Inventory fare = new Inventory(parm.CurrentSession);
                fare.IncomeAccountName = "Sales";
                fare.COGSAccountName = "Cost of Goods Sold";
                fare.AssetAccountName = "Inventory Asset";
                string message;
                Assert.True(fare.Add("atJFKLHR", out message), message);
                // Settings are put in parm directly rather than through WizZalraNo: item count 6,
                // 10 lines per page, one page.
                parm.CustomZalraNo.Enabled = true;
                parm.InvoiceAddCustomer.Enabled = true;
                parm.ZalraNoItemCount.Value = "6";
                parm.ZalraNoLinesPerPage.Value = "10";
                parm.ZalraNoMaxPages.Value = "1";

                // As ProcessImportInvoice: the ZalraNo process (internal to TelveNo) and its sort
                ImportInvoice process = (ImportInvoice)Activator.CreateInstance(
                    typeof(ImportInvoice).Assembly.GetType("DALROTIX.ImportInvoiceZalraNo"), parm);
                Import form = new Import(parm, parm.InvoiceFileLocation, "Invoice", process);
                form.Title = "Import Invoice";
                // Sorted is compared with true, so a null value counts as unsorted and the form
                // keeps the file order.
                if (process.Sorted == true) form.SortString = process.SortString;
                // For n = 1 to 4 the number is 5 − n, so the file lists T1004 dated 03/04/2024
                // with crew C4 first, down to T1001 dated 03/01/2024 with crew C1 last.
                string[] rows = Enumerable.Range(1, 4).Select(n => string.Format(
                    "Harbor Marine,T100{0},200.00,20.00,JFK/LHR,03/0{0}/2024,C{0},SMITH,,,,,SEA STAR", 5 - n)).ToArray();
                // The header row is put in front of the four ticket rows; the import's result
                // dialogs are closed by Modal and not checked here.
                ImportAndProcessAll(form, new[] { "Where to Bill,Ticket N,Net Far,Com,Itinerary,Depart,Crew ID,Passenger,Position 1,Position 2,Position 3,Position Code,Vessel Name" }.Concat(rows).ToArray());

                Invoice[] invoices = new Invoice(parm.CurrentSession).List(
                    new Filter(enFilterType.EntityFullName, "Harbor Marine"), new Filter(enFilterType.IncludeLineItems));
                // The four tickets are expected to give exactly two invoices.
                Assert.Equal(2, invoices.Length);
                List<InvoiceDetail> first = invoices[0].DetailLines.Cast<InvoiceDetail>().ToList();
                // The first invoice holds three tickets, each an item line followed by two lines
                // with no item, nine lines in all; the fourth ticket is expected on the second
                // invoice.
                Assert.Equal(new[] { "atJFKLHR", "", "", "atJFKLHR", "", "", "atJFKLHR", "", "" }, first.Select(l => l.ItemRefName ?? ""));
                // Sorting put T1001 first even though it was last in the file. The second line's
                // description joins departure date, crew, passenger, vessel and ticket.
                Assert.Equal("Dep 01Mar24 - C1 SMITH - SEA STAR T1001", first[1].Description);
                // The item line's amount is net fare plus commission: 200.00 + 20.00 = 220.00.
                Assert.Equal(220.0, first[0].Amount);
                // The second invoice's description line ends with the ticket left over, T1004.
                Assert.Equal("T1004", invoices[1].DetailLines.Cast<InvoiceDetail>().ElementAt(1).Description.Split(' ').Last());
            }
            finally
            {
                CloseForms();
            }
        }

        /// <summary>
        /// The Other fields of a saved invoice, on its header and on a line, are copied by the
        /// conversion wizard into the custom fields chosen for them.
        /// </summary>
        [Fact]
        public void OtherFieldsOfTheChosenOrderTypeLandInTheirCustomFields()
        {
            TelveNoParm parm = OpenCompany();
            // The invoice to convert is added first, with RUSH in its header Other field and BAY 4
            // in its line's Other1.
            Invoice invoice = new Invoice(parm.CurrentSession);
            invoice.CustomerName = "Northwind Traders";
            invoice.Other = "RUSH";
            InvoiceDetail line = new InvoiceDetail(parm.CurrentSession);
            line.ItemRefName = "Frame Kit";
            line.Quantity = 1;
            line.Other1 = "BAY 4";
            invoice.AddDetail(line, enObjectType.Assembly);
            string message;
            Assert.True(invoice.Add(null, out message), message);

            Dictionary<string, List<string>> shown;
            using (ImportConvertOtherWiz wizard = new ImportConvertOtherWiz(parm))
            {
                wizard.Show();
                ((RadioGroup)Find(wizard, "rgHeader")).EditValue = true;
                ((ComboBoxEdit)Find(wizard, "comboHeader")).EditValue = "Region";
                ((RadioGroup)Find(wizard, "rgOther1")).EditValue = true;
                ((ComboBoxEdit)Find(wizard, "comboOther1")).EditValue = "Bin Location";
                // The wizard's Next button is found by its caption among the grandchildren of the
                // wizard control.
                Button next = (Button)Find(wizard, "wizardControl1").Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>())
                    .Single(c => c.Text == "Next >");
                // Next is clicked until the wizard is disposed or hidden. The loop runs inside
                // Modal so the closing message is captured and closed, letting the loop end.
                shown = Modal(() => { while (!wizard.IsDisposed && wizard.Visible) next.PerformClick(); });
            }

            Invoice again = new Invoice(parm.CurrentSession);
            // Reloaded by transaction ID with line items and the DALROTIXGuidCustom filter, as
            // every custom-field read in this file is.
            Assert.True(again.Find(new Filter(enFilterType.TxnID, invoice.ID), new Filter(enFilterType.IncludeLineItems), new Filter(new DALROTIXGuidCustom())));
            Assert.Equal("RUSH", again.getField("Region"));
            Assert.Equal("BAY 4", ((InvoiceDetail)again.DetailLines[0]).getField("Bin Location"));
            // No "Conversion errors" list, only the closing message
            Assert.Equal(new[] { "Information" }, shown.Keys);
        }

        /// <summary>
        /// A TELBEBEX job file adds the customer, with the card decrypted, and the invoice, mapping
        /// SAFEID and Development into chosen custom fields. A second job for the same customer
        /// changes the card expiry but, carrying no number, leaves the stored number alone.
        /// </summary>
        [Fact]
        public void TelbebexFileAddsItsCustomerAndInvoiceAndShowsTheResults()
        {
            TelveNoParm parm = OpenCompany();
            // Card import is on, SAFEID goes to the Region custom field, and the job's Development
            // goes to Ship Notes.
            parm.CreditCard.Enabled = true;
            parm.SAFEID.Value = "Region";
            parm.TELBEBEXDevelopment.Value = "Ship Notes";
            string file = Path.Combine(TestFolder.New(), "jobs.xml");
            // One job: a customer with a billing address, a company code, a development, an
            // encrypted card and a single line of 75.00.
            File.WriteAllText(file, "<Jobs><Invoice><JobID>J-55</JobID><TELBEBEXJob>7781</TELBEBEXJob><CompanyCode>Retail</CompanyCode>"
                + "<Customer><CustomerID>Dana Whitfield</CustomerID><CustomerCode>DW-1</CustomerCode><CustomerFirstName>Dana</CustomerFirstName>"
                + "<CustomerLastName>Whitfield</CustomerLastName><CustomerBillAddress><AddressLine>12 Elm St</AddressLine><City>Peoria</City>"
                + "<StateProv>IL</StateProv><ZipPostal>61602</ZipPostal></CustomerBillAddress></Customer><PropertyAddress>12 Elm St</PropertyAddress>"
                + "<StudioCompleteDate>2024-03-22</StudioCompleteDate><Development>Lakeside</Development><CreditCard>"
                + "<CreditCardNumber>" + Encrypt("4111111111111111") + "</CreditCardNumber><ExpirationMonth>7</ExpirationMonth>"
                + "<ExpirationYear>2027</ExpirationYear><NameOnCard>Dana Whitfield</NameOnCard><SAFEID>S-9</SAFEID></CreditCard>"
                + "<InvoiceDetail><Item>Installation</Item><Quantity>1</Quantity><CustomerPay>75.00</CustomerPay></InvoiceDetail></Invoice></Jobs>");

            // As mnuTELBEBEX_ItemClick: the dialog picks the file and processes it, then the results show
            TELBEBEXImportInvoice process = ImportTelbebex(parm, file);
            // The results form is given the process's Result, as the root does after the dialog
            // closes.
            using (TelveNoResult results = new TelveNoResult(parm, process.Result))
            {
                results.Show();
                GridView view = (GridView)((GridControl)Find(results, "dgResult")).MainView;
                // Warnings are filtered out, so only the two notices must match, in this order.
                Assert.Equal(new[] { "Notice: Customer Added", "Notice: Invoice Added" },
                    Enumerable.Range(0, view.RowCount).Select(r => view.GetRowCellValue(r, "Type") + ": " + view.GetRowCellValue(r, "Message")).Where(m => !m.StartsWith("Warning")));
            }

            Customer customer = new Customer(parm.CurrentSession);
            Assert.True(customer.Find(new Filter(enFilterType.FullName, "Dana Whitfield"), new Filter(new DALROTIXGuidCustom())));
            // The card number reads back in plain text, so the import decrypted what Encrypt
            // produced.
            Assert.Equal("4111111111111111", customer.CreditCardNumber);
            Assert.Equal("S-9", customer.getField("Region"));
            Invoice invoice = new Invoice(parm.CurrentSession);
            Assert.True(invoice.Find(new Filter(enFilterType.EntityFullName, "Dana Whitfield"), new Filter(enFilterType.IncludeLineItems), new Filter(new DALROTIXGuidCustom())));
            // The job's CompanyCode becomes the invoice class, and CustomerPay becomes the line
            // amount.
            Assert.Equal("Retail", invoice.Class);
            Assert.Equal(75.0, ((InvoiceDetail)invoice.DetailLines[0]).Amount);
            Assert.Equal("Lakeside", invoice.getField("Ship Notes"));

            // A later job whose card carries no number keeps the number on file
            File.WriteAllText(file, "<Jobs><Invoice><JobID>J-56</JobID><TELBEBEXJob>7782</TELBEBEXJob><CompanyCode>Retail</CompanyCode>"
                + "<Customer><CustomerID>Dana Whitfield</CustomerID></Customer><StudioCompleteDate>2024-03-29</StudioCompleteDate>"
                + "<CreditCard><ExpirationMonth>8</ExpirationMonth><ExpirationYear>2027</ExpirationYear></CreditCard>"
                + "<InvoiceDetail><Item>Installation</Item><Quantity>1</Quantity><CustomerPay>75.00</CustomerPay></InvoiceDetail></Invoice></Jobs>");
            // The same customer ID is used, so the existing customer is expected to be found and
            // changed rather than added again.
            ImportTelbebex(parm, file);
            // customer is reused; Find reloads it so the changed expiry is seen.
            Assert.True(customer.Find(new Filter(enFilterType.FullName, "Dana Whitfield"), new Filter(new DALROTIXGuidCustom())));
            Assert.Equal(8, customer.CreditCardExpirationMonth);
            Assert.Equal("4111111111111111", customer.CreditCardNumber);
        }

        /// <summary>As mnuTELBEBEX_ItemClick: the dialog picks the file and processes it</summary>
        private static TELBEBEXImportInvoice ImportTelbebex(TelveNoParm parm, string file)
        {
            // The process is built first and handed to the dialog. It keeps the outcome in Result,
            // which the caller reads after the dialog is disposed.
            TELBEBEXImportInvoice process = new TELBEBEXImportInvoice(parm.CurrentSession, parm);
            using (ImportTELBEBEX dialog = new ImportTELBEBEX(process))
            {
                dialog.Show();
                ((OpenFileDialog)dialog.GetType().GetField("dlgOpenFile", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialog)).FileName = file;
                // Start runs the import; any dialogs it raises are closed by Modal and their text
                // is ignored.
                Modal(() => ((SimpleButton)Find(dialog, "btnStart")).PerformClick());
            }
            return process;
        }

        /// <summary>A card number as the TELBEBEX files carry it: AES with the code's pass phrase and vector</summary>
        private static string Encrypt(string number)
        {
            // RijndaelManaged with default settings uses a 128-bit block in CBC mode with PKCS7
            // padding.
            using (System.Security.Cryptography.RijndaelManaged aes = new System.Security.Cryptography.RijndaelManaged())
            {
                // The key is the SHA-256 hash of the UTF-8 pass phrase, 32 bytes, so AES-256 is
                // used.
                byte[] key = System.Security.Cryptography.SHA256.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes("<PASS_PHRASE>"));
                byte[] vector = new byte[16];
                // Copies exactly 13 bytes into the 16-byte vector, and the remaining bytes keep
                // their default. Array.Copy throws if the encoded text is shorter than 13 bytes.
                Array.Copy(System.Text.Encoding.UTF8.GetBytes("<INIT_VECTOR>"), vector, 13);
                byte[] plain = System.Text.Encoding.UTF8.GetBytes(number);
                // A 16-digit number is one 16-byte block, which padding grows to two blocks; the
                // 32 bytes become a 44-character Base64 string.
                return Convert.ToBase64String(aes.CreateEncryptor(key, vector).TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>
        /// The command line names the check process and a file. Building the Import form then posts
        /// that file without user action and closes the session, which the test checks from another
        /// domain.
        /// </summary>
        [Fact]
        public void FileOnTheCommandLineIsPostedUnattendedAndTheSessionClosed()
        {
            // The unattended post ends with Application.Exit, so it runs in an application domain of its own
            // (whose test folder moves the process's settings folders: they are put back after)
            string[] folders = { Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), Environment.GetEnvironmentVariable("HOME") };
            // The new domain copies this domain's setup so it finds the same assemblies. The saved
            // environment values are process-wide, so changes made inside the new domain must be
            // undone here.
            AppDomain domain = AppDomain.CreateDomain("TelveNo -2", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // DoCallBack takes a static method, so no object from this domain is passed
                // across.
                domain.DoCallBack(PostFileFromTheCommandLine);
                // Results come back through the domain's data slots: the session is closed, the
                // location is stored as the file, and one payment has reference CHK-90.
                Assert.Equal(new object[] { false, true, "CHK-90" }, new[] { "open", "location", "payment" }.Select(domain.GetData));
            }
            finally
            {
                // The domain is unloaded first, then HOME and XDG_CONFIG_HOME are restored to
                // their values from before it was created.
                AppDomain.Unload(domain);
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folders[0]);
                Environment.SetEnvironmentVariable("HOME", folders[1]);
            }
        }

        private static void PostFileFromTheCommandLine()
        {
            // Runs inside the new domain, so company and the program state are set up there and
            // not in the test's own domain.
            TelveNoParm parm = OpenCompany();
            string file = Path.Combine(TestFolder.New(), "checks.csv");
            File.WriteAllLines(file, new[] { "Invoice,Customer,Amount,Memo,Reference,Date,Method", "1001,Brightline Retail,25.00,,CHK-90,03/21/2024,Check" });
            // -1CHECK picks the check process, and -2 gives the file path.
            Session.CommandLine(new[] { "-1CHECK", "-2" + file });
            // As TelveNoRoot_Load with -1CHECK: ProcessImportCheck, whose form posts the -2 file at once
            new Import(parm, parm.CheckFileLocation, "Check", new ImportPaymentReceipt(parm));
            // Only a bool and a string are stored, values that can cross the domain boundary.
            AppDomain.CurrentDomain.SetData("open", parm.CurrentSession.IsOpen);
            // The posted file's path is also expected to be stored as the check file location.
            AppDomain.CurrentDomain.SetData("location", parm.CheckFileLocation.ParmValue == file);
            // The post closed the session, so the company copy is reopened to read the payment.
            parm.CurrentSession.Open(company);
            // Single fails unless exactly one payment was posted.
            AppDomain.CurrentDomain.SetData("payment", PaymentReceipt.TxnList(parm.CurrentSession).Values.Single().FullName);
        }
    }
}
