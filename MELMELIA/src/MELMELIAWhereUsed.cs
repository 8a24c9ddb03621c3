/*
 * Builds the full where-used data once when the form loads, fills the list box with each component
 * name once, and then filters that cached data for the components picked. Load fills
 * dsAllWhereUsed, Show filters it with WhereUsed into dsWhereUsed and binds that to the grid, and
 * Print hands dsWhereUsed to a print preview. Print works only on what Show last produced.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DALROTIX.Quick;

namespace DALROTIX
{
    /// <summary>
    /// Where used: lists the components of the company's assemblies; for the components picked it
    /// shows the assemblies that use them, with the quantity, and prints them.
    /// </summary>
    public class MELMELIAWhereUsed : BaseIIForm
    {
        private MELMELIAParmCommon companyParm;
        /// <summary>
        /// Filled once in Load and only read afterwards; stays null if Load fails, which WhereUsed
        /// treats as no data.
        /// </summary>
        private dtaWhereUsed dsAllWhereUsed;
        /// <summary>
        /// Created empty in the constructor so Print can check its row count before Show has ever
        /// run, instead of hitting null.
        /// </summary>
        private dtaWhereUsed dsWhereUsed;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblComponents;
        private DevExpress.XtraEditors.ListBoxControl lbComponents;
        private DevExpress.XtraEditors.SimpleButton btnShow;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraGrid.GridControl dgWhereUsed;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colComponentFullName;
        private DevExpress.XtraGrid.Columns.GridColumn colAssemblyFullName;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityUsedInAssembly;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnHand;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;

        public MELMELIAWhereUsed(MELMELIAParmCommon inParm)
        {
            InitializeComponent();
            companyParm = inParm;
            dsWhereUsed = new dtaWhereUsed();
            ParmletGridAdv pg = new ParmletGridAdv("MELMELIAWhereUsed", companyParm.ApplicationParm, dgWhereUsed, this);
            SetParmlet(new ParmletWindow[] { pg });
            EnableActivity = true;
            InfoMessage = new string[] { "Select the components you want to look up,", " then show the assemblies that use them." };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblComponents = new DevExpress.XtraEditors.LabelControl();
            this.lbComponents = new DevExpress.XtraEditors.ListBoxControl();
            this.btnShow = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.dgWhereUsed = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colComponentFullName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAssemblyFullName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityUsedInAssembly = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnHand = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.lbComponents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgWhereUsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblComponents
            // 
            this.lblComponents.Location = new System.Drawing.Point(12, 12);
            this.lblComponents.Name = "lblComponents";
            this.lblComponents.Size = new System.Drawing.Size(200, 13);
            this.lblComponents.Text = "Components";
            // 
            // lbComponents
            // 
            this.lbComponents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbComponents.Location = new System.Drawing.Point(12, 31);
            this.lbComponents.Name = "lbComponents";
            this.lbComponents.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbComponents.Size = new System.Drawing.Size(200, 330);
            this.lbComponents.TabIndex = 0;
            // 
            // btnShow
            // 
            this.btnShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnShow.Location = new System.Drawing.Point(12, 370);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(95, 26);
            this.btnShow.TabIndex = 1;
            this.btnShow.Text = "Where Used";
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrint.Location = new System.Drawing.Point(117, 370);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(95, 26);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // dgWhereUsed
            // 
            this.dgWhereUsed.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgWhereUsed.Location = new System.Drawing.Point(224, 12);
            this.dgWhereUsed.MainView = this.gridView1;
            this.dgWhereUsed.Name = "dgWhereUsed";
            this.dgWhereUsed.Size = new System.Drawing.Size(504, 384);
            this.dgWhereUsed.TabIndex = 3;
            this.dgWhereUsed.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colComponentFullName,
            this.colAssemblyFullName,
            this.colQuantityUsedInAssembly,
            this.colSalesDescription,
            this.colQuantityOnHand,
            this.colIsActive});
            this.gridView1.GridControl = this.dgWhereUsed;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            // 
            // colComponentFullName
            // 
            this.colComponentFullName.Caption = "Component";
            this.colComponentFullName.FieldName = "ComponentFullName";
            this.colComponentFullName.Name = "colComponentFullName";
            this.colComponentFullName.Visible = true;
            this.colComponentFullName.VisibleIndex = 0;
            // 
            // colAssemblyFullName
            // 
            this.colAssemblyFullName.Caption = "Used in";
            this.colAssemblyFullName.FieldName = "AssemblyFullName";
            this.colAssemblyFullName.Name = "colAssemblyFullName";
            this.colAssemblyFullName.Visible = true;
            this.colAssemblyFullName.VisibleIndex = 1;
            // 
            // colQuantityUsedInAssembly
            // 
            this.colQuantityUsedInAssembly.Caption = "Qty";
            this.colQuantityUsedInAssembly.FieldName = "QuantityUsedInAssembly";
            this.colQuantityUsedInAssembly.Name = "colQuantityUsedInAssembly";
            this.colQuantityUsedInAssembly.Visible = true;
            this.colQuantityUsedInAssembly.VisibleIndex = 2;
            // 
            // colSalesDescription
            // 
            this.colSalesDescription.Caption = "Description";
            this.colSalesDescription.FieldName = "SalesDescription";
            this.colSalesDescription.Name = "colSalesDescription";
            this.colSalesDescription.Visible = true;
            this.colSalesDescription.VisibleIndex = 3;
            // 
            // colQuantityOnHand
            // 
            this.colQuantityOnHand.Caption = "On Hand";
            this.colQuantityOnHand.FieldName = "QuantityOnHand";
            this.colQuantityOnHand.Name = "colQuantityOnHand";
            this.colQuantityOnHand.Visible = true;
            this.colQuantityOnHand.VisibleIndex = 4;
            // 
            // colIsActive
            // 
            this.colIsActive.Caption = "Active";
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            this.colIsActive.Visible = true;
            this.colIsActive.VisibleIndex = 5;
            // 
            // MELMELIAWhereUsed
            // 
            this.ClientSize = new System.Drawing.Size(740, 408);
            this.Controls.Add(this.lblComponents);
            this.Controls.Add(this.lbComponents);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.dgWhereUsed);
            this.Name = "MELMELIAWhereUsed";
            this.Text = "Where Used";
            this.Load += new System.EventHandler(this.MELMELIAWhereUsed_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lbComponents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgWhereUsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Pairs every component with the assemblies that use it once, and lists the components.
        /// </summary>
        private void MELMELIAWhereUsed_Load(object sender, EventArgs e)
        {
            try
            {
                WhereUsedProcess process = new WhereUsedProcess(companyParm);
                // PrepareList runs before ProcessList on the same process object, and the form
                // passes itself to ProcessList.
                process.PrepareList();
                dsAllWhereUsed = process.ProcessList(this);
                // A component has one AssemblyData row per assembly that uses it, so the set drops
                // repeats and sorts the names: rows (Bolt, Frame), (Bolt, Cart) and (Nut, Frame)
                // list Bolt, Nut.
                SortedSet<string> names = new SortedSet<string>();
                foreach (dtaWhereUsed.AssemblyDataRow row in dsAllWhereUsed.AssemblyData)
                {
                    names.Add(row.ComponentFullName);
                }
                lbComponents.Items.Clear();
                foreach (string name in names)
                {
                    lbComponents.Items.Add(name);
                }
            }
            catch (Exception ex)
            {
                // On failure the list stays empty and dsAllWhereUsed may still be null, so Show
                // then finds nothing.
                using (DALROTIXError error = new DALROTIXError("Cannot build the where used list", ex))
                {
                    error.ShowDialog();
                }
            }
            finally
            {
                // Runs whether or not the load succeeded.
                StatusClose();
            }
        }

        /// <summary>
        /// The components and the assemblies that use them, for the components given.
        /// </summary>
        public dtaWhereUsed WhereUsed(params string[] componentNames)
        {
            dtaWhereUsed found = new dtaWhereUsed();
            // Returns an empty dataset rather than throwing when Load did not finish.
            if (dsAllWhereUsed == null)
            {
                return found;
            }
            // Duplicate names collapse, and an empty name list matches nothing and gives an empty
            // result.
            HashSet<string> picked = new HashSet<string>(componentNames);
            foreach (dtaWhereUsed.ComponentDataRow row in dsAllWhereUsed.ComponentData)
            {
                if (picked.Contains(row.ComponentFullName))
                {
                    // ImportRow copies the row into found, so the cached tables keep all their
                    // rows for later lookups.
                    found.ComponentData.ImportRow(row);
                }
            }
            // AssemblyData is filtered by the same names as ComponentData, so both tables in the
            // result cover the same components.
            foreach (dtaWhereUsed.AssemblyDataRow row in dsAllWhereUsed.AssemblyData)
            {
                if (picked.Contains(row.ComponentFullName))
                {
                    found.AssemblyData.ImportRow(row);
                }
            }
            return found;
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            List<string> picked = new List<string>();
            foreach (object item in lbComponents.SelectedItems)
            {
                picked.Add(item.ToString());
            }
            if (picked.Count < 1)
            {
                DALROTIXError.Warning("Select the components to look up");
                return;
            }
            // Replaces the last result, so Print always uses exactly what the grid shows.
            dsWhereUsed = WhereUsed(picked.ToArray());
            dgWhereUsed.DataSource = dsWhereUsed.AssemblyData;
            // Counts component and assembly pairs, not distinct assemblies: Bolt and Nut both used
            // in Frame count as 2.
            StatusMessage(string.Format("{0} assemblies use the components selected", dsWhereUsed.AssemblyData.Rows.Count));
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Also true when the last Show matched no rows, not only before the first Show.
            if (dsWhereUsed.AssemblyData.Rows.Count < 1)
            {
                DALROTIXError.Warning("Show the assemblies for the components selected first");
                return;
            }
            using (rptWhereUsed report = new rptWhereUsed())
            {
                DALROTIXReportExpress crepWhere = new DALROTIXReportExpress(MELMELIAParmCommon.PrefixWhereUsed, MELMELIAParmCommon.RepNameWhereUsed, companyParm, report);
                // The report opens as a print preview of the filtered dataset, and both using
                // blocks dispose of the report objects once the dialog closes.
                using (DALROTIXReportEdit crep = new DALROTIXReportEdit(MELMELIAParmCommon.PrefixWhereUsed, enReportPrint.PrintPreview, dsWhereUsed, companyParm, crepWhere))
                {
                    crep.ShowDialog();
                }
            }
        }
    }
}
