using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DALROTIX
{
	/// <summary>
	/// Fixed dialog with an OK button and its own help provider. It is never an MDI child, so it
	/// can be shown with ShowDialog.
	/// </summary>
	public class BaseDialog : DALROTIX.BaseIIForm
	{
		#region Controls

		/// <summary>
		/// Closes the dialog with DialogResult.OK. Subclasses move it, retitle it and add their own
		/// Click handlers.
		/// </summary>
		protected DevExpress.XtraEditors.SimpleButton btnOK;
		protected System.Windows.Forms.HelpProvider helpBaseDialog;
		private System.ComponentModel.IContainer components;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor - help file of DALROTIXInfo.CurrentInfo, when there is one
		/// </summary>
		public BaseDialog()
			: base(false)
		{
			InitializeComponent();
			// Same help file as the base form's provider.
			helpBaseDialog.HelpNamespace = helpBaseForm.HelpNamespace;
		}

		/// <summary>
		/// Constructor - parm string containing the help file
		/// </summary>
		public BaseDialog(string helpFileName)
			: base(false, helpFileName)
		{
			InitializeComponent();
			helpBaseDialog.HelpNamespace = helpBaseForm.HelpNamespace;
		}
		#endregion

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.helpBaseDialog = new System.Windows.Forms.HelpProvider();
			((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
			this.SuspendLayout();
			// 
			// sbarStatus
			// 
			this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
			this.sbarStatus.OptionsBar.DrawDragBorder = false;
			this.sbarStatus.OptionsBar.UseWholeRow = true;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(136, 100);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// BaseDialog
			// 
			this.AcceptButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(350, 146);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BaseDialog";
			this.helpBaseDialog.SetShowHelp(this, true);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "";
			this.Controls.SetChildIndex(this.btnOK, 0);
			((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
			this.ResumeLayout(false);
			}
		#endregion


	}
}
