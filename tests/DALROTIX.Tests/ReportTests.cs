/*
 * Drives DALROTIXReportEdit on a fresh copy of the sample company. The tests print a caller's data
 * in preview, save a template from the designer under a new name, load and delete it, and export
 * the templates that share a prefix. Modal handles the windows the editor opens modally: while a
 * button press runs, its timer passes the topmost one to the test's handler every 100 ms. Press
 * queues clicks onto a dialog's message loop. Templates are .repx files in the parameters'
 * BaseDirectory, so checking the files confirms what the editor lists.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DALROTIX.Quick;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UserDesigner;
using Xunit;

namespace DALROTIX.Tests
{
    /// <summary>
    /// Report-template maintenance and printing: the report editor opened the way MELMELIA's Forms
    /// menu opens it, on the company parameters of a copy of the sample company.
    /// </summary>
    [Collection("Program")]
    public class ReportTests
    {
        private static MELMELIAParmCommon OpenCompany()
        {
            // Same setup as the company in the MELMELIA tests up to the parameters, without the
            // bill-of-material setup or the item data.
            TestFolder.StartProgram(ENLogLevel.ERROR);
            DALROTIXInfo.ApplicationType = ENAppType.QuickBooks;
            Directory.CreateDirectory(DALROTIXInfo.LocalParmPath);
            File.WriteAllText(Path.Combine(DALROTIXInfo.LocalParmPath, "CCRQUser.xml"),
                "<Parameters><Common>" + TestFolder.New() + "</Common></Parameters>");
            CCRQParmUser user = new CCRQParmUser(null);
            user.CurrentSession = new Session(DALROTIXInfo.CurrentInfo.ApplicationName, null);
            user.CurrentSession.Open(TestFolder.CopySampleCompany());
            return new MELMELIAParmCommon(DALROTIXInfo.CurrentInfo.ApplicationName, user, null);
        }

        /// <summary>The Forms ▸ Bill of Material editor, shown; Load has listed the templates</summary>
        private static DALROTIXReportEdit BomEditor(MELMELIAParmCommon parm, enReportPrint action)
        {
            // The built-in layout, listed as Bill of Material alongside any saved templates.
            DALROTIXReportExpress builtIn = new DALROTIXReportExpress(MELMELIAParmCommon.PrefixBOM, MELMELIAParmCommon.RepNameBOM, parm, new rptMultiLevelBOM());
            // action chooses what Edit does. The tests below expect Quick to open the designer and
            // PrintPreview to open the preview.
            DALROTIXReportEdit edit = new DALROTIXReportEdit(MELMELIAParmCommon.PrefixBOM, action, new DALROTIXAssy(), parm, builtIn);
            edit.Show();
            return edit;
        }

        private static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        private static void Press(Control form, string text) =>
            form.BeginInvoke((Action)(() => Descendants(form).OfType<Button>().First(b => b.Text == text).PerformClick()));

        /// <summary>
        /// All descendants, depth first, each control before its children.
        /// </summary>
        private static Control[] Descendants(Control c) => c.Controls.Cast<Control>().SelectMany(d => new[] { d }.Concat(Descendants(d))).ToArray();

        /// <summary>
        /// Runs action; the topmost modal window is handed to handle on each tick until action
        /// returns, and closed unhandled after ten seconds, so that a window the test does not
        /// expect fails the test rather than hangs it.
        /// </summary>
        private static void Modal(Action action, Action<Form> handle)
        {
            int ticks = 0;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    // LastOrDefault takes the most recently opened visible modal form, the one on
                    // top.
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    // ticks counts only the ticks that find a modal window and is never reset.
                    // After 100 of them, ten seconds at 100 ms, each later tick closes the top
                    // window without handling it.
                    if (top != null && ++ticks > 100)
                        top.Close();
                    else if (top != null)
                        handle(top);
                };
                timer.Start();
                action();
            }
        }

        private static XRControl Title(XtraReport report) => report.Bands.SelectMany(b => b.Controls).Single(c => c.Name == "lblTitle");

        [Fact]
        public void PrintPreviewGetsTheCallersRows()
        {
            MELMELIAParmCommon parm = OpenCompany();
            using (parm.CurrentSession)
            {
                dtaItemReport data = new dtaItemReport();
                // 100 rows carrying only a name, which the preview must lay out on 3 pages.
                for (int i = 0; i < 100; i++)
                {
                    dtaItemReport.ItemDataRow row = data.ItemData.NewItemDataRow();
                    row.FullName = "Item " + i;
                    data.ItemData.AddItemDataRow(row);
                }
                rptItemList layout = new rptItemList();
                DALROTIXReportExpress report = new DALROTIXReportExpress(MELMELIAParmCommon.PrefixItemList, MELMELIAParmCommon.ReportNameItemList, parm, layout);
                int pages = 0;
                using (DALROTIXReportEdit edit = new DALROTIXReportEdit(MELMELIAParmCommon.PrefixItemList, enReportPrint.PrintPreview, data, parm, report))
                {
                    edit.Show();
                    Modal(() => Find<Button>(edit, "btnEdit").PerformClick(), preview =>
                    {
                        pages = ((PrintPreviewFormEx)preview).Pages.Count;
                        preview.Close();
                    });
                }
                // Assert.Same checks that the layout was bound to the caller's data set itself.
                Assert.Same(data, layout.DataSource);
                Assert.Equal(3, pages);
            }
        }

        [Fact]
        public void SavedTemplateIsListedAndLoadedNextTimeAndDeletingItLeavesTheBuiltInOne()
        {
            MELMELIAParmCommon parm = OpenCompany();
            // Where the editor must save a template named Mine: the prefix plus the name plus
            // .repx, in the parameters' base directory.
            string saved = Path.Combine(parm.BaseDirectory, MELMELIAParmCommon.PrefixBOM + "Mine.repx");
            using (parm.CurrentSession)
            {
                using (DALROTIXReportEdit edit = BomEditor(parm, enReportPrint.Quick))
                {
                    bool pressed = false;
                    // The handler meets three windows in turn: the designer, the name question its
                    // Save opens, and the designer again once the file exists, which it then
                    // closes.
                    Modal(() => Find<Button>(edit, "btnEdit").PerformClick(), dialog =>
                    {
                        if (dialog is AskQuestion ask)
                        {
                            ask.Answer = "Mine";
                            Press(ask, "OK");
                        }
                        else if (File.Exists(saved))
                            dialog.Close();
                        else if (!pressed)
                        {
                            Title(((XRDesignFormEx)dialog).DesignPanel.Report).Text = "My BOM";
                            Press(dialog, "Save");
                            pressed = true;
                        }
                    });
                    // The new template is listed after the built-in one without reopening the
                    // editor.
                    Assert.Equal(new[] { "Bill of Material", "Mine" }, Find<ListBoxControl>(edit, "lbReport").Items.Cast<string>());
                }

                using (DALROTIXReportEdit edit = BomEditor(parm, enReportPrint.Quick))
                {
                    ListBoxControl list = Find<ListBoxControl>(edit, "lbReport");
                    string title = null;
                    // Selecting Mine before Edit opens the saved layout, whose title was changed
                    // to My BOM.
                    list.SelectedItem = "Mine";
                    Modal(() => Find<Button>(edit, "btnEdit").PerformClick(), designer =>
                    {
                        title = Title(((XRDesignFormEx)designer).DesignPanel.Report).Text;
                        designer.Close();
                    });
                    Assert.Equal("My BOM", title);

                    // The built-in template is refused, the saved one goes.
                    list.SelectedItem = "Bill of Material";
                    // Deleting the built-in template must show a message, which is closed. The
                    // list stays as it was.
                    Modal(() => Find<Button>(edit, "btnDelete").PerformClick(), message => message.Close());
                    list.SelectedItem = "Mine";
                    // No modal window is handled here, so deleting a saved template must go
                    // through without a question.
                    Find<Button>(edit, "btnDelete").PerformClick();
                    Assert.False(File.Exists(saved));
                    Assert.Equal(new[] { "Bill of Material" }, list.Items.Cast<string>());
                    list.SelectedIndex = 0;
                    Modal(() => Find<Button>(edit, "btnEdit").PerformClick(), designer =>
                    {
                        title = Title(((XRDesignFormEx)designer).DesignPanel.Report).Text;
                        designer.Close();
                    });
                    // The built-in layout keeps its own title, untouched by the saved copy.
                    Assert.Equal("Bill of Materials", title);
                }
            }
        }

        [Fact]
        public void ExportCopiesThePrefixsTemplatesToTheChosenFolder()
        {
            MELMELIAParmCommon parm = OpenCompany();
            using (parm.CurrentSession)
            {
                // Two templates with the editor's BOM prefix and one with another prefix, all
                // saved from the same layout.
                foreach (string name in new[] { "BOMOne", "BOMTwo", "REQOther" })
                    new rptMultiLevelBOM().SaveLayout(Path.Combine(parm.BaseDirectory, name + ".repx"));
                using (DALROTIXReportEdit edit = BomEditor(parm, enReportPrint.Quick))
                {
                    Modal(() => Find<Button>(edit, "btnExport").PerformClick(), dialog =>
                    {
                        // The folder browser is accepted on the folder it starts with. Any other
                        // window is closed.
                        if (dialog.Text == "Browse For Folder")
                            Press(dialog, "OK");
                        else
                            dialog.Close();
                    });
                }
                // The folder the browser starts with is expected to be LocalDocumentPath, which is
                // where the exported files are looked for.
                string[] exported = Directory.GetFiles(DALROTIXInfo.LocalDocumentPath).Select(Path.GetFileName).ToArray();
                Assert.Contains("BOMOne.repx", exported);
                Assert.Contains("BOMTwo.repx", exported);
                Assert.DoesNotContain("REQOther.repx", exported);
            }
        }
    }
}
