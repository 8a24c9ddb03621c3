/*
 * Starts the three root programs as their Main would, passing -c with one shared copy of the
 * sample company, and drives them through their menus. Click finds an item by its path of captions
 * and clicks it, while a 50 ms timer records each modal window once. It answers that window
 * through a caller's handler or presses a default button. xUnit builds a new instance for each
 * test and disposes it afterwards; Dispose closes every form and resets the statics the roots
 * change, so each test starts from a clean root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DALROTIX.Quick;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using Xunit;

namespace DALROTIX.Tests
{
    /// <summary>
    /// The jobs every root has from CCRQAppBase and BaseIIForm: the root is made as its Main makes
    /// it, with -c naming a copy of the sample company, shown, and driven through its menus; modal
    /// windows are answered by a timer.
    /// </summary>
    [Collection("Program")]
    public class CommonJobsTests : IDisposable
    {
        /// <summary>
        /// Root titles are checked against this name, and one test copies the company with the name
        /// replaced.
        /// </summary>
        private const string SampleName = "Dalrotix Sample Manufacturing";
        // Session keeps the first -c it is given, so every root here opens this one copy
        private static string company;

        private static T Start<T>(Func<string[], T> create) where T : CCRQAppBase
        {
            // Sets up the same fresh logger, application type and user file with a new common
            // folder as the label tests do, before any root reads those paths.
            TestFolder.StartProgram(ENLogLevel.ERROR);
            DALROTIXInfo.ApplicationType = ENAppType.QuickBooks;
            Directory.CreateDirectory(DALROTIXInfo.LocalParmPath);
            File.WriteAllText(Path.Combine(DALROTIXInfo.LocalParmPath, "CCRQUser.xml"),
                "<Parameters><Common>" + TestFolder.New() + "</Common></Parameters>");
            // The copy is made on first use only, and later starts reuse it.
            company = company ?? TestFolder.CopySampleCompany();
            T form = create(new[] { "-c" + company });
            form.Show();
            // Lets the root handle the messages queued while it was shown, before the test drives
            // it.
            Application.DoEvents();
            return form;
        }

        public void Dispose()
        {
            // Disposes in reverse opening order, so windows opened later, such as children and
            // dialogs, go before the root that opened them.
            foreach (Form open in Application.OpenForms.Cast<Form>().Reverse().ToList())
                open.Dispose();
            // These statics outlive a form; XML Display and the MDI switch change them, and the
            // next root would otherwise inherit them.
            DALROTIXFormControl.SetMDIForm(null);
            DALROTIXFormControl.Enabled(true);
            Session.AppBaseForm = null;
            DALROTIXInfo.ShowXML = false;
        }

        private static T Field<T>(object target, string name)
        {
            // Walks up the base types because a private field declared in a base class is not
            // returned by GetField on the derived type.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null)
                    return (T)field.GetValue(target);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>The item at the end of a path of captions in a form's menu, tool and status bars</summary>
        private static ToolStripItem Item(Form form, params string[] path)
        {
            // Only tool strips placed directly on the form are searched, which covers its menu,
            // tool and status bars.
            IEnumerable<ToolStripItem> items = form.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>());
            ToolStripItem item = null;
            foreach (string caption in path)
            {
                // Captions are compared with "&" removed and trimmed, so "&File" matches "File". A
                // missing caption throws, and a step into an item without a drop-down leaves items
                // null, so the next step throws.
                item = items.First(i => i.Text.Replace("&", "").Trim() == caption);
                items = (item as ToolStripDropDownItem)?.DropDownItems.Cast<ToolStripItem>();
            }
            return item;
        }

        /// <summary>
        /// Depth first: each control comes before its own descendants, then its next sibling.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        /// <summary>
        /// Clicks a menu item; each modal window it opens goes to answer (when it returns false or
        /// there is none, OK, Yes, Open or Save is pressed). Gives the titles of the windows.
        /// </summary>
        private static List<string> Click(Form form, string[] path, Func<Form, bool> answer = null)
        {
            List<Form> seen = new List<Form>();
            List<string> shown = new List<string>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Only visible modal windows not yet seen are taken, so each window is
                    // recorded and answered once, even if it stays open for several ticks.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).Except(seen).ToList())
                    {
                        seen.Add(dialog);
                        shown.Add(dialog.Text);
                        // A handler returning true has dealt with the window, and no default
                        // button is pressed for it.
                        if (answer != null && answer(dialog))
                            continue;
                        // The first button found in depth-first order whose caption is OK, Yes,
                        // Open or Save is used; with none, the window is closed.
                        Button button = Descendants(dialog).OfType<Button>()
                            .FirstOrDefault(b => new[] { "OK", "Yes", "Open", "Save" }.Contains(b.Text.Replace("&", "")));
                        // Later, out of the tick: what the button does may open more windows
                        dialog.BeginInvoke(button == null ? (Action)dialog.Close : button.PerformClick);
                    }
                };
                timer.Start();
                // PerformClick returns only after every modal window it led to has closed;
                // DoEvents then runs posted calls before the timer is disposed.
                Item(form, path).PerformClick();
                Application.DoEvents();
            }
            return shown;
        }

        [Theory]
        [InlineData("MELMELIA", "Preferences,Assemblies,Order,Cost,Report")]
        [InlineData("TelveNo", "Preferences,Check,BOM")]
        [InlineData("AlvoLia", "Preferences,Orders,Items,Purchase Order")]
        public void EachProgramOpensTheCompanyAtStartInTrialModeWithTheLicensedMenusDisabled(string program, string licensed)
        {
            // The root is picked by name; the conditional needs one cast so that its three
            // branches share a type.
            CCRQAppBase form = program == "MELMELIA" ? Start(args => new MELMELIARoot(args))
                : program == "TelveNo" ? (CCRQAppBase)Start(args => new TelveNoRoot(args)) : Start(args => new AlvoLiaRoot(args));

            Assert.Equal(DALROTIXInfo.CurrentInfo.ApplicationName + ": " + SampleName, form.Text);
            Assert.Equal("Trial", DALROTIXInfo.CurrentInfo.SerialName);
            // Each licensed top-level menu is disabled in trial mode, while opening a company
            // stays available.
            Assert.All(licensed.Split(','), caption => Assert.False(Item(form, caption).Enabled, caption));
            Assert.True(Item(form, "File", "Open Company").Enabled);
        }

        [Fact]
        public void OpenCompanyFromTheFileMenuShowsEachRequestAndAnswerWhenXmlDisplayIsOnAndRetitlesTheRoot()
        {
            MELMELIARoot form = Start(args => new MELMELIARoot(args));
            string other = Path.Combine(TestFolder.New(), "Other.xml");
            // The second company is the shared copy with the company name replaced, so the new
            // title shows which file was opened.
            File.WriteAllText(other, File.ReadAllText(company).Replace(SampleName, "Other Company"));
            // XML Display turns the static ShowXML on; Dispose turns it off again.
            Click(form, new[] { "Help", "Tech Support", "XML Display" });
            Assert.True(DALROTIXInfo.ShowXML);

            List<string> xml = new List<string>();
            Click(form, new[] { "File", "Open Company" }, dialog =>
            {
                // In the open-company dialog, index 1 of rgCompany together with the file name
                // selects the other file; returning false then lets the default button open it.
                if (dialog is CCRQOpenCompany)
                {
                    ((RadioGroup)dialog.Controls.Find("rgCompany", true)[0]).SelectedIndex = 1;
                    dialog.Controls.Find("txtCompanyFile", true)[0].Text = other;
                }
                if (dialog is DALROTIXDisplayXML)
                    xml.Add(dialog.Controls.Find("memoXML", true)[0].Text);
                return false;
            });

            Assert.Equal(DALROTIXInfo.CurrentInfo.ApplicationName + ": Other Company", form.Text);
            Assert.Contains("<HostQueryRq", xml[0]);
            Assert.Contains("<HostRet>", xml[1]);
            Assert.Contains(xml, x => x.Contains("<CompanyName>Other Company</CompanyName>"));
        }

        [Fact]
        public void BackupCopiesTheLayoutsAndSettingsToTheChosenFolderAndRestoreBringsThemBackAndCloses()
        {
            using (Form guard = new Form())
            {
                // Restore ends with Application.Exit; this form, first of the open ones, cancels it
                guard.FormClosing += (s, e) => e.Cancel = e.CloseReason == CloseReason.ApplicationExitCall;
                guard.Show();
                MELMELIARoot form = Start(args => new MELMELIARoot(args));
                // The root's own user parameters, so backup and restore use the same common folder
                // as the test.
                CCRQParmUser user = Field<CCRQParmUser>(form, "parmApplication");
                // The company parameters as setupCompany makes them once licensed
                MELMELIAParmCommon parm = new MELMELIAParmCommon(DALROTIXInfo.CurrentInfo.ApplicationName, user, null);
                parm.OrderType.Value = "Sales Order";
                parm.Save();
                string layout = Path.Combine(user.CommonLocation, "MELBOM.repx");
                // A layout file in the common folder, so the backup is seen to copy it.
                File.WriteAllText(layout, "<Report>BOM</Report>");

                // A successful backup ends with an Information window.
                Assert.Contains("Information", Click(form, new[] { "File", "Back Up Preferences/Reports" }));
                string backup = DALROTIXInfo.LocalDocumentPath;
                Assert.Equal("<Report>BOM</Report>", File.ReadAllText(Path.Combine(backup, "MELBOM.repx")));
                Assert.Contains("Sales Order", File.ReadAllText(Path.Combine(backup, "CCRQ.xml")));
                Assert.True(File.Exists(Path.Combine(backup, "CCRQUser.xml")));

                // Both the layout and the order type are changed after the backup, so restore is
                // seen to bring back the backed-up values.
                File.WriteAllText(layout, "<Report>changed</Report>");
                parm.OrderType.Value = "Estimate";
                parm.Save();
                Click(form, new[] { "File", "Restore Backup" });
                Assert.Equal("<Report>BOM</Report>", File.ReadAllText(layout));
                Assert.Equal("Sales Order", new MELMELIAParmCommon(DALROTIXInfo.CurrentInfo.ApplicationName, user, null).OrderType.ParmValue);
                // Restore closes the root; the guard form keeps the test process running.
                Assert.True(form.IsDisposed);
                // Only the copied layout is removed from the document folder; the other backed-up
                // files stay there.
                File.Delete(Path.Combine(backup, "MELBOM.repx"));
            }
        }

        [Fact]
        public void StatusShowsTheRegistrationPathsAndTheSessionsCompanyAndQuickBooksVersion()
        {
            MELMELIARoot form = Start(args => new MELMELIARoot(args));
            // The root's private session supplies the company and version values the status grid
            // should show.
            Session session = Field<Session>(form, "productSession");
            Dictionary<string, object> rows = null;
            Click(form, new[] { "Help", "Status" }, dialog =>
            {
                // Flattens rows at every depth, parent first; rows without a name are dropped, and
                // a repeated name would make ToDictionary throw.
                IEnumerable<BaseRow> All(IEnumerable<BaseRow> list) => list.SelectMany(r => new[] { r }.Concat(All(r.ChildRows)));
                VGridControl grid = (VGridControl)dialog.Controls.Find("vgStatus", true)[0];
                rows = All(grid.Rows).Where(r => r.Name != "").ToDictionary(r => r.Name, r => r.Properties.Value);
                return false;
            });

            Assert.Equal("Trial", rows["rowRegistration"]);
            Assert.Equal(Field<CCRQParmUser>(form, "parmApplication").CommonLocation, rows["rowCommonPath"]);
            Assert.Equal(SampleName, rows["rowCompanyName"]);
            Assert.Equal(session.ProductName, rows["rowProductName"]);
            Assert.Equal(session.MajorVersion.ToString(), rows["rowMajorVersion"]);
            Assert.Equal(session.SupportedVersionNo.ToString(), rows["rowSupportedVersion"]);
            // The grid values are compared as objects, so this one must be the same boolean that
            // the session preferences give.
            Assert.Equal(session.Preferences.IsUsingInventory, rows["rowIsUsingInventory"]);
        }

        [Fact]
        public void LoggingLevelChosenInTechSupportIsTheOneTheLoggerKeepsNowAndAtTheNextStart()
        {
            MELMELIARoot form = Start(args => new MELMELIARoot(args));
            ToolStripComboBox logging = ((ToolStripDropDownItem)Item(form, "Help", "Tech Support")).DropDownItems.OfType<ToolStripComboBox>().Single();
            foreach (string level in new[] { "CRITICAL", "VERBOSE", "NONE", "ERROR" })
            {
                // Choosing a level in the combo changes the running logger at once.
                logging.SelectedItem = level;
                Assert.Equal(level, DALROTIXInfo.CurrentLogger.LogLevel.ToString());
                DALROTIXInfo.CurrentLogger.LogLevel = ENLogLevel.VERBOSE;
                // With the logger forced to VERBOSE, building user parameters again sets the saved
                // level back, which shows the choice was stored. ERROR comes last, so the test
                // ends on the level Start uses.
                new CCRQParmUser(null);
                Assert.Equal(level, DALROTIXInfo.CurrentLogger.LogLevel.ToString());
            }
        }

        [Fact]
        public void AppearanceKeepsTheSkinChosen()
        {
            MELMELIARoot form = Start(args => new MELMELIARoot(args));
            // Picking a skin in the list and pressing OK saves the skin appearance and that skin
            // name; fresh user parameters read both back.
            Click(form, new[] { "Help", "Appearance" }, dialog =>
            {
                ((ListBoxControl)dialog.Controls.Find("lbSkins", true)[0]).SelectedItem = "Glass Oceans";
                return false;
            });

            CCRQParmUser user = new CCRQParmUser(null);
            Assert.Equal(enAppearance.Skin, user.Appearance);
            Assert.Equal("Glass Oceans", user.Skin);

            // Opened again and closed with OK, nothing clicked: the skin listed first stays chosen
            Click(form, new[] { "Help", "Appearance" });
            Assert.Equal(enAppearance.Skin, new CCRQParmUser(null).Appearance);
            Assert.Equal("Glass Oceans", new CCRQParmUser(null).Skin);

            // Back to Standard: the skin used before is still listed and can be chosen again
            foreach (string choice in new[] { "Standard", "Glass Oceans" })
                Click(form, new[] { "Help", "Appearance" }, dialog =>
                {
                    ((ListBoxControl)dialog.Controls.Find("lbSkins", true)[0]).SelectedItem = choice;
                    return false;
                });
            Assert.Equal(enAppearance.Skin, new CCRQParmUser(null).Appearance);
        }

        [Fact]
        public void WindowSizeSavedAfterLayoutResetIsTheSizeOfTheNextStart()
        {
            MELMELIARoot form = Start(args => new MELMELIARoot(args));
            // Saving, resetting and then saving the 640 by 480 size makes sure it is the latest
            // saved size that wins.
            Click(form, new[] { "Layout", "Save Layout" });
            Click(form, new[] { "Layout", "Reset" });
            form.Size = new System.Drawing.Size(640, 480);
            Click(form, new[] { "Layout", "Save Layout" });
            // Closes every form and resets the statics, as between tests; xUnit calls Dispose once
            // more after the test ends.
            Dispose();

            // A new root with the same -c opens at the saved size.
            using (MELMELIARoot again = new MELMELIARoot(new[] { "-c" + company }))
            {
                again.Show();
                Assert.Equal(new System.Drawing.Size(640, 480), again.Size);
            }
        }

        [Fact]
        public void MdiOffClosesTheOpenWindowsAndOpensNewOnesOnTheirOwnUntilItIsOnAgain()
        {
            MELMELIARoot form = Start(args => new MELMELIARoot(args));
            // A plain BaseIIForm joins the root as its MDI child with no parent set by the test.
            BaseIIForm child = new BaseIIForm { Text = "Child" };
            child.Show();
            Assert.Same(form, child.MdiParent);
            Click(form, new[] { "Window", "Tile" });
            // Tile with a single child makes it fill its parent's client area.
            Assert.Equal(child.Parent.ClientSize, child.Size);

            // Turning MDI off closes the open children, turns the root into an ordinary form,
            // disables window arranging and saves SuppressMDI.
            Click(form, new[] { "Window", "MDI Enabled" });
            Assert.True(child.IsDisposed);
            Assert.False(form.IsMdiContainer);
            Assert.False(Item(form, "Window", "Cascade").Enabled);
            Assert.True(new CCRQParmUser(null).SuppressMDI);
            using (BaseIIForm alone = new BaseIIForm())
                Assert.Null(alone.MdiParent);

            // Turning it on again makes the root a container once more, and new forms attach to
            // it.
            Click(form, new[] { "Window", "MDI Enabled" });
            Assert.True(form.IsMdiContainer);
            Assert.Same(form, new BaseIIForm().MdiParent);
        }

        [Fact]
        public void GridLayoutSavedAndActivitiesOfAnImportFormAndTechSupportClearsTheSavedLayouts()
        {
            TelveNoRoot form = Start(args => new TelveNoRoot(args));
            // The company parameters as setupCompany makes them once licensed
            TelveNoParm parm = new TelveNoParm(DALROTIXInfo.CurrentInfo.ApplicationName, Field<CCRQParmUser>(form, "parmApplication"), null);
            Import import = new Import(parm, parm.CheckFileLocation, "Check", new ImportPaymentReceipt(parm));
            string file = Path.Combine(TestFolder.New(), "checks.csv");
            // A header and a single receipt row are enough to fill the import grid before it is
            // saved, exported and printed.
            File.WriteAllLines(file, new[] { "Invoice,Customer,Amount", "1001,Brightline Retail,100.00" });
            import.Show();
            import.Controls.Find("txtFilePath", true)[0].Text = file;
            ((SimpleButton)import.Controls.Find("btnImport", true)[0]).PerformClick();

            Click(import, new[] { "Layout", "Save Layout" });
            // Save Layout writes the grid layout of the import form to an XML file in the local
            // parameter folder.
            string layout = Path.Combine(DALROTIXInfo.LocalParmPath, "DALROTIXFormCheckImport.XML");
            Assert.True(File.Exists(layout));
            // The folder is created first because the export writes its file there.
            Directory.CreateDirectory(DALROTIXInfo.LocalDocumentPath);
            Click(import, new[] { "Activities", "Export to Excel" });
            string export = Path.Combine(DALROTIXInfo.LocalDocumentPath, "CheckImport.xls");
            Assert.Contains("Brightline Retail", File.ReadAllText(export));
            File.Delete(export);
            int open = Application.OpenForms.Count;
            Click(import, new[] { "Activities", "Print Grid" });
            // Print Grid opens one more window, a preview shown without blocking, so the count of
            // open forms grows by one.
            Assert.Equal(open + 1, Application.OpenForms.Count);

            // Clearing the saved layouts ends with an Information window and deletes the layout
            // file saved above.
            Assert.Contains("Information", Click(form, new[] { "Help", "Tech Support", "Clear All Saved Grid Layouts" }));
            Assert.False(File.Exists(layout));
        }
    }
}
