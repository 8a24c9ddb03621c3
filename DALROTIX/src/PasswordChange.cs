/*
 * The OK handler first compares the two masked entries. On a mismatch it warns, sets DialogResult
 * to None so the dialog stays open, and stores nothing. On a match it writes the code, sets
 * Enabled from whether the code is non-empty, and saves the ParmletAuthorize object given to the
 * constructor.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DALROTIX
{
	/// <summary>
	/// Dialog that sets the authorization code: the new code twice; OK stores it and switches the
	/// authorization on, an empty code switches it off.
	/// </summary>
	public class PasswordChange : BaseDialog
	{
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.TextEdit txtNew;
		private DevExpress.XtraEditors.TextEdit txtConfirm;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private ParmletAuthorize Author;

		public PasswordChange(ParmletAuthorize inAuthor)
		{
			InitializeComponent();
			Author = inAuthor;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (txtNew.Text != txtConfirm.Text)
			{
				DALROTIXError.Warning("The two codes are not the same");
				DialogResult = DialogResult.None;
				return;
			}
			Author.Value = txtNew.Text;
			// For example, an empty code in both boxes stores an empty Value with Enabled false;
			// "abc" in both stores "abc" with Enabled true.
			Author.Enabled = txtNew.Text.Length > 0;
			Author.Save();
		}

		private void InitializeComponent()
		{
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.txtNew = new DevExpress.XtraEditors.TextEdit();
			this.txtConfirm = new DevExpress.XtraEditors.TextEdit();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(40, 136);
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(16, 16);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(312, 24);
			this.labelControl1.Text = "Enter the new Authorization Code twice";
			// 
			// txtNew
			// 
			this.txtNew.Location = new System.Drawing.Point(16, 48);
			this.txtNew.Name = "txtNew";
			this.txtNew.Properties.PasswordChar = '*';
			this.txtNew.Size = new System.Drawing.Size(312, 22);
			this.txtNew.TabIndex = 0;
			// 
			// txtConfirm
			// 
			this.txtConfirm.Location = new System.Drawing.Point(16, 88);
			this.txtConfirm.Name = "txtConfirm";
			this.txtConfirm.Properties.PasswordChar = '*';
			this.txtConfirm.Size = new System.Drawing.Size(312, 22);
			this.txtConfirm.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(208, 136);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 32);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// PasswordChange
			// 
			this.ClientSize = new System.Drawing.Size(350, 184);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.txtConfirm);
			this.Controls.Add(this.txtNew);
			this.Controls.Add(this.labelControl1);
			this.Name = "PasswordChange";
			this.Text = "Change Authorization Code";
			this.ResumeLayout(false);
		}
	}
}
