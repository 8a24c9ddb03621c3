/*
 * A preferences dialog that shows one shared company parameter object in a single-record vertical
 * grid. The Load handler copies the stored settings into the grid rows. The Closing handler writes
 * the row values back and saves them, and it can stop the close when the yield field setting is
 * rejected. The Net Buy row's button opens a separate wizard on the same parameter object.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraVerticalGrid;
using DevExpress.XtraEditors;
using DALROTIX.Quick;

namespace DALROTIX {
	public class MELMELIAPreferences : BaseDialog {
		private DevExpress.XtraVerticalGrid.VGridControl vGridControl1;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowDate;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowOrder;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboOrder;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboDate;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Shared by the Load, Closing and Net Buy handlers; the constructor sets it, and it must
		/// be non-null before the form loads.
		/// </summary>
		private MELMELIAParmCommon companyParm;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkeditSubAssy;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowUseSub;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowNetBuy;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catYield;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowYield;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboYield;
		/// <summary>
		/// One check editor backs three rows: Skip Can Build, Enable Build Date and Purchase
		/// History. Changing its settings changes all three.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkEnable;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowSkipCanBuild;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowEnableBuildDate;
		/// <summary>
		/// Limits Yield Rounding to at most 5; the decimal array {5,0,0,0} is the value 5.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit yieldSpinEdit;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowYieldRounding;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catReports;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow edrowPurchaseHistory;


		public MELMELIAPreferences(MELMELIAParmCommon inParm, string inhelp) : base(inhelp) {
			InitializeComponent();
			companyParm = inParm;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			vGridControl1 = new DevExpress.XtraVerticalGrid.VGridControl();
			comboOrder = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			comboDate = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			chkeditSubAssy = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			comboYield = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			chkEnable = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			yieldSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			edrowDate = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			edrowOrder = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			edrowUseSub = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			edrowNetBuy = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			edrowSkipCanBuild = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			edrowEnableBuildDate = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.catYield = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			edrowYield = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.edrowYieldRounding = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.catReports = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.edrowPurchaseHistory = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			((System.ComponentModel.ISupportInitialize)(this.vGridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboOrder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkeditSubAssy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboYield)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEnable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.yieldSpinEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(128, 258);
			this.btnOK.Size = new System.Drawing.Size(73, 28);
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// vGridControl1
			// 
			this.vGridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vGridControl1.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
			this.vGridControl1.Location = new System.Drawing.Point(7, 7);
			this.vGridControl1.Name = "vGridControl1";
			this.vGridControl1.RecordWidth = 72;
			this.vGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.comboOrder,
            this.comboDate,
            this.chkeditSubAssy,
            this.repositoryItemButtonEdit1,
            this.comboYield,
            this.chkEnable,
            this.yieldSpinEdit});
			this.vGridControl1.RowHeaderWidth = 128;
			this.vGridControl1.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.edrowDate,
            this.edrowOrder,
            this.edrowUseSub,
            this.edrowNetBuy,
            this.edrowSkipCanBuild,
            this.edrowEnableBuildDate,
            this.catReports,
            this.catYield});
			this.vGridControl1.Size = new System.Drawing.Size(339, 239);
			this.vGridControl1.TabIndex = 2;
			// 
			// comboOrder
			// 
			this.comboOrder.AutoHeight = false;
			this.comboOrder.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboOrder.Items.AddRange(new object[] {
            "Invoice",
            "Sales Order",
            "Estimate"});
			this.comboOrder.Name = "comboOrder";
			// 
			// comboDate
			// 
			this.comboDate.AutoHeight = false;
			this.comboDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboDate.Name = "comboDate";
			// 
			// chkeditSubAssy
			// 
			this.chkeditSubAssy.AutoHeight = false;
			this.chkeditSubAssy.Name = "chkeditSubAssy";
			// 
			// repositoryItemButtonEdit1
			// 
			this.repositoryItemButtonEdit1.AutoHeight = false;
			this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
			this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.repositoryItemButtonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
			// 
			// comboYield
			// 
			this.comboYield.AutoHeight = false;
			this.comboYield.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboYield.Name = "comboYield";
			// 
			// chkEnable
			// 
			this.chkEnable.AutoHeight = false;
			this.chkEnable.Name = "chkEnable";
			// 
			// yieldSpinEdit
			// 
			this.yieldSpinEdit.AutoHeight = false;
			this.yieldSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.yieldSpinEdit.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.yieldSpinEdit.Name = "yieldSpinEdit";
			// 
			// edrowDate
			// 
			this.edrowDate.Name = "edrowDate";
			this.edrowDate.Properties.Caption = "Order Date";
			this.edrowDate.Properties.RowEdit = this.comboDate;
			// 
			// edrowOrder
			// 
			this.edrowOrder.Height = 19;
			this.edrowOrder.Name = "edrowOrder";
			this.edrowOrder.Properties.Caption = "Order Type";
			this.edrowOrder.Properties.RowEdit = this.comboOrder;
			// 
			// edrowUseSub
			// 
			this.edrowUseSub.Name = "edrowUseSub";
			this.edrowUseSub.Properties.Caption = "Use Available SubAssemblies";
			this.edrowUseSub.Properties.RowEdit = this.chkeditSubAssy;
			// 
			// edrowNetBuy
			// 
			this.edrowNetBuy.Name = "edrowNetBuy";
			this.edrowNetBuy.Properties.Caption = "Net Buy calculation";
			this.edrowNetBuy.Properties.RowEdit = this.repositoryItemButtonEdit1;
			// 
			// edrowSkipCanBuild
			// 
			this.edrowSkipCanBuild.Name = "edrowSkipCanBuild";
			this.edrowSkipCanBuild.Properties.Caption = "Skip \"Can Build\" calculation";
			this.edrowSkipCanBuild.Properties.RowEdit = this.chkEnable;
			// 
			// edrowEnableBuildDate
			// 
			this.edrowEnableBuildDate.Name = "edrowEnableBuildDate";
			this.edrowEnableBuildDate.Properties.Caption = "Enable Build Date";
			this.edrowEnableBuildDate.Properties.RowEdit = this.chkEnable;
			// 
			// catYield
			// 
			this.catYield.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            edrowYield,
            this.edrowYieldRounding});
			this.catYield.Expanded = false;
			this.catYield.Name = "catYield";
			this.catYield.Properties.Caption = "Assembly Yield";
			// 
			// edrowYield
			// 
			this.edrowYield.Name = "edrowYield";
			this.edrowYield.Properties.Caption = "Yield Custom Field";
			this.edrowYield.Properties.RowEdit = this.comboYield;
			// 
			// edrowYieldRounding
			// 
			this.edrowYieldRounding.Name = "edrowYieldRounding";
			this.edrowYieldRounding.Properties.Caption = "Yield Rounding";
			this.edrowYieldRounding.Properties.RowEdit = this.yieldSpinEdit;
			// 
			// catReports
			// 
			this.catReports.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.edrowPurchaseHistory});
			this.catReports.Expanded = false;
			this.catReports.Name = "catReports";
			this.catReports.Properties.Caption = "Reports";
			// 
			// edrowPurchaseHistory
			// 
			this.edrowPurchaseHistory.Name = "edrowPurchaseHistory";
			this.edrowPurchaseHistory.Properties.Caption = "Change Qty Purch to Purch History";
			this.edrowPurchaseHistory.Properties.RowEdit = this.chkEnable;
			this.edrowPurchaseHistory.Properties.ToolTip = "Normally leave this unchecked. Changes the Qty Purchased value to be a purchase his" +
    "tory - always date range of \"all\"";
			// 
			// MELMELIAPreferences
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(354, 298);
			this.Controls.Add(this.vGridControl1);
			this.helpBaseDialog.SetShowHelp(this, true);
			this.Name = "MELMELIAPreferences";
			this.Text = "MELMELIA Preferences";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MELMELIAPreferences_Closing);
			this.Load += new System.EventHandler(this.MELMELIAPreferences_Load);
			this.Controls.SetChildIndex(this.btnOK, 0);
			this.Controls.SetChildIndex(this.vGridControl1, 0);
			((System.ComponentModel.ISupportInitialize)(this.vGridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboOrder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkeditSubAssy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboYield)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEnable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.yieldSpinEdit)).EndInit();
			this.ResumeLayout(false);

		}

		private void MELMELIAPreferences_Load(object sender, EventArgs e) {
			try {
				// Item field names from the current session become the choices in the yield combo
				// below.
				string [] sfieldNames = QuickField.ListItemNames(companyParm.ApplicationParm.CurrentSession);
				edrowOrder.Properties.Value = companyParm.OrderType.Value;
				comboDate.Items.AddRange(DALROTIXDate.DisplayNames); 
				edrowDate.Properties.Value = companyParm.DateDefault.ParmValue;
				edrowUseSub.Properties.Value = companyParm.UseAvailableSubAssembly.Enabled; 

				edrowSkipCanBuild.Properties.Value = companyParm.SkipCanBuild.Enabled;
				edrowEnableBuildDate.Properties.Value = companyParm.EnableBuildDate.Enabled;

				// Fill yield custom field items
				comboYield.Items.Add(CCRQParmCommon.disableValue);
				comboYield.Items.AddRange(CCRQParmCommon.CustomFieldList(sfieldNames, companyParm.YieldCustomField, CCRQParmCommon.NumberOfItemFields));
				// When the yield field is disabled, the row keeps no value, and Closing passes
				// that empty value to PrefFieldSetting.
				if (companyParm.YieldCustomField.Enabled) {
					edrowYield.Properties.Value = companyParm.YieldCustomField.ParmValue;
				}
				edrowYieldRounding.Properties.Value = companyParm.YieldRounding.Value;

				// Reports
				edrowPurchaseHistory.Properties.Value = companyParm.PurchaseHistory.Enabled;

			} catch (Exception ex) {
				// The form still opens after this message, possibly with only some rows filled.
				using (DALROTIXError cmsg = new DALROTIXError("We cannot set up Preferences properly", ex)) {
					cmsg.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Rows are written back in order. If PrefFieldSetting rejects the yield field, the close
		/// is cancelled before Yield Rounding, Purchase History and Save run, but the earlier
		/// assignments have already changed companyParm.
		/// </summary>
		private void MELMELIAPreferences_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			try {
				// If a row value is null here, ToString or the bool casts throw. The catch then
				// shows an error without cancelling, so the dialog closes unsaved.
				companyParm.OrderType.Value = edrowOrder.Properties.Value.ToString();
				companyParm.DateDefault.Value = edrowDate.Properties.Value.ToString();
				companyParm.UseAvailableSubAssembly.Enabled = (bool)edrowUseSub.Properties.Value;
				companyParm.SkipCanBuild.Enabled = (bool)edrowSkipCanBuild.Properties.Value;
				companyParm.EnableBuildDate.Enabled = (bool)edrowEnableBuildDate.Properties.Value;
				if (!companyParm.PrefFieldSetting(edrowYield.Properties.Value, companyParm.YieldCustomField, enObjectType.InventoryAssembly)) {
					e.Cancel = true;
					return;
				}
				companyParm.YieldRounding.Value = edrowYieldRounding.Properties.Value.ToString();

				companyParm.PurchaseHistory.Enabled = (bool)edrowPurchaseHistory.Properties.Value;

				// Reached only when every row has been written without an exception.
				companyParm.Save();
			} catch (Exception ex) {
				using (DALROTIXError cmsg = new DALROTIXError("We cannot save the preferences properly", ex)) {
					cmsg.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Text editing in this cell is disabled, so this button is the row's only input.
		/// </summary>
		private void repositoryItemButtonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
			using (NetBuyWizard nbw = new NetBuyWizard(companyParm)) {
				nbw.ShowDialog();
			}
		}

		private void btnOK_Click(object sender, EventArgs e) {
			
		}
	}
}
