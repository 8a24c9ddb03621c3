/*
 * A dialog that asks for one folder path and keeps it in a single text box, which Folder reads and
 * writes. A caller can set Folder before showing the dialog and read it afterwards. Browse opens a
 * folder picker that starts at the box's current text and shows the label's wording as its
 * description. The form's cancel button is Cancel.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DALROTIX;

namespace DALROTIX
{
	/// <summary>
	/// First-run setup: asks for the common location, the folder the users of the program share.
	/// OK keeps the folder in Folder, Cancel leaves it to the caller.
	/// </summary>
	public class DALROTIXSoftwareWiz : BaseDialog
	{
		private System.Windows.Forms.Label lblDescription;
		private DevExpress.XtraEditors.TextEdit txtFolder;
		private DevExpress.XtraEditors.SimpleButton btnBrowse;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private System.ComponentModel.IContainer components;

		public DALROTIXSoftwareWiz()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The common location chosen (or to start from).
		/// </summary>
		public string Folder
		{
			get { return txtFolder.Text; }
			set { txtFolder.Text = value; }
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			using (FolderBrowserDialog browse = new FolderBrowserDialog())
			{
				browse.Description = lblDescription.Text;
				browse.SelectedPath = txtFolder.Text;
				// A cancelled picker leaves the text box as it was, so the typed or preset path
				// stays in Folder.
				if (browse.ShowDialog(this) == DialogResult.OK)
				{
					txtFolder.Text = browse.SelectedPath;
				}
			}
		}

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblDescription = new System.Windows.Forms.Label();
			this.txtFolder = new DevExpress.XtraEditors.TextEdit();
			this.btnBrowse = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.txtFolder.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(176, 112);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 2;
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(8, 8);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(416, 48);
			this.lblDescription.TabIndex = 4;
			this.lblDescription.Text = "Choose the common location: the folder where the settings shared by every user of this program are kept.";
			// 
			// txtFolder
			// 
			this.txtFolder.Location = new System.Drawing.Point(8, 64);
			this.txtFolder.Name = "txtFolder";
			this.txtFolder.Size = new System.Drawing.Size(328, 22);
			this.txtFolder.TabIndex = 0;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(344, 63);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(80, 23);
			this.btnBrowse.TabIndex = 1;
			this.btnBrowse.Text = "Browse...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(264, 112);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// DALROTIXSoftwareWiz
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(432, 146);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.txtFolder);
			this.Controls.Add(this.lblDescription);
			this.Name = "DALROTIXSoftwareWiz";
			this.helpBaseDialog.SetShowHelp(this, true);
			this.Text = "Common Location";
			this.Controls.SetChildIndex(this.lblDescription, 0);
			this.Controls.SetChildIndex(this.txtFolder, 0);
			this.Controls.SetChildIndex(this.btnBrowse, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.btnOK, 0);
			((System.ComponentModel.ISupportInitialize)(this.txtFolder.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
