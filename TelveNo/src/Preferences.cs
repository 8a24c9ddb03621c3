using System.ComponentModel;
using DevExpress.XtraVerticalGrid.Rows;

namespace DALROTIX
{
	/// <summary>
	/// Preferences dialog: the settings are rows of a vertical grid, under a General category and
	/// the categories a program adds. When the dialog closes, PrefClose writes the rows back into
	/// the company parameters, which are then saved unless PrefClose cancelled the close.
	/// </summary>
	public class Preferences : BaseDialog
	{
		private System.ComponentModel.IContainer components = null;
		protected DevExpress.XtraVerticalGrid.VGridControl vgPreferences;
		protected CategoryRow catGeneral;
		private TelveNoParm companyParm;

		public Preferences(TelveNoParm inParm)
		{
			InitializeComponent();
			companyParm = inParm;
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.vgPreferences = new DevExpress.XtraVerticalGrid.VGridControl();
			this.catGeneral = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			((System.ComponentModel.ISupportInitialize)(this.vgPreferences)).BeginInit();
			this.SuspendLayout();
			// 
			// vgPreferences
			// 
			this.vgPreferences.Location = new System.Drawing.Point(7, 7);
			this.vgPreferences.Name = "vgPreferences";
			this.vgPreferences.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
			this.catGeneral});
			this.vgPreferences.Size = new System.Drawing.Size(336, 120);
			this.vgPreferences.TabIndex = 0;
			// 
			// catGeneral
			// 
			this.catGeneral.Name = "catGeneral";
			this.catGeneral.Properties.Caption = "General";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(136, 135);
			// 
			// Preferences
			// 
			this.ClientSize = new System.Drawing.Size(350, 170);
			this.Controls.Add(this.vgPreferences);
			this.Name = "Preferences";
			this.helpBaseDialog.SetShowHelp(this, true);
			this.Text = "Preferences";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Preferences_Closing);
			this.Controls.SetChildIndex(this.vgPreferences, 0);
			((System.ComponentModel.ISupportInitialize)(this.vgPreferences)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Writes the rows back into the parameters; set e.Cancel to keep the dialog open.
		/// </summary>
		protected virtual void PrefClose(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void Preferences_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			PrefClose(sender, e);
			if (!e.Cancel)
			{
				companyParm.Save();
			}
		}
	}
}
