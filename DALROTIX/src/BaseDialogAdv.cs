using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DALROTIX
{
	/// <summary>
	/// Resizable dialog with saved window parameters.
	/// </summary>
	public class BaseDialogAdv : DALROTIX.BaseIIForm
	{
		#region Private Variables

		private DALROTIXParmUser userParm;		// user's parms
		private System.ComponentModel.IContainer components;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor - parm string containing definition file
		/// </summary>
		public BaseDialogAdv(string inFormName, DALROTIXParmUser inParm) 
			: base(false)
		{
			InitializeComponent();

			// This must be assigned before the parmlet below is built, because the parmlet
			// receives userParm and would otherwise get null.
			userParm = inParm;

			// set parmlet
			this.SetParmlet(new ParmletWindow[]{
													new ParmletWindow(inFormName, userParm, this)
			} );

			// Activity logging is switched on only by this constructor. The no-argument
			// constructor leaves it off and registers no parmlet.
			this.EnableActivity = true;
		}

		/// <summary>
		/// Constructor - no parms
		/// </summary>
		public BaseDialogAdv()
			: base(false)
		{
			InitializeComponent();
		}
		#endregion

		/// <summary>
		/// Designer components are released only on an explicit dispose. The base form is always
		/// disposed.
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
			this.SuspendLayout();
			// 
			// sbarStatus
			// 
			this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
			this.sbarStatus.OptionsBar.DrawDragBorder = false;
			this.sbarStatus.OptionsBar.UseWholeRow = true;
			// 
			// BaseDialogAdv
			// 
			this.ClientSize = new System.Drawing.Size(464, 326);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BaseDialogAdv";
			this.helpBaseForm.SetShowHelp(this, true);
			this.ShowInTaskbar = true;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "";
			((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
			this.ResumeLayout(false);
			}
		#endregion


	}
}
