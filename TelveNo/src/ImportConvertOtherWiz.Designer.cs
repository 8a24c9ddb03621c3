namespace DALROTIX
{
	partial class ImportConvertOtherWiz
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
			this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
			this.rgOrder = new DevExpress.XtraEditors.RadioGroup();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.wizardPageHeader = new DevExpress.XtraWizard.WizardPage();
			this.comboHeader = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.rgHeader = new DevExpress.XtraEditors.RadioGroup();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
			this.labelProgress = new DevExpress.XtraEditors.LabelControl();
			this.progressBarOrder = new DevExpress.XtraEditors.ProgressBarControl();
			this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
			this.wizardPageOther1 = new DevExpress.XtraWizard.WizardPage();
			this.comboOther1 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.rgOther1 = new DevExpress.XtraEditors.RadioGroup();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.wizardPageOther2 = new DevExpress.XtraWizard.WizardPage();
			this.comboOther2 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.rgOther2 = new DevExpress.XtraEditors.RadioGroup();
			this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
			this.wizardControl1.SuspendLayout();
			this.welcomeWizardPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rgOrder.Properties)).BeginInit();
			this.wizardPageHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboHeader.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rgHeader.Properties)).BeginInit();
			this.completionWizardPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBarOrder.Properties)).BeginInit();
			this.wizardPageOther1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboOther1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rgOther1.Properties)).BeginInit();
			this.wizardPageOther2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboOther2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rgOther2.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// sbarStatus
			// 
			this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
			this.sbarStatus.OptionsBar.DrawDragBorder = false;
			this.sbarStatus.OptionsBar.UseWholeRow = true;
			// 
			// wizardControl1
			// 
			this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
			this.wizardControl1.Controls.Add(this.wizardPageHeader);
			this.wizardControl1.Controls.Add(this.completionWizardPage1);
			this.wizardControl1.Controls.Add(this.wizardPageOther1);
			this.wizardControl1.Controls.Add(this.wizardPageOther2);
			this.wizardControl1.Name = "wizardControl1";
			this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
			this.welcomeWizardPage1,
			this.wizardPageHeader,
			this.wizardPageOther1,
			this.wizardPageOther2,
			this.completionWizardPage1});
			this.wizardControl1.Text = "Convert Other Fields";
			this.wizardControl1.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
			// 
			// welcomeWizardPage1
			// 
			this.welcomeWizardPage1.Controls.Add(this.rgOrder);
			this.welcomeWizardPage1.Controls.Add(this.labelControl2);
			this.welcomeWizardPage1.Controls.Add(this.labelControl1);
			this.welcomeWizardPage1.Name = "welcomeWizardPage1";
			this.welcomeWizardPage1.Text = "Conversion Wizard";
			// 
			// rgOrder
			// 
			this.rgOrder.Location = new System.Drawing.Point(4, 71);
			this.rgOrder.Name = "rgOrder";
			this.rgOrder.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem("Invoice", "Invoice"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem("Sales Order", "Sales Order"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem("Estimate", "Estimate")});
			this.rgOrder.Size = new System.Drawing.Size(397, 55);
			this.rgOrder.TabIndex = 2;
			// 
			// labelControl2
			// 
			this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl2.Location = new System.Drawing.Point(4, 48);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(397, 16);
			this.labelControl2.TabIndex = 1;
			this.labelControl2.Text = "Please select the order type to work with.";
			// 
			// labelControl1
			// 
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl1.Location = new System.Drawing.Point(4, 4);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(397, 32);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "This Wizard will help you move the data in the \"other\" fields in invoices and other orders to custom fields.";
			// 
			// wizardPageHeader
			// 
			this.wizardPageHeader.Controls.Add(this.comboHeader);
			this.wizardPageHeader.Controls.Add(this.labelControl4);
			this.wizardPageHeader.Controls.Add(this.rgHeader);
			this.wizardPageHeader.Controls.Add(this.labelControl3);
			this.wizardPageHeader.Name = "wizardPageHeader";
			this.wizardPageHeader.Text = "Order Header";
			this.wizardPageHeader.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wizardPageHeader_PageValidating);
			// 
			// comboHeader
			// 
			this.comboHeader.Location = new System.Drawing.Point(96, 91);
			this.comboHeader.Name = "comboHeader";
			this.comboHeader.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboHeader.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.comboHeader.Size = new System.Drawing.Size(305, 22);
			this.comboHeader.TabIndex = 4;
			// 
			// labelControl4
			// 
			this.labelControl4.Location = new System.Drawing.Point(7, 94);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(71, 16);
			this.labelControl4.TabIndex = 3;
			this.labelControl4.Text = "Custom field";
			// 
			// rgHeader
			// 
			this.rgHeader.Location = new System.Drawing.Point(7, 58);
			this.rgHeader.Name = "rgHeader";
			this.rgHeader.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Convert"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Skip")});
			this.rgHeader.Size = new System.Drawing.Size(394, 26);
			this.rgHeader.TabIndex = 2;
			// 
			// labelControl3
			// 
			this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl3.Location = new System.Drawing.Point(7, 3);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(397, 48);
			this.labelControl3.TabIndex = 1;
			this.labelControl3.Text = "The order \"header\" has an \"Other\" field. If you want to convert this, select \"Convert\" and select the custom field that you want to move that information into.";
			// 
			// completionWizardPage1
			// 
			this.completionWizardPage1.Controls.Add(this.labelControl10);
			this.completionWizardPage1.Controls.Add(this.labelProgress);
			this.completionWizardPage1.Controls.Add(this.progressBarOrder);
			this.completionWizardPage1.Controls.Add(this.labelControl9);
			this.completionWizardPage1.Name = "completionWizardPage1";
			this.completionWizardPage1.PageCommit += new System.EventHandler(this.completionWizardPage1_PageCommit);
			// 
			// labelProgress
			// 
			this.labelProgress.Appearance.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Italic);
			this.labelProgress.Appearance.Options.UseFont = true;
			this.labelProgress.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.labelProgress.Location = new System.Drawing.Point(4, 88);
			this.labelProgress.Name = "labelProgress";
			this.labelProgress.Size = new System.Drawing.Size(36, 16);
			this.labelProgress.TabIndex = 12;
			this.labelProgress.Text = "Ready";
			// 
			// progressBarOrder
			// 
			this.progressBarOrder.Location = new System.Drawing.Point(0, 119);
			this.progressBarOrder.Name = "progressBarOrder";
			this.progressBarOrder.Properties.ReadOnly = true;
			this.progressBarOrder.Size = new System.Drawing.Size(393, 18);
			this.progressBarOrder.TabIndex = 11;
			// 
			// labelControl9
			// 
			this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl9.Location = new System.Drawing.Point(0, 3);
			this.labelControl9.Name = "labelControl9";
			this.labelControl9.Size = new System.Drawing.Size(397, 32);
			this.labelControl9.TabIndex = 10;
			this.labelControl9.Text = "Click \"Finish\" to process all orders in the current company file. Note that this may take some time to process.";
			// 
			// wizardPageOther1
			// 
			this.wizardPageOther1.Controls.Add(this.comboOther1);
			this.wizardPageOther1.Controls.Add(this.labelControl5);
			this.wizardPageOther1.Controls.Add(this.rgOther1);
			this.wizardPageOther1.Controls.Add(this.labelControl6);
			this.wizardPageOther1.Name = "wizardPageOther1";
			this.wizardPageOther1.Text = "Order Detail Other \"1\"";
			this.wizardPageOther1.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wizardPageOther1_PageValidating);
			// 
			// comboOther1
			// 
			this.comboOther1.Location = new System.Drawing.Point(93, 97);
			this.comboOther1.Name = "comboOther1";
			this.comboOther1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboOther1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.comboOther1.Size = new System.Drawing.Size(305, 22);
			this.comboOther1.TabIndex = 8;
			// 
			// labelControl5
			// 
			this.labelControl5.Location = new System.Drawing.Point(4, 100);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(71, 16);
			this.labelControl5.TabIndex = 7;
			this.labelControl5.Text = "Custom field";
			// 
			// rgOther1
			// 
			this.rgOther1.Location = new System.Drawing.Point(4, 64);
			this.rgOther1.Name = "rgOther1";
			this.rgOther1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Convert"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Skip")});
			this.rgOther1.Size = new System.Drawing.Size(394, 26);
			this.rgOther1.TabIndex = 6;
			// 
			// labelControl6
			// 
			this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl6.Location = new System.Drawing.Point(4, 9);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(397, 48);
			this.labelControl6.TabIndex = 5;
			this.labelControl6.Text = "Order details have two \"Other\" fields. If you want to convert \"Other1\", select \"Convert\" and select the custom field that you want to move that information into.";
			// 
			// wizardPageOther2
			// 
			this.wizardPageOther2.Controls.Add(this.comboOther2);
			this.wizardPageOther2.Controls.Add(this.labelControl7);
			this.wizardPageOther2.Controls.Add(this.rgOther2);
			this.wizardPageOther2.Controls.Add(this.labelControl8);
			this.wizardPageOther2.Name = "wizardPageOther2";
			this.wizardPageOther2.Text = "Order Detail \"Other 2\"";
			this.wizardPageOther2.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wizardPageOther2_PageValidating);
			// 
			// comboOther2
			// 
			this.comboOther2.Location = new System.Drawing.Point(93, 97);
			this.comboOther2.Name = "comboOther2";
			this.comboOther2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboOther2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.comboOther2.Size = new System.Drawing.Size(305, 22);
			this.comboOther2.TabIndex = 12;
			// 
			// labelControl7
			// 
			this.labelControl7.Location = new System.Drawing.Point(4, 100);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size(71, 16);
			this.labelControl7.TabIndex = 11;
			this.labelControl7.Text = "Custom field";
			// 
			// rgOther2
			// 
			this.rgOther2.Location = new System.Drawing.Point(4, 64);
			this.rgOther2.Name = "rgOther2";
			this.rgOther2.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Convert"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Skip")});
			this.rgOther2.Size = new System.Drawing.Size(394, 26);
			this.rgOther2.TabIndex = 10;
			// 
			// labelControl8
			// 
			this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl8.Location = new System.Drawing.Point(4, 9);
			this.labelControl8.Name = "labelControl8";
			this.labelControl8.Size = new System.Drawing.Size(397, 48);
			this.labelControl8.TabIndex = 9;
			this.labelControl8.Text = "Order details have two \"Other\" fields. If you want to convert \"Other2\", select \"Convert\" and select the custom field that you want to move that information into.";
			// 
			// labelControl10
			// 
			this.labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl10.Location = new System.Drawing.Point(4, 41);
			this.labelControl10.Name = "labelControl10";
			this.labelControl10.Size = new System.Drawing.Size(397, 32);
			this.labelControl10.TabIndex = 13;
			this.labelControl10.Text = "Please make sure the item list and order windows are closed in QuickBooks.";
			// 
			// ImportConvertOtherWiz
			// 
			this.ClientSize = new System.Drawing.Size(464, 353);
			this.Controls.Add(this.wizardControl1);
			this.Name = "ImportConvertOtherWiz";
			this.helpBaseForm.SetShowHelp(this, true);
			this.Load += new System.EventHandler(this.ImportConvertOtherWiz_Load);
			this.Controls.SetChildIndex(this.wizardControl1, 0);
			((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
			this.wizardControl1.ResumeLayout(false);
			this.welcomeWizardPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rgOrder.Properties)).EndInit();
			this.wizardPageHeader.ResumeLayout(false);
			this.wizardPageHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboHeader.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rgHeader.Properties)).EndInit();
			this.completionWizardPage1.ResumeLayout(false);
			this.completionWizardPage1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBarOrder.Properties)).EndInit();
			this.wizardPageOther1.ResumeLayout(false);
			this.wizardPageOther1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboOther1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rgOther1.Properties)).EndInit();
			this.wizardPageOther2.ResumeLayout(false);
			this.wizardPageOther2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboOther2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rgOther2.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraWizard.WizardControl wizardControl1;
		private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
		private DevExpress.XtraWizard.WizardPage wizardPageHeader;
		private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.RadioGroup rgOrder;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.ComboBoxEdit comboHeader;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.RadioGroup rgHeader;
		private DevExpress.XtraWizard.WizardPage wizardPageOther1;
		private DevExpress.XtraEditors.ComboBoxEdit comboOther1;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.RadioGroup rgOther1;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraWizard.WizardPage wizardPageOther2;
		private DevExpress.XtraEditors.ComboBoxEdit comboOther2;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private DevExpress.XtraEditors.RadioGroup rgOther2;
		private DevExpress.XtraEditors.LabelControl labelControl8;
		private DevExpress.XtraEditors.LabelControl labelProgress;
		private DevExpress.XtraEditors.ProgressBarControl progressBarOrder;
		private DevExpress.XtraEditors.LabelControl labelControl9;
		private DevExpress.XtraEditors.LabelControl labelControl10;
	}
}
