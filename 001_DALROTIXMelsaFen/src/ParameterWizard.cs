using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DALROTIX.MelsaFen
{
	/// <summary>
	/// Members after Information are numbered implicitly from 1, so inserting one renumbers all
	/// that follow it.
	/// </summary>
	public enum enResultStatus
	{
		/// <summary>
		/// Information
		/// </summary>
		Information = 0,

		/// <summary>
		/// Action was successful
		/// </summary>
		Successful,

		/// <summary>
		/// Action was completed
		/// </summary>
		Completed,

		/// <summary>
		/// Action was skipped
		/// </summary>
		Skipped,

		/// <summary>
		/// Item was deleted
		/// </summary>
		Deleted,

		/// <summary>
		/// Action failed
		/// </summary>
		Failed,

		/// <summary>
		/// Error
		/// </summary>
		Error
	}
}
namespace DALROTIX.MelsaFen
{
	/// <summary>
	/// Superclass for Parameter Wizard Forms, which let the user enable or disable a setting
	/// </summary>
	public class ParameterWizard : BaseDialog
	{
		private System.ComponentModel.IContainer components;
		protected DevExpress.XtraEditors.LabelControl lblTitle;
		protected DevExpress.XtraEditors.LabelControl lblDescription;
		private DevExpress.XtraEditors.RadioGroup rgEnabled;

        /// <summary>
        /// Initializing method, simply calls component
        /// </summary>
		public ParameterWizard()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Calls the setup function
        /// </summary>
		private void ParameterWizard_Load(object sender, System.EventArgs e)
		{
			// Runs once before the form is first shown, so derived wizards fill their labels and
			// initial choice here.
			Setup();
		}

		/// <summary>
		/// Keeps the form open unless the Closeup function allows it to close
		/// </summary>
		private void ParameterWizard_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Abort closes without consulting Closeup; every other close with a chosen setting,
			// including Cancel and the window's close button, must pass Closeup first.
			if (DialogResult == DialogResult.Abort)
				return;
			// With no setting chosen there is nothing for Closeup to check, so the dialog closes.
			if (rgEnabled.EditValue == null)
				return;
			if (!Closeup((bool)rgEnabled.EditValue))
				e.Cancel = true;
		}

        /// <summary>
        /// A base method for showing the setting as enabled or disabled.
        /// </summary>
		protected virtual void EnableDisplay(bool setting)
		{
			// Overrides should call this base method so the radio group keeps showing the chosen
			// setting.
			rgEnabled.EditValue = setting;
		}

        /// <summary>
        /// Place holder function for setting up the wizards.
        /// </summary>
		protected virtual void Setup()
		{
		}

        /// <summary>
        /// Called when the form is done.
        /// </summary>
        /// <returns>
        /// If false, the form will stay open. If it returns true, the form will close down
        /// indicating that the parameter wizard has finished.
        /// </returns>
		protected virtual bool Closeup(bool setting)
		{
			// By default any setting lets the dialog close.
			return true;
		}

        /// <summary>
        /// Updates the display when the selection changes.
        /// </summary>
		private void rgEnabled_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EnableDisplay((bool)rgEnabled.EditValue);
		}

        /// <summary>
        /// Disposes Nicely.
        /// </summary>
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
			this.lblTitle = new DevExpress.XtraEditors.LabelControl();
			this.lblDescription = new DevExpress.XtraEditors.LabelControl();
			this.rgEnabled = new DevExpress.XtraEditors.RadioGroup();
			((System.ComponentModel.ISupportInitialize)(this.rgEnabled.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(113, 244);
			this.btnOK.Text = "Continue";
			this.btnOK.ToolTip = "";
			// 
			// lblTitle
			// 
			this.lblTitle.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Appearance.Options.UseFont = true;
			this.lblTitle.Location = new System.Drawing.Point(37, 29);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(42, 25);
			this.lblTitle.TabIndex = 4;
			this.lblTitle.Text = "Title";
			// 
			// lblDescription
			// 
			this.lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblDescription.Location = new System.Drawing.Point(37, 90);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(261, 32);
			this.lblDescription.TabIndex = 5;
			this.lblDescription.Text = "This is where you can enter a descriptive text that lets us tell the user what to" +
				" do";
			// 
			// rgEnabled
			// 
			this.rgEnabled.Location = new System.Drawing.Point(37, 191);
			this.rgEnabled.Name = "rgEnabled";
			this.rgEnabled.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
																											  new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Enabled"),
																											  new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Disabled")});
			this.rgEnabled.Size = new System.Drawing.Size(278, 27);
			this.rgEnabled.TabIndex = 8;
			this.rgEnabled.SelectedIndexChanged += new System.EventHandler(this.rgEnabled_SelectedIndexChanged);
			// 
			// ParameterWizard
			// 
			this.ClientSize = new System.Drawing.Size(349, 288);
			this.Controls.Add(this.rgEnabled);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.lblTitle);
			this.Name = "ParameterWizard";
			this.helpBaseDialog.SetShowHelp(this, true);
			this.Text = "Preference Setting";
			this.Load += new System.EventHandler(this.ParameterWizard_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ParameterWizard_FormClosing);
			this.Controls.SetChildIndex(this.btnOK, 0);
			this.Controls.SetChildIndex(this.lblTitle, 0);
			this.Controls.SetChildIndex(this.lblDescription, 0);
			this.Controls.SetChildIndex(this.rgEnabled, 0);
			((System.ComponentModel.ISupportInitialize)(this.rgEnabled.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
