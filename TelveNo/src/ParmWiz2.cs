/*
 * Configures the second check-import wizard page, the record-aggregation choice. Like the first
 * page, it only relabels and lays out controls inherited from the base dialog. Its dialog result
 * is read by the caller after ShowDialog returns.
 */
using System.ComponentModel;
using System.Drawing;

namespace DALROTIX
{
    /// <summary>
    /// Second check-import wizard page. Only an OK result ("Enable") turns on record aggregation by
    /// customer/check number. Any other result leaves it off.
    /// </summary>
    public class ParmWiz2 : BaseWizard
    {
        private System.ComponentModel.IContainer components;

        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ParmWiz2(string helpstr) : base(helpstr)
        {
            // The base constructor must run first, because the controls this method edits belong
            // to it.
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
            this.lblDetail.Text = "Click on \"Enable\" if you want the program to try to combine input records by cust" +
                "omer/check number. Use this if customer ID\'s are consistent.";
            // 
            // lblMethod
            // 
            this.lblMethod.Location = new System.Drawing.Point(8, 73);
            this.lblMethod.Name = "lblMethod";
            this.lblMethod.Size = new System.Drawing.Size(328, 23);
            this.lblMethod.Text = "Record Aggregate";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(176, 240);
            this.btnCancel.Name = "btnCancel";
            this.helpBaseDialog.SetShowHelp(this.btnCancel, false);
            this.btnCancel.Size = new System.Drawing.Size(88, 36);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Skip";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(56, 240);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 36);
            this.btnOK.Text = "Enable";
            this.btnOK.ToolTip = "This will enable this feature";
            // 
            // ParmWiz2
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
            this.ClientSize = new System.Drawing.Size(346, 285);
            this.Name = "ParmWiz2";
            this.helpBaseDialog.SetShowHelp(this, true);
            this.Text = "Install New Company";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
