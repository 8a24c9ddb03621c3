/*
 * Builds the shared look of a one-setting wizard page: three labels that derived pages fill with a
 * title, a setting name and its explanation, and a Skip button beside the inherited OK button. The
 * choice returns as the dialog result, and btnCancel is also the form's CancelButton, so Esc
 * counts as Skip.
 */
using System.Windows.Forms;

namespace DALROTIX
{
    /// <summary>
    /// One page of a first-use wizard: a title, the name of the setting, a text that explains it,
    /// and two buttons. OK ("Enable") turns the setting on; Cancel ("Skip") leaves it off.
    /// </summary>
    public class BaseWizard : BaseDialog
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Protected so derived pages such as ParmWiz3 can set their own text.
        /// </summary>
        protected DevExpress.XtraEditors.LabelControl lblTitle;
        protected DevExpress.XtraEditors.LabelControl lblMethod;
        protected DevExpress.XtraEditors.LabelControl lblDetail;
        protected DevExpress.XtraEditors.SimpleButton btnCancel;

        #region Constructors
        /// <summary>
        /// Constructor - parm string containing the help file
        /// </summary>
        public BaseWizard(string helpstr) : base(helpstr)
        {
            InitializeComponent();
        }
        #endregion

        #region Protected methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.lblMethod = new DevExpress.XtraEditors.LabelControl();
            this.lblDetail = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblTitle.Location = new System.Drawing.Point(8, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(328, 64);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "Title";
            // 
            // lblMethod
            // 
            this.lblMethod.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMethod.Appearance.Options.UseFont = true;
            this.lblMethod.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblMethod.Location = new System.Drawing.Point(8, 73);
            this.lblMethod.Name = "lblMethod";
            this.lblMethod.Size = new System.Drawing.Size(328, 23);
            this.lblMethod.TabIndex = 4;
            this.lblMethod.Text = "Method";
            // 
            // lblDetail
            // 
            this.lblDetail.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblDetail.Location = new System.Drawing.Point(8, 102);
            this.lblDetail.Name = "lblDetail";
            this.lblDetail.Size = new System.Drawing.Size(328, 64);
            this.lblDetail.TabIndex = 5;
            this.lblDetail.Text = "Detail";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(176, 240);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 36);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Skip";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(56, 240);
            this.btnOK.Size = new System.Drawing.Size(88, 36);
            this.btnOK.Text = "Enable";
            // 
            // BaseWizard
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(346, 285);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblDetail);
            this.Controls.Add(this.lblMethod);
            this.Controls.Add(this.lblTitle);
            this.Name = "BaseWizard";
            this.helpBaseDialog.SetShowHelp(this, true);
            this.Text = "Install New Company";
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
