/*
 * Drives MELMELIA's forms on a fresh copy of the sample company. OpenSampleCompany prepares the
 * user parameters, the session, the bill-of-material setup, the units of measure and the item data
 * set. Each test then opens a form, sets its controls and presses its buttons. ClosingDialogs uses
 * a timer to catch the dialogs those buttons open modally, read them and close them, so the test
 * can go on. Results are checked through the session's item and build queries, the forms' grid
 * rows, the data sets handed to report dialogs, and once through the company file's XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DALROTIX.Quick;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using Xunit;
using Assembly = DALROTIX.Quick.Assembly;

namespace DALROTIX.Tests
{
    /// <summary>
    /// MELMELIA's jobs, from behind the licence check: the company parameters and the item data
    /// are made as the root makes them once licensed, on a copy of the sample company, and the
    /// forms are opened and their buttons pressed.
    /// </summary>
    [Collection("Program")]
    public class MELMELIATests
    {
        /// <summary>
        /// Set by every OpenSampleCompany call and handed to each build and order form. Because it
        /// is static, it relies on the Program collection running these tests one at a time.
        /// </summary>
        private static DALROTIXDatasetItem items;
        /// <summary>
        /// Path of the copied company file, kept so that a test can read the file itself after its
        /// session is closed.
        /// </summary>
        private static string companyFile;

        /// <summary>What MELMELIARoot.setupCompany does after a licence check passes</summary>
        private static MELMELIAParmCommon OpenSampleCompany()
        {
            TestFolder.StartProgram(ENLogLevel.ERROR);
            DALROTIXInfo.ApplicationType = ENAppType.QuickBooks;
            Directory.CreateDirectory(DALROTIXInfo.LocalParmPath);
            // The user parameter file is written before CCRQParmUser is built, and its Common
            // element gets a new test folder, so each test has a folder of its own.
            File.WriteAllText(Path.Combine(DALROTIXInfo.LocalParmPath, "CCRQUser.xml"),
                "<Parameters><Common>" + TestFolder.New() + "</Common></Parameters>");
            CCRQParmUser user = new CCRQParmUser(null);
            user.CurrentSession = new Session(DALROTIXInfo.CurrentInfo.ApplicationName, null);
            // The session opens a copy of the sample company, so what one test posts does not
            // reach the next test.
            user.CurrentSession.Open(companyFile = TestFolder.CopySampleCompany());
            MELMELIAParmCommon parm = new MELMELIAParmCommon(DALROTIXInfo.CurrentInfo.ApplicationName, user, null);
            // Both the bill-of-material setup and the unit-of-measure list are loaded here, before
            // any form is opened.
            XPOBOM.dbSetup(parm);
            UnitOfMeasure.GetUOMList();
            Session s = parm.CurrentSession;
            // One data set over all five item kinds, with a filter added and inventory valuation
            // switched on as of now. The build and order forms receive this set.
            items = new DALROTIXDatasetItem(null, new Inventory(s), new NonInventory(s), new Service(s), new OtherCharge(s), new Assembly(s));
            items.AddFilter(new Filter(new DALROTIXGuidCustom()));
            items.InventoryValuationEnable(DateTime.Now);
            return parm;
        }

        /// <summary>
        /// Searches every descendant control. Indexing throws if no control has that name, and the
        /// cast throws if the control is of another type.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        private static void Click(Control form, string button) => Find<Button>(form, button).PerformClick();

        /// <summary>
        /// Walks up the base types because reflection on a derived type does not return private
        /// fields declared in its bases. Throws MissingFieldException if no level has the field.
        /// </summary>
        private static T Field<T>(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(target);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>Runs action; each window it opens modally is handed to inspect, then closed</summary>
        private static List<string> ClosingDialogs(Action action, Action<Form> inspect = null)
        {
            List<string> titles = new List<string>();
            // A Windows Forms timer ticks on the UI thread, so it still fires while the modal loop
            // started by action is pumping messages.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    // The modal forms are copied to a list first, because closing one changes
                    // Application.OpenForms while the loop is running.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        titles.Add(dialog.Text);
                        inspect?.Invoke(dialog);
                        dialog.Close();
                    }
                };
                timer.Start();
                // Returns when action returns. For a button that shows dialogs, that is after the
                // timer has closed the last one.
                action();
            }
            return titles;
        }

        /// <summary>
        /// The required array alternates assembly name and quantity, e.g. "Enclosure", 5. Single
        /// throws if a name is missing from the grid or appears twice.
        /// </summary>
        private static MELMELIAMultIssue2 BuildForm(MELMELIAParmCommon parm, params object[] required)
        {
            MELMELIAMultIssue2 form = new MELMELIAMultIssue2(parm, items);
            form.Show();
            Application.DoEvents();
            GridView view = (GridView)Find<GridControl>(form, "dgAssemblyList").MainView;
            for (int i = 0; i < required.Length; i += 2)
                Rows<dtaMultIssueList.AssyDataRow>(view).Single(r => r.FullName == (string)required[i]).QtyRequired = Convert.ToDouble(required[i + 1]);
            return form;
        }

        /// <summary>
        /// Casting through object lets the grid's DataRow be taken as a typed row such as
        /// AssyDataRow.
        /// </summary>
        private static List<T> Rows<T>(GridView view) => Enumerable.Range(0, view.RowCount).Select(i => (T)(object)view.GetDataRow(i)).ToList();

        /// <summary>
        /// One string per build transaction in the company, made of full name and quantity, in the
        /// order List returns them.
        /// </summary>
        private static List<string> Builds(Session session) =>
            new BuildAssembly(session).List().Select(b => b.AssemblyToBuild.FullName + " " + b.QuantityToBuild).ToList();

        [Fact]
        public void PreferencesAndNetBuyAreSavedInTheCompanyParametersAndReadBack()
        {
            MELMELIAParmCommon parm = OpenSampleCompany();
            using (parm.CurrentSession)
            {
                using (MELMELIAPreferences preferences = new MELMELIAPreferences(parm, null))
                {
                    preferences.Show();
                    Application.DoEvents();
                    VGridControl grid = Find<VGridControl>(preferences, "vGridControl1");
                    // Looks among the top rows and one level of child rows. Single throws unless
                    // exactly one row has that name.
                    BaseRow Row(string name) => grid.Rows.Concat(grid.Rows.SelectMany(r => r.ChildRows)).Single(r => r.Name == name);
                    // Invoice is the order type a fresh company starts with, so the change below
                    // really changes the value.
                    Assert.Equal("Invoice", Row("edrowOrder").Properties.Value);
                    Row("edrowOrder").Properties.Value = "Sales Order";
                    Row("edrowDate").Properties.Value = "This Month";
                    Row("edrowUseSub").Properties.Value = true;
                    Row("edrowYieldRounding").Properties.Value = 2;
                    using (NetBuyWizard wizard = new NetBuyWizard(parm))
                    {
                        wizard.Show();
                        Application.DoEvents();
                        // The asserts below expect these two choices to read back as
                        // NetBuyAsMinOrderQty and NetBuyIncludePO.
                        Find<RadioGroup>(wizard, "rbNetUse").EditValue = true;
                        Find<CheckEdit>(wizard, "chkSupplyPO").Checked = true;
                        Control buttons = Find<Control>(wizard, "wizardControl1");
                        // The wizard's buttons sit in panels inside wizardControl1, so they are
                        // found by caption.
                        buttons.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<Button>()).Single(b => b.Text == "Next >").PerformClick();
                        buttons.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<Button>()).Single(b => b.Text == "Finish").PerformClick();
                    }
                    preferences.Close();
                }

                // A second MELMELIAParmCommon over the same user parameters must see the values,
                // so they were stored and not only held by the first instance.
                MELMELIAParmCommon again = new MELMELIAParmCommon(DALROTIXInfo.CurrentInfo.ApplicationName, parm.ApplicationParm, null);
                Assert.Equal("Sales Order", again.OrderType.ParmValue);
                Assert.Equal("This Month", again.DateDefault.ParmValue);
                Assert.True(again.UseAvailableSubAssembly.Enabled);
                Assert.Equal("2", again.YieldRounding.ParmValue);
                Assert.True(again.NetBuyAsMinOrderQty.Enabled);
                Assert.True(again.NetBuyIncludePO.Enabled);
                // Settings the test never touched keep their off state.
                Assert.False(again.NetBuyIncludeSO.Enabled);
                Assert.False(again.YieldCustomField.Enabled);
            }
        }

        [Fact]
        public void BuildOfATwoLevelAssemblyAddsTheBuildsTheExplosionAsksFor()
        {
            MELMELIAParmCommon parm = OpenSampleCompany();
            using (parm.CurrentSession)
            using (MELMELIAMultIssue2 form = BuildForm(parm, "Enclosure", 5))
            {
                dtaBuild printed = null;
                // With chkBuild checked, the build is expected to open a DALROTIXReportEdit. Its
                // repSource data set is kept for the asserts below.
                Find<CheckEdit>(form, "chkBuild").Checked = true;
                ClosingDialogs(() => Click(form, "btnBuild"), dialog =>
                {
                    if (dialog is DALROTIXReportEdit)
                        printed = Field<dtaBuild>(dialog, "repSource");
                });

                // The first Frame Kit 5 was already in the sample company. The run adds one Frame
                // Kit build of 5 for the five Enclosures, then the Enclosure build itself, child
                // before parent.
                Assert.Equal(new[] { "Frame Kit 5", "Frame Kit 5", "Enclosure 5" }, Builds(parm.CurrentSession));
                // The printed build table holds only this run's two builds.
                Assert.Equal(new[] { "Frame Kit 5", "Enclosure 5" }, printed.BuildTable.Select(r => r.AssemblyItemID + " " + r.QuantityToBuild));
                // 60 Hex Bolts against the Enclosure build: 5 Enclosures at 12 bolts each, the
                // figure the where-used test shows. The Frame Kit's 8 bolts per kit belong to its
                // own build.
                Assert.Equal(60.0, printed.ComponentTable.Single(r => r.ItemID == "Hex Bolt M8" && r.BuildRefNumber == printed.BuildTable[1].BuildRefNumber).QuantityNeeded);
                Assembly enclosure = new Assembly(parm.CurrentSession);
                Assert.True(enclosure.Find("Enclosure"));
                Assert.Equal(8.0, enclosure.QuantityOnHand);
                Inventory bracket = new Inventory(parm.CurrentSession);
                Assert.True(bracket.Find("Steel Bracket"));
                // Steel Brackets go from 120 to 100: 5 Frame Kits at 4 brackets each.
                Assert.Equal(100.0, bracket.QuantityOnHand);
            }
        }

        [Fact]
        public void BuildWithAYieldAddsTheExtraQuantityAsAnInventoryAdjustment()
        {
            MELMELIAParmCommon parm = OpenSampleCompany();
            using (parm.CurrentSession)
            {
                // Maps the Yield preference to an assembly custom field. This mapping must succeed
                // before a yield can be written.
                Assert.True(parm.PrefFieldSetting("Yield", parm.YieldCustomField, enObjectType.InventoryAssembly));
                Assembly kit = new Assembly(parm.CurrentSession);
                Assert.True(kit.Find("Frame Kit"));
                // Writes a yield of 1.25 on Frame Kit through the mapped field. The message is
                // shown if the update fails.
                Assert.True(kit.updateField(parm.YieldCustomField.mapClassification(), "1.25", out string message), message);

                using (MELMELIAMultIssue2 form = BuildForm(parm, "Frame Kit", 4))
                {
                    // With a yield on the assembly, the form is expected to check chkYield by
                    // itself.
                    Assert.True(Find<CheckEdit>(form, "chkYield").Checked);
                    ClosingDialogs(() => Click(form, "btnBuild"));
                }
                Assert.True(kit.Find("Frame Kit"));
                Assert.Equal(15.0, kit.QuantityOnHand);
            }

            // 4 built at a yield of 1.25 make 5: the 14 on hand after the build go to 15.
            XmlDocument file = new XmlDocument();
            // The file is loaded only after the session's using block has ended.
            file.Load(companyFile);
            // Only the first adjustment line is read. It must raise Frame Kit by exactly the one
            // extra unit.
            XmlNode line = file.SelectSingleNode("//InventoryAdjustmentRet/InventoryAdjustmentLineRet");
            Assert.Equal("Frame Kit", line.SelectSingleNode("ItemRef/FullName").InnerText);
            Assert.Equal(1.0, double.Parse(line.SelectSingleNode("QuantityDifference").InnerText));
        }

        [Fact]
        public void FailedBuildDeletesWhatTheRunPosted()
        {
            MELMELIAParmCommon parm = OpenSampleCompany();
            using (parm.CurrentSession)
            using (MELMELIAMultIssue2 form = BuildForm(parm, "Controller Unit", 20))
            {
                List<string> comments = new List<string>();
                // Every modal title is recorded, but comments are read only from the result
                // display.
                List<string> dialogs = ClosingDialogs(() => Click(form, "btnBuild"), dialog =>
                {
                    if (dialog is DALROTIXResultDisplay)
                        comments.AddRange(Rows<System.Data.DataRow>((GridView)Find<GridControl>(dialog, "dgResult").MainView).Select(r => (string)r["Comment"]));
                });

                // Frame Kit and Enclosure were built for it, then Control Board ran short.
                Assert.Contains("Warning", dialogs);
                // Two builds were posted before the shortage, so two deletions are expected.
                Assert.Equal(2, comments.Count(c => c == "Deleting Build"));
                // Only the Frame Kit build the sample company came with is left.
                Assert.Equal(new[] { "Frame Kit 5" }, Builds(parm.CurrentSession));
                Inventory bracket = new Inventory(parm.CurrentSession);
                Assert.True(bracket.Find("Steel Bracket"));
                // The brackets taken by the deleted Frame Kit build are back, so 120 are on hand
                // again.
                Assert.Equal(120.0, bracket.QuantityOnHand);
            }
        }

        [Fact]
        public void RequirementsOfTwoAssembliesAggregatePerComponent()
        {
            MELMELIAParmCommon parm = OpenSampleCompany();
            using (parm.CurrentSession)
            using (MELMELIAMultIssue2 form = BuildForm(parm, "Enclosure", 2, "Frame Kit", 3))
            {
                Click(form, "btnRequirements");
                Form display = Application.OpenForms.OfType<MELMELIAMultReqDisplay>().Single();
                Application.DoEvents();

                var master = Rows<Requirement.MasterDataRow>((GridView)Find<GridControl>(display, "dgRequirement").MainView);
                var required = ((Requirement)master[0].Table.DataSet).RequiredData.ToList();
                // Enclosure's 40 bolts are 2 x 12 of its own plus 2 x 8 inside its 2 Frame Kits.
                // The 3 Frame Kits ordered alone need 3 x 8 = 24, so the aggregate comes to 64.
                Assert.Equal(40.0, required.Single(r => r.MasterItemID == "Enclosure" && r.ItemID == "Hex Bolt M8").Quantity);
                Assert.Equal(24.0, required.Single(r => r.MasterItemID == "Frame Kit" && r.ItemID == "Hex Bolt M8").Quantity);
                var aggregate = Rows<RequirementAggregate.RequiredDataRow>((GridView)Find<GridControl>(display, "dgAggregate").MainView);
                Assert.Equal(64.0, aggregate.Single(r => r.ItemID == "Hex Bolt M8").Quantity);
                // Brackets: 2 Frame Kits inside the Enclosures plus 3 ordered make 5 kits, and 5 x
                // 4 = 20.
                Assert.Equal(20.0, aggregate.Single(r => r.ItemID == "Steel Bracket").Quantity);
                RequirementAggregate.RequiredDataRow kit = aggregate.Single(r => r.ItemID == "Frame Kit");
                // The Frame Kit inside the Enclosures appears as an Item line. With chkUseSubs
                // left as the form sets it, both kits are to be built even though stock is on
                // hand.
                Assert.Equal(new object[] { "Item", 2.0, 2.0 }, new object[] { kit.Type, kit.Quantity, kit.Build });
                display.Close();
            }
        }

        [Fact]
        public void BuildFromOrdersFillsTheRequiredQuantityOfEachAssemblyLine()
        {
            MELMELIAParmCommon parm = OpenSampleCompany();
            using (parm.CurrentSession)
            using (MELMELIAOrder orders = new MELMELIAOrder(parm, items, null))
            {
                orders.Show();
                Application.DoEvents();
                // A custom begin date moved past the end date and back lets the end date move back too
                DateEdit begin = Find<DateEdit>(orders, "dateBegin"), end = Find<DateEdit>(orders, "dateEnd");
                Find<ComboBoxEdit>(orders, "comboDate").EditValue = "Custom";
                DateTime today = end.DateTime;
                begin.DateTime = today.AddDays(5);
                begin.DateTime = today.AddDays(-10);
                end.DateTime = today.AddDays(-5);
                Assert.Equal(today.AddDays(-5), end.DateTime);
                Find<ComboBoxEdit>(orders, "comboDate").EditValue = "All";
                Find<ComboBoxEdit>(orders, "comboOrderType").EditValue = "Sales Order";
                Click(orders, "btnLoad");
                // Process All is expected to open the build form, filled from the loaded orders'
                // assembly lines.
                Click(orders, "btnProcessAll");

                // Sales order 2001: two Controller Units, and two Frame Kits inside a group.
                using (MELMELIAMultIssue2 build = Application.OpenForms.OfType<MELMELIAMultIssue2>().Single())
                {
                    var rows = Rows<dtaMultIssueList.AssyDataRow>((GridView)Find<GridControl>(build, "dgAssemblyList").MainView);
                    Assert.Equal(new[] { "Controller Unit 2", "Enclosure 0", "Frame Kit 2" }, rows.Select(r => r.FullName + " " + r.QtyRequired));
                    // Controller Unit is one short of the 2 the order needs.
                    Assert.Equal(1.0, rows[0].QtyShort);
                }
            }
        }

        [Fact]
        public void CostRollUpWritesTheSummedComponentCostBottomUp()
        {
            MELMELIAParmCommon parm = OpenSampleCompany();
            using (parm.CurrentSession)
            using (MELMELIACostUpdate cost = new MELMELIACostUpdate(parm))
            {
                cost.Show();
                Application.DoEvents();
                Click(cost, "btnUpdateCost");

                // Frame Kit: 4 x 2.50 + 8 x 0.12; Enclosure takes the new Frame Kit cost.
                Assembly assembly = new Assembly(parm.CurrentSession);
                // -1 marks an assembly that Find did not locate, so the assert fails on that value
                // instead of reading a stale record.
                Assert.Equal(new[] { 10.96, 43.6, 85.6 }, new[] { "Frame Kit", "Enclosure", "Controller Unit" }
                    .Select(name => assembly.Find(name) ? assembly.PurchaseCost : -1));
            }
        }

        [Fact]
        public void WhereUsedFindsBothParentsOfASharedComponent()
        {
            MELMELIAParmCommon parm = OpenSampleCompany();
            using (parm.CurrentSession)
            using (MELMELIAWhereUsed whereUsed = new MELMELIAWhereUsed(parm))
            {
                whereUsed.Show();
                Application.DoEvents();
                ListBoxControl components = Find<ListBoxControl>(whereUsed, "lbComponents");
                // A click on a component selects it alone (the first one is selected at the start)
                components.ClearSelected();
                components.SelectedItem = "Hex Bolt M8";
                Click(whereUsed, "btnShow");

                // The grid's data source is read directly as the typed where-used table.
                var used = (dtaWhereUsed.AssemblyDataDataTable)Find<GridControl>(whereUsed, "dgWhereUsed").DataSource;
                // 12 bolts go into each Enclosure and 8 into each Frame Kit.
                Assert.Equal(new[] { "Enclosure 12", "Frame Kit 8" }, used.Select(r => r.AssemblyFullName + " " + r.QuantityUsedInAssembly));
            }
        }

        /// <summary>
        /// Opens the report form, gets the list for all dates (or for the custom range given) and
        /// prints it all: the report's data
        /// </summary>
        private static dtaItemReport PrintAll(InventoryReport report, string from = null, string to = null)
        {
            dtaItemReport printed = null;
            report.Show();
            Application.DoEvents();
            // Custom lets the two dates below be set. All asks for no date range.
            Find<ComboBoxEdit>(report, "comboDate").EditValue = from == null ? "All" : "Custom";
            if (from != null)
            {
                Find<DateEdit>(report, "dateBegin").DateTime = DateTime.Parse(from);
                Find<DateEdit>(report, "dateEnd").DateTime = DateTime.Parse(to);
            }
            // The item list is refreshed, with the date choice above applied, before Print All is
            // pressed.
            Click(report, "btnRefreshItemList");
            // Each dialog that Print All opens is expected to carry a repSource data set. The last
            // one read is returned.
            ClosingDialogs(() => Click(report, "btnPrintALl"), dialog => printed = Field<dtaItemReport>(dialog, "repSource"));
            // Closed here, so each call works on a new report form.
            report.Close();
            return printed;
        }

        [Fact]
        public void ItemListCarriesValuationStockStatusSalesAndPurchases()
        {
            MELMELIAParmCommon parm = OpenSampleCompany();
            using (parm.CurrentSession)
            {
                dtaItemReport printed = PrintAll(new InventoryReportItemList(parm));

                dtaItemReport.ItemDataRow bolt = printed.ItemData.Single(r => r.FullName == "Hex Bolt M8");
                // Over all dates: 1000 on hand at an average cost of 0.12, none sold, and 500
                // purchased.
                Assert.Equal(new[] { 1000, 0.12, 0, 500 }, new[] { bolt.QuantityOnHand, bolt.AverageCost, bolt.QuantitySold, bolt.QuantityPurchased });
                dtaItemReport.ItemDataRow foot = printed.ItemData.Single(r => r.FullName == "Rubber Foot");
                // 8 Rubber Feet are on sales orders and 10 sold over all dates, against 0 sold in
                // the range below.
                Assert.Equal(new[] { 200, 8, 10.0 }, new[] { foot.QuantityOnHand, foot.QuantityOnSalesOrder, foot.QuantitySold });
                // 200 Steel Brackets are on purchase orders, the same on-order figure the net-buy
                // theory counts on.
                Assert.Equal(200.0, printed.ItemData.Single(r => r.FullName == "Steel Bracket").QuantityOnOrder);

                // 1-12 March: invoice 1001's 3 Frame Kits, not the 18 March receipt's Rubber Feet
                printed = PrintAll(new InventoryReportItemList(parm), "2024-03-01", "2024-03-12");
                Assert.Equal(new[] { 3, 0.0 }, new[] { "Frame Kit", "Rubber Foot" }.Select(n => printed.ItemData.Single(r => r.FullName == n).QuantitySold));
            }
        }

        [Fact]
        public void SalesByItemDetailCarriesTheSalesRowsOfEachItem()
        {
            MELMELIAParmCommon parm = OpenSampleCompany();
            using (parm.CurrentSession)
            {
                dtaItemReport printed = PrintAll(new InventoryReportSalesByItemDetail(parm));

                // Only the items sold are printed, each with its sales in date order and a running balance.
                Assert.Equal(6, printed.ItemData.Count);
                // Frame Kit: an invoice of 3 at 29 is 87, then a credit memo of -1 at 29 is -29,
                // so the running balance goes 87 then 58.
                Assert.Equal(new[] { "Invoice 1001 Brightline Retail 3 29 87 87", "Credit Memo 5001 Brightline Retail -1 29 -29 58" },
                    printed.SalesByItemData.Where(r => r.FullName == "Frame Kit")
                        .Select(r => string.Join(" ", r.Type, r.Reference, r.Name, r.Quantity, r.SalesPrice, r.Amount, r.Balance)));

                // 1-12 March: invoice 1001, not the 15 March credit memo
                printed = PrintAll(new InventoryReportSalesByItemDetail(parm), "2024-03-01", "2024-03-12");
                Assert.Equal(new[] { "Invoice 1001" }, printed.SalesByItemData.Where(r => r.FullName == "Frame Kit").Select(r => r.Type + " " + r.Reference));
            }
        }

        /// <summary>Presses Requirements for the quantities given: the aggregate rows of the display</summary>
        private static List<RequirementAggregate.RequiredDataRow> Aggregate(MELMELIAParmCommon parm, bool useSubAssemblies, params object[] required)
        {
            // The using blocks dispose the display and the build form after the rows are read, so
            // each call starts from new forms.
            using (MELMELIAMultIssue2 form = BuildForm(parm, required))
            {
                // Set before Requirements is pressed, so the explosion follows it.
                Find<CheckEdit>(form, "chkUseSubs").Checked = useSubAssemblies;
                Click(form, "btnRequirements");
                using (Form display = Application.OpenForms.OfType<MELMELIAMultReqDisplay>().Single())
                {
                    Application.DoEvents();
                    return Rows<RequirementAggregate.RequiredDataRow>((GridView)Find<GridControl>(display, "dgAggregate").MainView);
                }
            }
        }

        [Fact]
        public void SubAssemblyBalancesBuildOnlyWhatStockDoesNotCover()
        {
            MELMELIAParmCommon parm = OpenSampleCompany();
            using (parm.CurrentSession)
            {
                // 15 Enclosures need 15 Frame Kits; 10 are on hand, so 5 are built, of 4 brackets each.
                var aggregate = Aggregate(parm, true, "Enclosure", 15);
                RequirementAggregate.RequiredDataRow kit = aggregate.Single(r => r.ItemID == "Frame Kit");
                Assert.Equal(new object[] { "Item", 15.0, 5.0 }, new object[] { kit.Type, kit.Quantity, kit.Build });
                // The 5 Frame Kits built need 4 brackets each, not 15 x 4.
                Assert.Equal(20.0, aggregate.Single(r => r.ItemID == "Steel Bracket").Quantity);
            }
        }

        [Theory]
        [InlineData(false, false, 18, 14)]
        [InlineData(true, false, 0, 10)]
        [InlineData(false, true, 0, 0)]
        public void NetBuyFollowsTheRuleChosenInThePreferences(bool asMinimumOrder, bool includePurchaseOrders, double brackets, double panels)
        {
            MELMELIAParmCommon parm = OpenSampleCompany();
            using (parm.CurrentSession)
            {
                // Set on the parameters before the build form is made, so its requirements follow
                // this rule.
                parm.NetBuyAsMinOrderQty.Enabled = asMinimumOrder;
                parm.NetBuyIncludePO.Enabled = includePurchaseOrders;
                // 22 Enclosures: 88 brackets (120 on hand, 200 on order, reorder point 50) and
                // 44 panels (40 on hand, 20 on order, reorder point 10).
                var aggregate = Aggregate(parm, false, "Enclosure", 22);
                // The expected values fit need plus reorder point less on hand, floored at zero:
                // brackets 88 + 50 - 120 = 18, panels 44 + 10 - 40 = 14. Counting on-order stock
                // takes both below zero, so both are 0. As a minimum order, the 4 panels short
                // become the reorder point of 10, and the brackets, not short, stay 0.
                Assert.Equal(brackets, aggregate.Single(r => r.ItemID == "Steel Bracket").NetBuy);
                Assert.Equal(panels, aggregate.Single(r => r.ItemID == "Aluminum Panel").NetBuy);
            }
        }
    }
}
