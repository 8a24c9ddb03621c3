/*
 * Configures the first check-import wizard page on the shared base dialog. It adds no controls or
 * logic of its own and only sets titles, wording, tooltips, layout and help flags on controls the
 * base class owns. The caller reads the dialog result, and "Enable" is the caption on btnOK.
 */
using System.Drawing;
using System.ComponentModel;

namespace DALROTIX
{
    /// <summary>
    /// First check-import wizard page. Only an OK result ("Enable") turns on the customer
    /// cross-check. Any other result, including "Skip", leaves it off.
    /// </summary>
    public class ParmWiz : BaseWizard
    {
        private System.ComponentModel.IContainer components;
            
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ParmWiz(string helpstr) : base(helpstr)
        {
            // This runs after the base constructor has built lblTitle, lblDetail, btnOK and
            // btnCancel, which it then relabels.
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
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(328, 64);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "Check Import";
            // 
            // lblDetail
            // 
            this.lblDetail.Location = new System.Drawing.Point(8, 102);
            this.lblDetail.Name = "lblDetail";
            this.lblDetail.Size = new System.Drawing.Size(328, 64);
            this.lblDetail.TabIndex = 5;
            this.lblDetail.Text = "If you want the program to cross-check the customer from the import file with the" +
                " customer in the invoice, click \"Enable\"";
            // 
            // lblMethod
            // 
            this.lblMethod.Location = new System.Drawing.Point(8, 73);
            this.lblMethod.Name = "lblMethod";
            this.lblMethod.Size = new System.Drawing.Size(328, 23);
            this.lblMethod.Text = "Customer Cross Check";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(176, 240);
            this.btnCancel.Name = "btnCancel";
            this.helpBaseDialog.SetShowHelp(this.btnCancel, false);
            this.btnCancel.Size = new System.Drawing.Size(88, 36);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Skip";
            this.btnCancel.ToolTip = "Do not enable the customer cross check";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(56, 240);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 36);
            this.btnOK.Text = "Enable";
            this.btnOK.ToolTip = "Enable the customer cross check";
            // 
            // ParmWiz
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
            this.ClientSize = new System.Drawing.Size(346, 285);
            this.Name = "ParmWiz";
            this.helpBaseDialog.SetShowHelp(this, true);
            this.Text = "Install New Company";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
