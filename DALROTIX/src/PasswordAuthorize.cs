/*
 * Modal dialog that asks for a masked authorization code and checks it with the ParmletAuthorize
 * given to the constructor. The check runs when the text box validates: txtAuthor_Validating
 * cancels validation on a rejected code, and the editor's InvalidValue event then supplies the
 * error text. The inherited OK button is placed here, while Cancel skips validation so the user
 * can always leave.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DALROTIX
{
	/// <summary>
	/// Dialog that asks for an authorization code.
	/// </summary>
	public class PasswordAuthorize : BaseDialog
	{
        private DevExpress.XtraEditors.LabelControl labelControl1;
       	private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.TextEdit txtAuthor;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
        /// <summary>
        /// Set in the constructor after InitializeComponent, and used by every validation of the
        /// code box.
        /// </summary>
        private ParmletAuthorize Author;

		public PasswordAuthorize(ParmletAuthorize inAuthor)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            Author = inAuthor;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtAuthor = new DevExpress.XtraEditors.TextEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtAuthor.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(40, 120);
            this.btnOK.Name = "btnOK";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl1.Location = new System.Drawing.Point(24, 48);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(304, 24);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Enter Authorization Code";
            // 
            // txtAuthor
            // 
            this.txtAuthor.Location = new System.Drawing.Point(16, 80);
            this.txtAuthor.Name = "txtAuthor";
            this.txtAuthor.Properties.PasswordChar = '*';
            this.txtAuthor.Size = new System.Drawing.Size(312, 22);
            this.txtAuthor.TabIndex = 0;
            this.txtAuthor.ToolTip = "Enter the Authorization Code here";
            this.txtAuthor.Validating += new System.ComponentModel.CancelEventHandler(this.txtAuthor_Validating);
            this.txtAuthor.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.txtAuthor_InvalidValue);
            // 
            // btnCancel
            // 
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(208, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // PasswordAuthorize
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(350, 170);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtAuthor);
            this.Controls.Add(this.labelControl1);
            this.Name = "DALROTIXAuthorize";
            this.helpBaseDialog.SetShowHelp(this, true);
            this.Text = "Authorize";
            this.Controls.SetChildIndex(this.labelControl1, 0);
            this.Controls.SetChildIndex(this.txtAuthor, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            ((System.ComponentModel.ISupportInitialize)(this.txtAuthor.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private void txtAuthor_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Authorize decides acceptance, so an empty box is accepted or rejected only as it
            // chooses.
            if (!Author.Authorize(txtAuthor.Text))
            {
                // Cancelling keeps focus in the code box, so OK cannot complete until a valid code
                // is entered; the editor then raises InvalidValue.
                e.Cancel = true;
            }
        }

        private void txtAuthor_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            // Sets the message the editor shows beside the rejected value.
            e.ErrorText = "Incorrect Authorization";
        }
		#endregion
    }
}
