/*
 * Lists the company's assemblies in a grid and passes a chosen set either to a build window or to
 * a multi-level BOM report. RefreshAssyList fills the grid's binding source on load and from the
 * refresh menu item. Process and Print both gather item rows from the grid view, either every row
 * the view shows or only the selected rows. companyParm, set in the constructor, supplies the
 * session and settings to each of these steps, so it must be assigned before the first refresh.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;

namespace DALROTIX
{
    /// <summary>
    /// DALROTIX QBOM assembly select
    /// </summary>
    public partial class MELMELIAAssySelect : BaseIIForm
    {
        /// <summary>
        /// Company settings and session; read by refresh, process and print, and Process writes the
        /// skip switch into it.
        /// </summary>
        private Quick.MELMELIAParmCommon companyParm;

        /// <summary>
        /// DALROTIX QBOM assembly select
        /// </summary>
        public MELMELIAAssySelect(Quick.MELMELIAParmCommon inParm)
        {
            InitializeComponent();
            companyParm = inParm;
 
            // The ParmletGridAdv is tied to dgAssembly and companyParm, so it must follow both
            // InitializeComponent and the assignment above.
            ParmletGridAdv cParm = new ParmletGridAdv("MELMELIAAssySelect", companyParm.ApplicationParm, this.dgAssembly, this);
            SetParmlet(new ParmletWindow[] { cParm });
            base.InfoMessage = new string[] { "Select the assemblies to work with - you can use filters,", " or select a range of assemblies" };
        }

        private void MELMELIAAssySelect_Load(object sender, EventArgs e)
        {
            RefreshAssyList();
        }

        private void mnuRefreshList_ItemClick(object sender, ItemClickEventArgs e)
        {
            RefreshAssyList();
        }

        private void RefreshAssyList()
        {
            // Custom field definitions are set for the company before the list is fetched, and the
            // fetched list then replaces the binding source's data source set in the designer.
            Quick.Assembly conAssy = new Quick.Assembly(companyParm.CurrentSession);
            Quick.Item.SetCustomFieldDefinitions(companyParm);
            bsAssembly.DataSource = conAssy.DataList(new Quick.Filter(new DALROTIXGuidCustom()));
        }
 
        private void btnProcessAll_Click(object sender, EventArgs e)
        {
            Process(true);
        }

        private void btnProcessSelected_Click(object sender, EventArgs e)
        {
            Process(false);
        }

        private void Process(bool all)
        {
            List<Quick.DALROTIXQuickItem.ItemDataRow> lAssemblies = new List<Quick.DALROTIXQuickItem.ItemDataRow>();
            GridView gv = (GridView) dgAssembly.MainView;

            if (all)
            {
                // RowCount counts the rows the view currently shows, so the user's filters and
                // sorting decide which assemblies count as all; a row whose cast throws is logged
                // and skipped.
                for (int i = 0; i < gv.RowCount; i++)
                {
                    try
                    {
                        Quick.DALROTIXQuickItem.ItemDataRow itaRow = (Quick.DALROTIXQuickItem.ItemDataRow)gv.GetDataRow(i);
                        lAssemblies.Add(itaRow);
                    }
                    catch (Exception exc)
                    {
                        DALROTIXInfo.CurrentLogger.logError(exc.Message);
                    }
                }
            }
            else
            {
                // The progress bar is sized to the number of selected rows.
                base.ProgBarStart(gv.GetSelectedRows().Length);

                foreach (int iRow in gv.GetSelectedRows())
                {
                    Quick.DALROTIXQuickItem.ItemDataRow itaRow = (Quick.DALROTIXQuickItem.ItemDataRow)gv.GetDataRow(iRow);
                    try
                    {
                        lAssemblies.Add(itaRow);
                    }
                    catch (Exception exc)
                    {
                        DALROTIXInfo.CurrentLogger.logError(exc.Message);
                    }
                }
            }

            // The build window lists the company's assemblies; the selected ones come in as its
            // requirement list, one of each, and the skip switch as the company setting it reads
            // when it is made.
            RequiredList selected = new RequiredList();
            foreach (Quick.DALROTIXQuickItem.ItemDataRow row in lAssemblies)
            {
                selected.AddRequirement(row.FullName, 1);
            }
            companyParm.SkipCanBuild.Enabled = chkSkipCanBuild.Checked;
            MELMELIAMultIssue2 proc = new MELMELIAMultIssue2(companyParm, DALROTIXDatasetItem.MasterDataSet, selected);
            // Show is not modal, so this form stays usable while the build window is open.
            proc.Show();        
        }

        private void btnPrintAll_Click(object sender, EventArgs e)
        {
            Print(true);
        }

        private void btnPrintSelected_Click(object sender, EventArgs e)
        {
            Print(false);
        }

        private void Print(bool all)
        {
            DALROTIXAssy treeTestDocument = null;
            // Passed by reference to every AssyWalk call, so its value carries over from one
            // assembly to the next.
            bool startup = true;

            Quick.Assembly tAssy = new Quick.Assembly(companyParm.CurrentSession);
            List<Quick.DALROTIXQuickItem.ItemDataRow> lAssemblies = new List<Quick.DALROTIXQuickItem.ItemDataRow>();
            GridView gv = (GridView) dgAssembly.MainView;

            try
            {
                // The status message is closed in the finally block, so it goes away even when
                // building or showing the report fails.
                StatusWait("Building BOM report...");

                if (all)
                {
                    for (int i = 0; i < gv.RowCount; i++)
                    {
                        try
                        {
                            Quick.DALROTIXQuickItem.ItemDataRow itaRow = (Quick.DALROTIXQuickItem.ItemDataRow)gv.GetDataRow(i);
                            lAssemblies.Add(itaRow);
                        }
                        catch (Exception exc)
                        {
                            DALROTIXInfo.CurrentLogger.logError(exc.Message);
                        }
                    }
                }
                else
                {
                    ProgBarStart(gv.GetSelectedRows().Length);

                    foreach (int iRow in gv.GetSelectedRows())
                    {
                        Quick.DALROTIXQuickItem.ItemDataRow itaRow = (Quick.DALROTIXQuickItem.ItemDataRow)gv.GetDataRow(iRow);
                        try
                        {
                            lAssemblies.Add(itaRow);
                        }
                        catch (Exception exc)
                        {
                            DALROTIXInfo.CurrentLogger.logError(exc.Message);
                        }
                    }
                }

                // Goes false after the first entry of the list whether or not Find matched it; if
                // the first assembly is not found, the next one found is walked with firstOne
                // false.
                bool firstOne = true;
                foreach (Quick.DALROTIXQuickItem.ItemDataRow itaRow in lAssemblies)
                {
                    try
                    {
                        if (tAssy.Find(itaRow.FullName))
                        {
                            // The document returned by one walk is passed into the next, so every
                            // found assembly is added to a single document; level starts at 1, and
                            // the Full Level box chooses a full explosion.
                            treeTestDocument = tAssy.AssyWalk(firstOne, 1, chkFull.Checked, treeTestDocument, ref startup);
                        }

                        firstOne = false;
                    }
                    catch (Exception exc)
                    {
                        // An error on one assembly is shown, and the loop goes on with the next.
                        using (DALROTIXError cErr = new DALROTIXError(exc))
                            cErr.ShowDialog();
                    }
                }

                rptMultiLevelBOM rep = new rptMultiLevelBOM();

                // Wraps the BOM report under the BOM prefix and report name for the report editor
                // below.
                DALROTIXReportExpress expRep = new DALROTIXReportExpress(Quick.MELMELIAParmCommon.PrefixBOM, Quick.MELMELIAParmCommon.RepNameBOM, companyParm, rep);

                // If no assembly was found, treeTestDocument is still null when it is passed here.
                using (DALROTIXReportExpressEdit expEd = new DALROTIXReportExpressEdit(Quick.MELMELIAParmCommon.PrefixBOM, enReportPrint.Package, treeTestDocument, companyParm, new DALROTIXReportExpress[] { expRep }))
                    expEd.ShowDialog();
            }
            catch (Exception exc)
            {
                // Catches failures outside the per-assembly loop, such as building the report or
                // showing the editor.
                using (DALROTIXError cErr = new DALROTIXError(exc))
                    cErr.ShowDialog();
            }
            finally
            {
                StatusClose();
            }


        }

    }
}
