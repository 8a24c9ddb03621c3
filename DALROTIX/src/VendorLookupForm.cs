/*
 * Shows a VendorLookup control as a dialog and reports the vendor the user picks. The public
 * constructor hands the company parm and vendor data to the control. When the control raises
 * Changed, the form stores the selected vendor and the "all" flag, sets DialogResult to OK and
 * closes. The caller then reads SelectedVendor and FoundAll. On load, a grid parmlet is attached
 * to the control's grid when a company parm exists, and focus moves to the vendor lookup box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DALROTIX.Quick;

namespace DALROTIX
{
    public class VendorLookupForm : BaseIIForm
    {
		// General
		private System.ComponentModel.IContainer components;

		// Quick Objects
		private DALROTIX.Quick.Vendor	foundVendor;

		// Parms
		private CCRQParmCommon companyParm;
        private VendorLookup vendorLookup1;
        
        public bool FoundAll { get; set; }

		private VendorLookupForm() : base()
		{
            InitializeComponent();
            AllowAllLookup = false;
            FoundAll = false;
        }
		public VendorLookupForm(CCRQParmCommon inParm, DALROTIXQuickVendor inData 
			) : base(false)
		{
			// Required for Windows Form Designer support
			InitializeComponent();
            AllowAllLookup = false;
            FoundAll = false;
			companyParm = inParm;

            vendorLookup1.Setup(inParm, inData);

			// Cancel stays the result unless the Changed handler runs, so closing the window any
			// other way reports no selection.
			this.DialogResult = DialogResult.Cancel;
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.vendorLookup1 = new VendorLookup();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            this.SuspendLayout();
            // 
            // sbarStatus
            // 
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            // 
            // vendorLookup1
            // 
            this.vendorLookup1.AllowAllLookup = false;
            this.vendorLookup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vendorLookup1.Location = new System.Drawing.Point(0, 0);
            this.vendorLookup1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.vendorLookup1.Name = "vendorLookup1";
            this.vendorLookup1.Size = new System.Drawing.Size(442, 276);
            this.vendorLookup1.TabIndex = 9;
            this.vendorLookup1.Changed += new DALROTIX.VendorLookup.ChangedEventHandler(this.vendorLookup1_Changed);
            // 
            // VendorLookupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(442, 302);
            this.Controls.Add(this.vendorLookup1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "VendorLookupForm";
            this.helpBaseForm.SetShowHelp(this, true);
            this.Text = "Vendor Lookup";
            this.Load += new System.EventHandler(this.VendorLookupForm_Load);
            this.Controls.SetChildIndex(this.vendorLookup1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

		#region Public Property Overrides
		public string FormTitle {
			set { this.Text = value; }
		}
		#endregion
        
        private void vendorLookup1_Changed(object sender, VendorLookup.VendorLookupEventArgs args)
        {
            foundVendor = args.selected;
            this.FoundAll = args.all;
            // OK is set before Close, so a caller that sees OK finds SelectedVendor and FoundAll
            // already filled.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void VendorLookupForm_Load(object sender, EventArgs e)
        {
            // The private constructor leaves companyParm null, so a form built that way gets no
            // grid parmlet.
            if (companyParm != null)
            {
                ParmletGridAdv dgParm = new ParmletGridAdv("VendorLookupForm",
                    companyParm.ApplicationParm, vendorLookup1.DataGrid, this);

                this.SetParmlet(dgParm);
            }
            vendorLookup1.CaptionVisible = false;
            vendorLookup1.lookUpVendor.Focus();
            FoundAll = false;
        }

		#region Public Property Definitions
		/// <summary>The found Vendor after the search is over</summary>
		public DALROTIX.Quick.Vendor SelectedVendor
		{
			get { return foundVendor; }
		}
        /// <summary>
        /// Stored only on the inner control, which exists only after InitializeComponent; both
        /// constructors call that first and then set this to false.
        /// </summary>
        public bool AllowAllLookup
        {
            get { return vendorLookup1.AllowAllLookup; }
            set { vendorLookup1.AllowAllLookup = value; }
        }
		#endregion
    }
}
