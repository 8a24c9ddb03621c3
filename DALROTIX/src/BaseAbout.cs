using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DALROTIX
{
	/// <summary>
	/// BaseDialog child that provides an about box.
	/// </summary>
	public class BaseAbout : BaseDialog
	{
		/// <summary>
		/// These labels are written only through the setter properties at the end of the class, so
		/// set them after construction.
		/// </summary>
		Label lblProduct;
		Label lblVersion;
		Label lblCopyright;
		PictureBox pictureBox1;
		Label lblUser;
		Label lblCompany;
		Label lblSerial;
		/// <summary>
		/// Its EditValue holds the link target, while the caption text is what the user sees.
		/// </summary>
		private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Main constructor
		/// </summary>
		/// <param name="helpFileName">String containing file name for help</param>
		public BaseAbout(string helpFileName)
			: base(helpFileName)
		{
			// This must run before any control is touched, and it also repositions the inherited
			// btnOK.
			InitializeComponent();

			System.Drawing.Icon inIcon = DALROTIXFormControl.GetIcon();
			// When no icon is returned, the form keeps whatever icon it already had.
			if(inIcon!=null)
				this.Icon = inIcon;
		
			}

		/// <summary>
		/// Constructor - no arguments, HTML only help
		/// </summary>
		public BaseAbout()
		{
			// This path relies on BaseDialog's parameterless constructor and then applies the same
			// icon logic.
			InitializeComponent();

			System.Drawing.Icon inIcon = DALROTIXFormControl.GetIcon();
			if(inIcon!=null)
				this.Icon = inIcon;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal, before the base class
			// cleans up.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseAbout));
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblUser = new System.Windows.Forms.Label();
			this.lblCompany = new System.Windows.Forms.Label();
			this.lblSerial = new System.Windows.Forms.Label();
			this.hyperLinkEdit1 = new DevExpress.XtraEditors.HyperLinkEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(170, 403);
			this.btnOK.Size = new System.Drawing.Size(90, 29);
			// 
			// lblProduct
			// 
			this.lblProduct.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProduct.Location = new System.Drawing.Point(7, 7);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(293, 27);
			this.lblProduct.TabIndex = 1;
			this.lblProduct.Text = "Product";
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(13, 35);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(193, 21);
			this.lblVersion.TabIndex = 2;
			this.lblVersion.Text = "Version";
			// 
			// lblCopyright
			// 
			this.lblCopyright.Location = new System.Drawing.Point(13, 56);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size(294, 14);
			this.lblCopyright.TabIndex = 3;
			this.lblCopyright.Text = "Copyright";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(82, 163);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(195, 156);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			// 
			// lblUser
			// 
			this.lblUser.Location = new System.Drawing.Point(13, 98);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(294, 14);
			this.lblUser.TabIndex = 5;
			this.lblUser.Text = "User:";
			// 
			// lblCompany
			// 
			this.lblCompany.Location = new System.Drawing.Point(13, 77);
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Size = new System.Drawing.Size(294, 14);
			this.lblCompany.TabIndex = 6;
			this.lblCompany.Text = "Company:";
			// 
			// lblSerial
			// 
			this.lblSerial.Location = new System.Drawing.Point(13, 119);
			this.lblSerial.Name = "lblSerial";
			this.lblSerial.Size = new System.Drawing.Size(294, 14);
			this.lblSerial.TabIndex = 7;
			this.lblSerial.Text = "Serial:";
			// 
			// hyperLinkEdit1
			// 
			this.hyperLinkEdit1.EditValue = "http://support.example/Support.htm";
			this.hyperLinkEdit1.Location = new System.Drawing.Point(13, 140);
			this.hyperLinkEdit1.Name = "hyperLinkEdit1";
			this.hyperLinkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.hyperLinkEdit1.Properties.Caption = "Contact Technical Support";
			this.hyperLinkEdit1.Size = new System.Drawing.Size(200, 18);
			this.hyperLinkEdit1.TabIndex = 8;
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(73, 325);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(213, 13);
			this.labelControl1.TabIndex = 9;
			this.labelControl1.Text = "a division of Bluefield Systems";
			// 
			// BaseAbout
			// 
			this.Appearance.BackColor = System.Drawing.Color.White;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(442, 442);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.hyperLinkEdit1);
			this.Controls.Add(this.lblSerial);
			this.Controls.Add(this.lblCompany);
			this.Controls.Add(this.lblUser);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lblCopyright);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblProduct);
			this.Name = "BaseAbout";
			this.helpBaseDialog.SetShowHelp(this, true);
			this.Text = "About";
			this.Controls.SetChildIndex(this.btnOK, 0);
			this.Controls.SetChildIndex(this.lblProduct, 0);
			this.Controls.SetChildIndex(this.lblVersion, 0);
			this.Controls.SetChildIndex(this.lblCopyright, 0);
			this.Controls.SetChildIndex(this.pictureBox1, 0);
			this.Controls.SetChildIndex(this.lblUser, 0);
			this.Controls.SetChildIndex(this.lblCompany, 0);
			this.Controls.SetChildIndex(this.lblSerial, 0);
			this.Controls.SetChildIndex(this.hyperLinkEdit1, 0);
			this.Controls.SetChildIndex(this.labelControl1, 0);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

			}
		#endregion

		/// <summary>
		/// Set product label.
		/// </summary>
		public string Product			{ set{ this.lblProduct.Text = value; } }

		/// <summary>
		/// Set version label.
		/// </summary>
		public string Version			{ set{ this.lblVersion.Text = "Version: " + value; } }

		/// <summary>
		/// Set copyright.
		/// </summary>
		public string CopyRight			{ set{ this.lblCopyright.Text = value; } }

		/// <summary>
		/// Set registered company label.
		/// </summary>
		public string RegisteredCompany	{ set{ this.lblCompany.Text = "Registered To: "+value; } }

		/// <summary>
		/// Set registered user label.
		/// </summary>
		public string RegisteredUser	{ set{ this.lblUser.Text = "User: "+value; } }

		/// <summary>
		/// Set registered serial number label.
		/// </summary>
		public string RegisteredSerial	{ set{ this.lblSerial.Text = "Serial No: "+value; } }
	}
}
