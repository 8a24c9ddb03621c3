/*
 * Tests three parts of the forms layer against a running program: the error dialog's message box
 * and error tree, the result display's grid of posted rows, and the saving of parmlet values,
 * switches and window sizes. Each test starts the program at the ERROR log level first. Forms are
 * shown, and Application.DoEvents lets them finish loading before their controls are read. The
 * parmlet test writes through one DALROTIXParmUser and reads through a second one of the same
 * name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

namespace DALROTIX.Tests
{
    /// <summary>
    /// Putting these tests in the Program collection keeps xUnit from running them in parallel with
    /// the other classes that start the same program.
    /// </summary>
    [Collection("Program")]
    public class FormsLayerTests
    {
        [Fact]
        public void ErrorDialogShowsTheMessageAndTheInnerException()
        {
            TestFolder.StartProgram(ENLogLevel.ERROR);
            Exception error = new InvalidOperationException("Disk full", new ArgumentException("Drive Z is missing"));
            using (DALROTIXError dialog = new DALROTIXError("Save failed", error))
            {
                dialog.Show();
                Application.DoEvents();

                // The message box must hold exactly the caption, a blank line, then the outer
                // exception's message, so the inner exception's text is not in it.
                Assert.Equal("Save failed" + Environment.NewLine + Environment.NewLine + "Disk full", dialog.Controls.Find("txtMessage", true)[0].Text);
                TreeList tree = (TreeList)dialog.Controls.Find("treeListError", true)[0];
                List<string> rows = new List<string>();
                // Each row is flattened to "first column: second column" so that both of the
                // tree's columns can be compared as one string.
                Walk(tree.Nodes, node => rows.Add(node.GetValue(tree.Columns[0]) + ": " + node.GetValue(tree.Columns[1])));
                // The root row repeats the message box text under the label Error. The inner
                // exception only has to appear somewhere, so its depth in the tree is left open.
                Assert.Equal("Error: Save failed" + Environment.NewLine + Environment.NewLine + "Disk full", rows[0]);
                Assert.Contains("Inner Error: Drive Z is missing", rows);
            }
        }

        [Fact]
        public void ResultDisplayShowsThePostedRows()
        {
            TestFolder.StartProgram(ENLogLevel.ERROR);
            DALROTIXParmUser parm = new DALROTIXParmUser("FormsLayerResults", null);
            DALROTIXResult result = new DALROTIXResult("Import results", "Import", parm);
            // The first post carries one extra value, which the display must show in an Option001
            // column. The second post carries none.
            result.Post(ENLogRequest.INFO, "INV-1001", enResultStatus.Successful, "Invoice added", "Acme");
            result.Post(ENLogRequest.INFO, "INV-1002", enResultStatus.Failed, "Customer not found");

            using (DALROTIXResultDisplay display = new DALROTIXResultDisplay("Import results", "Import", parm, result.ResultData))
            {
                display.Show();
                Application.DoEvents();

                GridView view = (GridView)((GridControl)display.Controls.Find("dgResult", true)[0]).MainView;
                Assert.Equal(2, view.RowCount);
                Assert.Equal(new object[] { "INV-1001", "Successful", "Invoice added", "Acme" },
                    new[] { "Reference", "Status", "Comment", "Option001" }.Select(f => view.GetRowCellValue(0, f)));
                Assert.Equal(new object[] { "INV-1002", "Failed", "Customer not found" },
                    new[] { "Reference", "Status", "Comment" }.Select(f => view.GetRowCellValue(1, f)));
                Assert.Equal(enResultStatus.Failed, result.HighestStatus);
            }
        }

        [Fact]
        public void ParmletSettingsAndWindowSizeAreReadBackByANewParmUser()
        {
            TestFolder.StartProgram(ENLogLevel.ERROR);
            DALROTIXParmUser parm = new DALROTIXParmUser("FormsLayerParmlets", null);
            XmlNode application = parm.SetCompany("MELMELIA", "Sample Company");
            ParmletValue template = new ParmletValue("InvoiceTemplate", parm, application);
            template.Value = "Packing Slip";
            template.Save();
            Parmlet aggregate = new Parmlet("CheckAggregate", parm, application);
            aggregate.Enabled = true;
            aggregate.Save();
            using (XtraForm form = new XtraForm())
            {
                form.Size = new Size(640, 480);
                new ParmletWindow("Orders", parm, form).Save();
            }

            DALROTIXParmUser again = new DALROTIXParmUser("FormsLayerParmlets", null);
            XmlNode applicationAgain = again.SetCompany("MELMELIA", "Sample Company");
            Assert.Equal("Packing Slip", new ParmletValue("InvoiceTemplate", again, applicationAgain).ParmValue);
            Assert.True(new Parmlet("CheckAggregate", again, applicationAgain).Enabled);
            // CheckSort was never saved, so the expected false shows that a switch nobody saved
            // reads back as off.
            Assert.False(new Parmlet("CheckSort", again, applicationAgain).Enabled);
            using (XtraForm form = new XtraForm())
            {
                // Constructing the ParmletWindow with a form must apply the saved size to it. No
                // separate load call follows.
                new ParmletWindow("Orders", again, form);
                Assert.Equal(new Size(640, 480), form.Size);
            }
        }

        /// <summary>
        /// Visits nodes depth first, each node before its children, so the first visit is the first
        /// root node.
        /// </summary>
        private static void Walk(TreeNodeCollection nodes, Action<TreeListNode> visit)
        {
            foreach (TreeListNode node in nodes)
            {
                visit(node);
                Walk(node.Nodes, visit);
            }
        }
    }
}
