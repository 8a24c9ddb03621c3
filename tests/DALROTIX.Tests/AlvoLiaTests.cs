/*
 * Drives the label screens through their real controls and checks the label rows they build. Each
 * test opens a session on a fresh copy of the sample company through OpenCompany, which can first
 * write "Label Qty" values onto chosen lines. It then builds the item data set with ItemData,
 * shows a screen, sets its editors by control name and clicks its buttons. Modal closes the
 * dialogs that printing raises, and the labels are read back from a private field of the screen.
 * The "Program" collection keeps these tests from running in parallel with others that share the
 * static program state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DALROTIX.Quick;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using Xunit;

namespace DALROTIX.Tests
{
    /// <summary>
    /// AlvoLia's jobs from behind the licence check: the company parameters and the item list are
    /// made as AlvoLiaRoot makes them once licensed, on a session opened on a copy of the sample
    /// company, and the label screens are opened the way the root opens them.
    /// </summary>
    [Collection("Program")]
    public class AlvoLiaTests
    {
        /// <summary>
        /// AlvoLiaParmCommon on a copy of the sample company, the common location already chosen;
        /// labelQuantities gives lines (TxnLineID) a value of the custom field "Label Qty".
        /// </summary>
        private static AlvoLiaParmCommon OpenCompany(params (string line, string value)[] labelQuantities)
        {
            TestFolder.StartProgram(ENLogLevel.ERROR);
            DALROTIXInfo.ApplicationType = ENAppType.QuickBooks;
            // The user file written next names a new, empty common folder, so the user parameters
            // made below find a common location already set.
            Directory.CreateDirectory(DALROTIXInfo.LocalParmPath);
            File.WriteAllText(Path.Combine(DALROTIXInfo.LocalParmPath, "CCRQUser.xml"),
                "<Parameters><Common>" + TestFolder.New() + "</Common></Parameters>");
            string company = TestFolder.CopySampleCompany();
            XmlDocument file = new XmlDocument();
            file.Load(company);
            // Each pair appends a DataExtRet block to the first element whose TxnLineID child
            // equals the line id; a line id found nowhere makes SelectSingleNode return null and
            // the append throws.
            foreach (var (line, value) in labelQuantities)
                file.SelectSingleNode("//*[TxnLineID='" + line + "']").InnerXml += "<DataExtRet><OwnerID>0</OwnerID>"
                    + "<DataExtName>Label Qty</DataExtName><DataExtType>STR255TYPE</DataExtType><DataExtValue>" + value + "</DataExtValue></DataExtRet>";
            // Saved before the session opens the file, so the custom values are part of the
            // company the session reads.
            file.Save(company);
            CCRQParmUser user = new CCRQParmUser(null);
            // The session is opened on the user before AlvoLiaParmCommon is built from it; the
            // tests later reach it through parm.CurrentSession and dispose it with using.
            user.CurrentSession = new Session(DALROTIXInfo.CurrentInfo.ApplicationName, null);
            user.CurrentSession.Open(company);
            return new AlvoLiaParmCommon(DALROTIXInfo.CurrentInfo.ApplicationName, user, null);
        }

        /// <summary>The company item list as the root loads it</summary>
        private static DALROTIXDatasetItem ItemData(AlvoLiaParmCommon parm)
        {
            Session session = parm.CurrentSession;
            // One item source for each item kind the root lists, all reading through the same
            // session.
            DALROTIXDatasetItem items = new DALROTIXDatasetItem(null, new Inventory(session), new NonInventory(session),
                new Service(session), new OtherCharge(session), new Quick.Assembly(session), new Group(session));
            items.AddFilter(new Filter(new DALROTIXGuidCustom()));
            // The static OrderManage.ItemData is what the item screen's Refresh test reloads; each
            // call replaces whatever an earlier test left there.
            OrderManage.ItemData = items;
            return items;
        }

        /// <summary>
        /// Runs an action that shows modal windows and closes each as it comes up (answering No
        /// where asked), after handing it to handle; gives the titles of the windows shown.
        /// </summary>
        private static List<string> Modal(Action action, Action<Form> handle = null)
        {
            List<string> shown = new List<string>();
            // A Forms timer ticks through the message loop that a modal window runs, so its
            // handler still fires while action is blocked showing that window.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The list is copied first because closing a dialog changes
                    // Application.OpenForms. No dialog is remembered between ticks, so one that
                    // outlives a tick is recorded again.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        shown.Add(dialog.Text);
                        // The handler runs before the window is closed; the purchase test nests a
                        // second Modal inside it, which starts its own timer.
                        handle?.Invoke(dialog);
                        // Only the dialog's direct child buttons are searched; a "No" button
                        // inside a panel is missed and the dialog is simply closed instead.
                        Button no = dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "No");
                        if (no != null) no.PerformClick(); else dialog.Close();
                    }
                };
                timer.Start();
                // When action returns, leaving the using block disposes the timer, so nothing is
                // closed after this call ends.
                action();
            }
            return shown;
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            // Searches all nested controls; a missing name throws IndexOutOfRangeException and a
            // control of another type throws InvalidCastException.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>The order lines that a screen's grid shows</summary>
        private static IEnumerable<dtaOrder.DetailDataRow> Rows(Control form)
        {
            GridView view = (GridView)Find<GridControl>(form, "dgOrders").MainView;
            // Row handles 0 to RowCount - 1 are taken as data rows in the view's order, each cast
            // to the order detail row behind it.
            return Enumerable.Range(0, view.RowCount).Select(i => (dtaOrder.DetailDataRow)view.GetDataRow(i));
        }

        /// <summary>
        /// Writing EditValue goes through the editor, so the screen reacts as it does to a value
        /// chosen in that control.
        /// </summary>
        private static void Set(Control form, string name, object value)
        {
            ((BaseEdit)form.Controls.Find(name, true)[0]).EditValue = value;
        }

        /// <summary>The labels a screen built in its last print (a private field of the screen)</summary>
        private static T Built<T>(Form form, string field)
        {
            // Only fields declared on the form's own type are searched; a field declared in a base
            // class gives null here and the call throws.
            return (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void OrderLabelsOfAnInvoiceByOrderQuantityAndOnePerLine()
        {
            // By quantity, a line gets one label per unit, numbered n/count: the line of 2 gives
            // 1/2 and 2/2, the line of 3 gives 1/3 to 3/3, eight labels in all.
            AlvoLiaParmCommon parm = OpenCompany();
            using (parm.CurrentSession)
            using (AlvoLiaInvoiceII form = new AlvoLiaInvoiceII(parm, ItemData(parm)))
            {
                form.Show();
                Set(form, "comboOrderType", "Invoice");
                Set(form, "cbDateSelection", "All");
                Find<SimpleButton>(form, "btnLoad").PerformClick();

                Set(form, "rbLabelCount", "Quantity");
                // Printing raises only the print dialog, which Modal closes; the labels are
                // already built in labelManager at that point.
                Assert.Equal(new[] { "Print Reports" }, Modal(() => Find<SimpleButton>(form, "btnPrintAll").PerformClick()));
                MasterSalesData labels = Built<MasterOrderManage>(form, "labelManager").Database;
                Assert.Equal(new[] { "1 Enclosure 1/2", "1 Enclosure 2/2", "2 Frame Kit 1/3", "2 Frame Kit 2/3", "2 Frame Kit 3/3",
                    "3 Assembly Labor 1/2", "3 Assembly Labor 2/2", "4 Freight 1/1" },
                    labels.LabelData.Select(r => r.DetailLine + " " + r.DetailItemName + " " + r.DetailLabelCount));
                // Every label repeats the same order header, showing that the loaded invoice list
                // held one invoice.
                Assert.All(labels.LabelData, r => Assert.Equal("1001 Brightline Retail PO-7781 2024-03-05",
                    r.OrderRefNumber + " " + r.OrderCustomerName + " " + r.OrderPONumber + " " + r.OrderTransDate.ToString("yyyy-MM-dd")));

                // With one label per line, each of the four lines gets a single 1/1 label whatever
                // its quantity.
                Set(form, "rbLabelCount", "One");
                Modal(() => Find<SimpleButton>(form, "btnPrintAll").PerformClick());
                labels = Built<MasterOrderManage>(form, "labelManager").Database;
                Assert.Equal(new[] { "Enclosure 1/1", "Frame Kit 1/1", "Assembly Labor 1/1", "Freight 1/1" },
                    labels.LabelData.Select(r => r.DetailItemName + " " + r.DetailLabelCount));
            }
        }

        [Fact]
        public void LabelQuantityCustomFieldDrivesTheCountOfTheOrderLines()
        {
            // Three lines get "5", "q" and "none"; the fourth line gets no value at all.
            AlvoLiaParmCommon parm = OpenCompany(("7D1-1700000000", "5"), ("7D2-1700000000", "q"), ("7D3-1700000000", "none"));
            using (parm.CurrentSession)
            {
                // As the preferences set it: the field is defined in the company when missing.
                parm.LabelQuantityEnabled.Enabled = true;
                // PrefFieldSetting returns true once the "Label Qty" field exists in the company,
                // creating it when missing.
                Assert.True(parm.PrefFieldSetting("Label Qty", parm.LabelQuantity, enObjectType.dalrotixQuickField));
                ItemData(parm);
                // The first invoice of all dates, read with the same filters as the item list, is
                // handed directly to the line screen.
                DALROTIXQuickInvoice.InvoiceDataRow invoice = Order.DataList(parm, enObjectType.Invoice,
                    new Filter(new DALROTIXGuidCustom()), new Filter(enFilterType.Date, enDateOption.All)).InvoiceData[0];

                // Limited to Q: a number gives the count, Q the line quantity, anything else none.
                parm.QLimit.Enabled = true;
                using (AlvoLiaSalesLine lines = new AlvoLiaSalesLine(parm, invoice, enObjectType.Invoice, "Label"))
                {
                    lines.Show();
                    // Traced with the limit on: "5" gives 5, "q" gives the line quantity 3, so
                    // lowercase q counts, while "none" and the line with no value give 0. Each
                    // row's on-hand quantity is shown alongside.
                    Assert.Equal(new[] { "Enclosure 5 3", "Frame Kit 3 10", "Assembly Labor 0 0", "Freight 0 0" },
                        Rows(lines).Select(r => r.Item + " " + r.DetailParameter + " " + r.ItemQuantityOnHand));
                    Modal(() => Find<SimpleButton>(lines, "btnPrintAll").PerformClick());
                    // Lines whose count is 0 print nothing, so only the five and three labels of
                    // the first two lines are built.
                    Assert.Equal(Enumerable.Range(1, 5).Select(i => "Enclosure " + i + "/5").Concat(Enumerable.Range(1, 3).Select(i => "Frame Kit " + i + "/3")),
                        Built<MasterOrderManage>(lines, "labelManager").Database.LabelData.Select(r => r.DetailItemName + " " + r.DetailLabelCount));
                }

                // Not limited: a line without a number keeps its quantity.
                parm.QLimit.Enabled = false;
                using (AlvoLiaSalesLine lines = new AlvoLiaSalesLine(parm, invoice, enObjectType.Invoice, "Label"))
                {
                    lines.Show();
                    // Without the limit, "none" and the missing value fall back to the line
                    // quantities 2 and 1, while "q" still gives 3.
                    Assert.Equal(new[] { "5", "3", "2", "1" },
                        Rows(lines).Select(r => r.DetailParameter));
                }
            }
        }

        [Fact]
        public void ItemLabelsByQuantityOnHandAndTheItemListRefreshed()
        {
            AlvoLiaParmCommon parm = OpenCompany();
            using (parm.CurrentSession)
            using (AlvoLiaItemII form = new AlvoLiaItemII(parm, ItemData(parm)))
            {
                form.Show();
                // OnHand makes the label count of each item its quantity on hand, for example 40
                // labels for the panel and 12 for the board.
                Set(form, "rgQuantity", "OnHand");
                // More than 100 labels for an item are asked for; No skips the item.
                Assert.Equal(new[] { "Just Checking...", "Just Checking...", "Just Checking...", "Print Reports" },
                    Modal(() => Find<SimpleButton>(form, "btnPrintAll").PerformClick()));
                // Labels are grouped by item name and counted, so each entry pairs an item with
                // its number of labels.
                Assert.Equal(new[] { "Aluminum Panel 40", "Control Board 12", "Controller Unit 1", "Enclosure 3", "Frame Kit 10" },
                    Built<DALROTIXQuickItem>(form, "dsPickBar").ItemData.GroupBy(r => r.FullName).Select(g => g.Key + " " + g.Count()).OrderBy(s => s));

                // Refresh > Item List reloads the list the screen shows.
                Service labour = new Service(parm.CurrentSession) { IncomeAccountName = "Sales" };
                // The new service is added to the company through the same session, and the
                // failure message becomes the assertion text.
                Assert.True(labour.Add("Packing", out string message), message);
                GridView view = (GridView)Find<GridControl>(form, "gridItems").MainView;
                int before = view.RowCount;
                // Refreshing the static data set grows the screen's grid by one row, showing that
                // the grid shows that same data set.
                OrderManage.ItemData.Refresh();
                Assert.Equal(before + 1, view.RowCount);
            }
        }

        [Fact]
        public void PurchaseOrderLabelsOfAPurchaseOrder()
        {
            AlvoLiaParmCommon parm = OpenCompany();
            using (parm.CurrentSession)
            using (AlvoLiaPurchase form = new AlvoLiaPurchase(parm))
            {
                form.Show();
                Set(form, "cbDateSelection", "All");
                Find<SimpleButton>(form, "btnLoad").PerformClick();
                // Loading with all dates finds exactly one purchase order.
                Assert.Equal(1, ((GridView)Find<GridControl>(form, "dgOrders").MainView).RowCount);

                // Print Reports > Print shows the first layout's preview.
                Bitmap page = null;
                // The first window is the "Just Checking..." question; when the print dialog comes
                // up, a nested Modal clicks its btnEdit and copies the first preview page before
                // closing the preview.
                Assert.Equal("Just Checking...", Modal(() => Find<SimpleButton>(form, "btnPrintAll").PerformClick(), dialog =>
                {
                    if (dialog.Text == "Print Reports")
                        Modal(() => Find<SimpleButton>(dialog, "btnEdit").PerformClick(), preview =>
                        {
                            if (preview is PrintPreviewFormEx pages)
                                page = new Bitmap(pages.Pages[0]);
                        });
                })[0]);
                DataLabelPO labels = Built<DataLabelPO>(form, "dsPickBar");
                // Twenty labels are built for the single line, each carrying that line's quantity
                // of 20.
                Assert.Equal(20, labels.LabelData.Count);
                Assert.All(labels.LabelData, r => Assert.Equal("4001 Acme Components 2 Aluminum Panel 20", r.RefNumber + " " + r.Vendor + " " + r.Line + " " + r.ItemID + " " + r.Quantity));
                Assert.NotEmpty(labels.LabelData[0].BarCodeLabelID);
                // The item's barcode is on the labels: bars, columns of dark pixels taller than the letters.
                int tallest = 0;
                // For each pixel column, run counts consecutive dark pixels and resets to 0 on a
                // light one; tallest keeps the longest run seen on the page.
                for (int x = 0; x < page.Width; x++)
                    for (int y = 0, run = 0; y < page.Height; y++)
                        tallest = Math.Max(tallest, run = page.GetPixel(x, y).GetBrightness() < 0.5F ? run + 1 : 0);
                // If the preview never appeared, page is still null and the scan throws instead of
                // failing this assertion.
                Assert.True(tallest >= 20, "Tallest dark column: " + tallest);
            }
        }

        [Fact]
        public void PreferencesAreSavedAndReadBack()
        {
            AlvoLiaParmCommon parm = OpenCompany();
            using (parm.CurrentSession)
            {
                AlvoLiaPreferences preferences = new AlvoLiaPreferences(parm);
                preferences.Show();
                VGridControl grid = Find<VGridControl>(preferences, "vgridPreferences");
                // Looks at top-level rows, their children and their grandchildren, each parent
                // before its children; a name not found throws.
                BaseRow Row(string name) => grid.Rows.SelectMany(r => r.ChildRows.Prepend(r)).SelectMany(r => r.ChildRows.Prepend(r)).First(r => r.Name == name);

                // Label quantity on with no field name: the dialog stays open and says why.
                Row("EnableLabelQuantity").Properties.Value = true;
                // Closing with label quantity on and no field name shows a warning and cancels the
                // close, so the form stays alive.
                Assert.Equal(new[] { "Warning" }, Modal(preferences.Close));
                Assert.False(preferences.IsDisposed);

                Row("editLabelQuantity").Properties.Value = "Label Qty";
                Row("editQLimit").Properties.Value = true;
                Row("enableInvoiceDate").Properties.Value = "This Month";
                Row("editOrderType").Properties.Value = "Sales Order";
                // With a field name given, the close goes through and disposes the form, since it
                // was shown modeless.
                preferences.Close();
                Assert.True(preferences.IsDisposed);

                // A new AlvoLiaParmCommon built on the same user parameters reads the saved values
                // back, rather than reusing the in-memory ones.
                AlvoLiaParmCommon again = new AlvoLiaParmCommon(DALROTIXInfo.CurrentInfo.ApplicationName, parm.ApplicationParm, null);
                Assert.Equal("True Label Qty True This Month Sales Order", string.Join(" ", again.LabelQuantityEnabled.Enabled,
                    again.LabelQuantity.ParmValue, again.QLimit.Enabled, again.InvoiceDate.Value, again.OrderType.Value));
                // Saving also created the custom field in the company.
                Assert.True(QuickField.Exists(parm.CurrentSession, "Label Qty", enObjectType.dalrotixQuickField));
            }
        }
    }
}
