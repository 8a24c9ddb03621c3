using System;
using System.Windows.Forms;


namespace DALROTIX.MelsaFen
{
  /// <summary>
  /// This class provides the capability to build a simple setup wizard
  /// which is a seqeunce of steps.
  /// </summary>
  public class ParameterWizard : BaseDialog
  {
    private System.ComponentModel.IContainer components;
		protected DevExpress.XtraEditors.LabelControl lblTitle;
		protected DevExpress.XtraEditors.LabelControl lblDescription;
    private DevExpress.XtraEditors.RadioGroup rgEnabled;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if ( disposing )
      {
        if ( components != null )
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }


    #region Windows Form Designer generated code
    
    /// <summary>
    /// Initialize Designer Components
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
      this.btnOK.Location = new System.Drawing.Point( 113, 244 );
      this.btnOK.Text = "Continue";
      this.btnOK.ToolTip = "";
      // 
      // lblTitle
      // 
      this.lblTitle.Appearance.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
      this.lblTitle.Appearance.Options.UseFont = true;
      this.lblTitle.Location = new System.Drawing.Point( 37, 29 );
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size( 42, 25 );
      this.lblTitle.TabIndex = 4;
      this.lblTitle.Text = "Title";
      // 
      // lblDescription
      // 
      this.lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.lblDescription.Location = new System.Drawing.Point( 37, 90 );
      this.lblDescription.Name = "lblDescription";
      this.lblDescription.Size = new System.Drawing.Size( 261, 32 );
      this.lblDescription.TabIndex = 5;
      this.lblDescription.Text = "This is where you can enter a descriptive text that lets us tell the user what to do";
      // 
      // rgEnabled
      // 
      this.rgEnabled.Location = new System.Drawing.Point( 37, 191 );
      this.rgEnabled.Name = "rgEnabled";
      this.rgEnabled.Properties.Items.AddRange( new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem( true, "Enabled"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem( false, "Disabled")} );
      this.rgEnabled.Size = new System.Drawing.Size( 278, 27 );
      this.rgEnabled.TabIndex = 8;
      this.rgEnabled.SelectedIndexChanged += new System.EventHandler( this.rgEnabled_SelectedIndexChanged );
      // 
      // ParameterWizard
      // 
      this.ClientSize = new System.Drawing.Size( 349, 288 );
      this.Controls.Add( this.rgEnabled );
      this.Controls.Add( this.lblDescription );
      this.Controls.Add( this.lblTitle );
      this.Name = "ParameterWizard";
      this.helpBaseDialog.SetShowHelp( this,  true );
      this.Text = "Preference Setting";
      this.Load += new System.EventHandler( this.ParameterWizard_Load );
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.ParameterWizard_FormClosing );
      this.Controls.SetChildIndex( this.btnOK, 0 );
      this.Controls.SetChildIndex( this.lblTitle, 0 );
      this.Controls.SetChildIndex( this.lblDescription, 0 );
      this.Controls.SetChildIndex( this.rgEnabled, 0 );
      ((System.ComponentModel.ISupportInitialize)(this.rgEnabled.Properties)).EndInit();
      this.ResumeLayout( false );
      this.PerformLayout();

    }

    #endregion
    
    /// <summary>
    /// Constructor for the ParameterWizard class.
    /// </summary>
    public ParameterWizard()
    {
      InitializeComponent();
    }


    private void ParameterWizard_Load(object sender, EventArgs e)
    {
      // Runs on Load, after InitializeComponent has built the controls, so subclasses can fill the
      // labels and choice before the dialog is shown.
      Setup();
    }

    #region Events - General
    /// <summary>
    /// Form Closing event
    /// </summary>
    /// <param name="sender">sender object</param>
    /// <param name="e">arguments</param>
    private void ParameterWizard_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      // Abort closes the dialog without consulting Closeup, so subclasses cannot block an aborted
      // dialog.
      if(DialogResult == DialogResult.Abort)
      {
        return;
      }

      // This runs for every other close, not only Continue, and reads the current choice as a
      // bool; returning false from Closeup keeps the dialog open.
      // With no choice made yet there is nothing to hand to Closeup, so the dialog simply closes.
      if(rgEnabled.EditValue == null)
      {
        return;
      }
      if(!Closeup((bool)rgEnabled.EditValue))
      {
        e.Cancel = true;
      }
    }
    #endregion

    /// <summary>
    /// Toggled whether enabled.
    /// </summary>
    /// <param name="setting">True/False for enabled.</param>
    protected virtual void EnableDisplay(bool setting)
    {
      rgEnabled.EditValue = setting;
    }


    /// <summary>
    /// Setup() -- this is called when the dialog is first loaded
    /// </summary>
    protected virtual void Setup() {
    }


    /// <summary>
    /// Closeup() -- this is called when the dialog is closed by the
    /// user clicking continue
    /// </summary>
    /// <param name="setting">setting is the Enabled setting</param>
    protected virtual bool Closeup(bool setting)
    {
      return true;
    }

    private void rgEnabled_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Routes user changes through the overridable hook, so subclasses can react to the new
      // choice.
      EnableDisplay((bool)rgEnabled.EditValue);
    }
  }
}
