/*
 * Preferences dialog for the import options, shown as checkbox rows in the vertical grid inherited
 * from the base Preferences form. On Load the flags from the shared parameter object are copied
 * into the rows, and PrefClose copies the checkbox values back. The invoice row holds only Enabled
 * or Disabled text; its button opens the invoice wizard, after which the text is refreshed from
 * the parameters. The TELBEBEX settings button opens a separate dialog.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraEditors.Repository;

namespace DALROTIX
{
	public class TelveNoPreference : Preferences
	{
		private System.ComponentModel.IContainer components = null;
		private EditorRow edrowAggregate;
		private RepositoryItemCheckEdit editCheck;
		private EditorRow edrowCrossCheck;
		private CategoryRow catChecks;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowCheckSort;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowInvoices;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowChecks;
		private CategoryRow catBOM;
		private EditorRow edrowBOM;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditInvoice;
		private CategoryRow catCustom;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catTELBEBEX;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowTELBEBEXEnable;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowTELBEBEXSettings;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditTELBEBEX;
		/// <summary>
		/// Same parameter object that is passed to the base form, kept with its specific type for
		/// access to the import flags.
		/// </summary>
		private TelveNoParm localParm;

        public TelveNoPreference(TelveNoParm inParm) : base(inParm)
		{
			InitializeComponent();
			localParm=inParm;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.catChecks = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.edrowAggregate = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editCheck = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.edrowCrossCheck = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.edrowCheckSort = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.edrowChecks = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.edrowInvoices = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.repositoryItemButtonEditInvoice = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.catBOM = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.edrowBOM = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.catCustom = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.catTELBEBEX = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.edrowTELBEBEXEnable = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.edrowTELBEBEXSettings = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.repositoryItemButtonEditTELBEBEX = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.vgPreferences)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditInvoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditTELBEBEX)).BeginInit();
            this.SuspendLayout();
            // 
            // vgPreferences
            // 
            this.vgPreferences.Location = new System.Drawing.Point(7, 7);
            this.vgPreferences.RecordWidth = 49;
            this.vgPreferences.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.editCheck,
            this.repositoryItemButtonEditInvoice,
            this.repositoryItemButtonEditTELBEBEX});
            this.vgPreferences.RowHeaderWidth = 151;
            this.vgPreferences.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.catChecks,
            this.catBOM,
            this.catCustom});
            this.vgPreferences.Size = new System.Drawing.Size(360, 239);
            // 
            // catGeneral
            // 
            this.catGeneral.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.edrowInvoices});
            this.catGeneral.Expanded = false;
            this.catGeneral.Properties.Caption = "Invoices";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(148, 253);
            this.btnOK.Size = new System.Drawing.Size(73, 28);
            // 
            // catChecks
            // 
            this.catChecks.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.edrowAggregate,
            this.edrowCrossCheck,
            this.edrowCheckSort,
            this.edrowChecks});
            this.catChecks.Expanded = false;
            this.catChecks.Name = "catChecks";
            this.catChecks.Properties.Caption = "Checks";
            // 
            // edrowAggregate
            // 
            this.edrowAggregate.Name = "edrowAggregate";
            this.edrowAggregate.Properties.Caption = "Combine import rows by customer";
            this.edrowAggregate.Properties.RowEdit = this.editCheck;
            // 
            // editCheck
            // 
            this.editCheck.AutoHeight = false;
            this.editCheck.Name = "editCheck";
            // 
            // edrowCrossCheck
            // 
            this.edrowCrossCheck.Name = "edrowCrossCheck";
            this.edrowCrossCheck.Properties.Caption = "Cross check Customer ID with Invoice";
            this.edrowCrossCheck.Properties.RowEdit = this.editCheck;
            // 
            // edrowCheckSort
            // 
            this.edrowCheckSort.Name = "edrowCheckSort";
            this.edrowCheckSort.Properties.Caption = "Sort Check Records (recommended)";
            this.edrowCheckSort.Properties.RowEdit = this.editCheck;
            // 
            // edrowChecks
            // 
            this.edrowChecks.Name = "edrowChecks";
            this.edrowChecks.Properties.Caption = "Enable Check Import";
            this.edrowChecks.Properties.RowEdit = this.editCheck;
            // 
            // edrowInvoices
            // 
            this.edrowInvoices.Name = "edrowInvoices";
            this.edrowInvoices.Properties.Caption = "Enable Invoice Import";
            this.edrowInvoices.Properties.RowEdit = this.repositoryItemButtonEditInvoice;
            // 
            // repositoryItemButtonEditInvoice
            // 
            this.repositoryItemButtonEditInvoice.AutoHeight = false;
            this.repositoryItemButtonEditInvoice.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEditInvoice.Name = "repositoryItemButtonEditInvoice";
            this.repositoryItemButtonEditInvoice.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEditInvoice.Click += new System.EventHandler(this.repositoryItemButtonEditInvoice_Click);
            // 
            // catBOM
            // 
            this.catBOM.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.edrowBOM});
            this.catBOM.Expanded = false;
            this.catBOM.Name = "catBOM";
            this.catBOM.Properties.Caption = "Bill of Materials";
            // 
            // edrowBOM
            // 
            this.edrowBOM.Name = "edrowBOM";
            this.edrowBOM.Properties.Caption = "Enable BOM Import";
            this.edrowBOM.Properties.RowEdit = this.editCheck;
            // 
            // catCustom
            // 
            this.catCustom.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.catTELBEBEX});
            this.catCustom.Expanded = false;
            this.catCustom.Name = "catCustom";
            this.catCustom.Properties.Caption = "Custom";
            // 
            // catTELBEBEX
            // 
            this.catTELBEBEX.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.edrowTELBEBEXEnable,
            this.edrowTELBEBEXSettings});
            this.catTELBEBEX.Expanded = false;
            this.catTELBEBEX.Name = "catTELBEBEX";
            this.catTELBEBEX.Properties.Caption = "TELBEBEX";
            // 
            // edrowTELBEBEXEnable
            // 
            this.edrowTELBEBEXEnable.Name = "edrowTELBEBEXEnable";
            this.edrowTELBEBEXEnable.Properties.Caption = "Enable TELBEBEX";
            this.edrowTELBEBEXEnable.Properties.RowEdit = this.editCheck;
            // 
            // edrowTELBEBEXSettings
            // 
            this.edrowTELBEBEXSettings.Name = "edrowTELBEBEXSettings";
            this.edrowTELBEBEXSettings.Properties.Caption = "TELBEBEX Preferences";
            this.edrowTELBEBEXSettings.Properties.RowEdit = this.repositoryItemButtonEditTELBEBEX;
            // 
            // repositoryItemButtonEditTELBEBEX
            // 
            this.repositoryItemButtonEditTELBEBEX.AutoHeight = false;
            this.repositoryItemButtonEditTELBEBEX.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEditTELBEBEX.Name = "repositoryItemButtonEditTELBEBEX";
            this.repositoryItemButtonEditTELBEBEX.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEditTELBEBEX.Click += new System.EventHandler(this.repositoryItemButtonEditTELBEBEX_Click);
            // 
            // TelveNoPreference
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(374, 292);
            this.Name = "TelveNoPreference";
            this.helpBaseDialog.SetShowHelp(this, true);
            this.Load += new System.EventHandler(this.TelveNoPreference_Load);
            ((System.ComponentModel.ISupportInitialize)(this.vgPreferences)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditTELBEBEX)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Casts each row value to bool and relies on Load having filled every checkbox row. The
		/// invoice flag is not written here, because its row holds only display text.
		/// </summary>
		protected override void PrefClose(object sender, System.ComponentModel.CancelEventArgs e)
		{
			localParm.ImportCheck.Enabled= (bool) edrowChecks.Properties.Value;
			localParm.CheckCrossCheckCustomerID.Enabled=(bool) edrowCrossCheck.Properties.Value;
			localParm.CheckAggregate.Enabled=(bool) edrowAggregate.Properties.Value;
			localParm.CheckSort.Enabled=(bool) edrowCheckSort.Properties.Value;
			localParm.ImportBOM.Enabled=(bool) edrowBOM.Properties.Value;
			localParm.TELBEBEX.Enabled=(bool) edrowTELBEBEXEnable.Properties.Value;
		}

		/// <summary>
		/// If reading any flag fails, the error is shown and the dialog closes rather than showing
		/// partly filled rows.
		/// </summary>
		private void TelveNoPreference_Load(object sender, System.EventArgs e)
		{
			try
			{
				edrowChecks.Properties.Value=localParm.ImportCheck.Enabled;
				edrowAggregate.Properties.Value=localParm.CheckAggregate.Enabled;
				edrowCrossCheck.Properties.Value=localParm.CheckCrossCheckCustomerID.Enabled;
				edrowCheckSort.Properties.Value=localParm.CheckSort.Enabled;
				edrowBOM.Properties.Value=localParm.ImportBOM.Enabled;
				edrowTELBEBEXEnable.Properties.Value=localParm.TELBEBEX.Enabled;
				OptionEnable();
			}
			catch (System.Exception err)
			{
				using (DALROTIXError eDialog=new DALROTIXError("Cannot load preferences",err))
				{
					eDialog.ShowDialog();
				}
				this.Close();
			}
		}

		/// <summary>
		/// The wizard is given the shared parameters; the invoice row is refreshed afterwards so it
		/// reflects the result.
		/// </summary>
		private void repositoryItemButtonEditInvoice_Click(object sender, System.EventArgs e)
		{
			using (WizImportInvoice impDialog=new WizImportInvoice(localParm))
			{
				impDialog.ShowDialog();
				OptionEnable();
			}
		}

		/// <summary>
		/// Turns the invoice flag into text, because that row uses a button editor with text
		/// editing disabled rather than a checkbox.
		/// </summary>
		private void OptionEnable()
		{
			if (localParm.ImportInvoice.Enabled)
			{
				edrowInvoices.Properties.Value="Enabled";
			}
			else
			{
				edrowInvoices.Properties.Value="Disabled";
			}
		}

		/// <summary>
		/// Opens the TELBEBEX settings for the active session, passing the shared parameters and a
		/// single-space string; nothing is read back from the dialog here.
		/// </summary>
		private void repositoryItemButtonEditTELBEBEX_Click(object sender, EventArgs e)
		{
			using (TelveNoTELBEBEXPreferences telbebexDialog=new TelveNoTELBEBEXPreferences(DALROTIX.Quick.Session.ActiveSession, localParm, " "))
			{
				telbebexDialog.ShowDialog();
			}
		}
	}
}
