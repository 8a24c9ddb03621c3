/*
 * Shows vendors in a grid and a type-ahead box that read the same binding source, and reports the
 * user's choice through the Changed event. Setup binds either the caller's dataset or a full
 * vendor list loaded through the session. Select or a double-click re-fetches the chosen vendor by
 * its VendorName and raises Changed with all false. All raises Changed with a fresh, unloaded
 * Vendor and all true. Typing in the lookup box moves the grid's focus to the matching vendor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;

using DALROTIX.Quick;



namespace DALROTIX
{
	/// <summary>
	/// Vendor picker: a grid and a type-ahead box share one binding source. Setup must run before
	/// Select or All is clicked, since both handlers read companyParm.
	/// </summary>
	public class VendorLookup : System.Windows.Forms.UserControl
	{
		// General
        private DevExpress.XtraEditors.GroupControl groupVendorLookup;
        /// <summary>
        /// Its MainView is gridViewVendor, which btnSelect_Click reads to find the selected rows.
        /// </summary>
        private DevExpress.XtraGrid.GridControl dgVendor;
        private DevExpress.XtraGrid.Columns.GridColumn colFullName;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colLastName;
        private DevExpress.XtraGrid.Columns.GridColumn colFirstName;
        private DevExpress.XtraGrid.Columns.GridColumn colEmail;
        private DevExpress.XtraGrid.Columns.GridColumn colAccountNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colPreferredPaymentMethod;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn colSalutation;
        private DevExpress.XtraGrid.Columns.GridColumn colMiddleName;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone;
        private DevExpress.XtraGrid.Columns.GridColumn colAltPhone;
        private DevExpress.XtraGrid.Columns.GridColumn colFax;
        private DevExpress.XtraGrid.Columns.GridColumn colContact;
        private DevExpress.XtraGrid.Columns.GridColumn colAltContact;
        private DevExpress.XtraGrid.Columns.GridColumn colTerms;
        private DevExpress.XtraGrid.Columns.GridColumn colNotes;
        private DevExpress.XtraEditors.SimpleButton btnSelect;
        private System.ComponentModel.IContainer components;

		// Quick Objects
		private DALROTIX.Quick.Vendor workVendor;

		// Parms
		private CCRQParmCommon companyParm;

		// State
		private bool isSetup = false;
        /// <summary>
        /// Public so a host can move focus here, as VendorLookupForm does when it loads.
        /// </summary>
        public DevExpress.XtraEditors.LookUpEdit lookUpVendor;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewVendor;
        private DevExpress.XtraEditors.SimpleButton btnAll;
        public BindingSource bindingSourceVendor;
        /// <summary>
        /// Setup replaces this designer-created instance with the dataset it binds.
        /// </summary>
        private DALROTIXQuickVendor dsVendor; //Dataset

        /// <summary>
        /// Backing field for AllowAllLookup; it starts false, matching btnAll being hidden in the
        /// designer.
        /// </summary>
        private bool _AllowAllLookup = false;
		#region Event Signatures

		// VendorLookup
		public delegate void ChangedEventHandler(object sender, VendorLookupEventArgs args);

		#endregion

		#region Events

		// VendorLookup
		public class VendorLookupEventArgs : EventArgs
		{
			// General
			// The selected Vendor
			public readonly Vendor selected;
			/// <summary>
			/// True if user selected all
			/// </summary>
            public readonly bool all;
            /// <summary>
            /// In the handlers shown, selected is never null. When all is true it is an unloaded
            /// placeholder.
            /// </summary>
            public VendorLookupEventArgs(Vendor selected, bool all)
			{
				// Both fields are readonly, so a listener sees exactly what the raiser passed.
				this.selected = selected;
                this.all = all;
			}
		}

		#endregion

		#region Delegate Maintenance

		// VendorLookup
        public event ChangedEventHandler Changed;
		protected virtual void OnChanged(VendorLookupEventArgs e)
		{
			// With no subscribers, raising the event does nothing.
			if (Changed != null)
				Changed(this, e);
		}

		#endregion

		public VendorLookup()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.groupVendorLookup = new DevExpress.XtraEditors.GroupControl();
            this.btnAll = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpVendor = new DevExpress.XtraEditors.LookUpEdit();
            this.bindingSourceVendor = new System.Windows.Forms.BindingSource();
            this.btnSelect = new DevExpress.XtraEditors.SimpleButton();
            this.dgVendor = new DevExpress.XtraGrid.GridControl();
            this.gridViewVendor = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFullName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFirstName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccountNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPreferredPaymentMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalutation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMiddleName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAltPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAltContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTerms = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNotes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dsVendor = new DALROTIX.DALROTIXQuickVendor();
            ((System.ComponentModel.ISupportInitialize)(this.groupVendorLookup)).BeginInit();
            this.groupVendorLookup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpVendor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceVendor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgVendor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVendor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsVendor)).BeginInit();
            this.SuspendLayout();
            // 
            // groupVendorLookup
            // 
            this.groupVendorLookup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupVendorLookup.Controls.Add(this.btnAll);
            this.groupVendorLookup.Controls.Add(this.lookUpVendor);
            this.groupVendorLookup.Controls.Add(this.btnSelect);
            this.groupVendorLookup.Controls.Add(this.dgVendor);
            this.groupVendorLookup.Location = new System.Drawing.Point(0, 0);
            this.groupVendorLookup.Name = "groupVendorLookup";
            this.groupVendorLookup.Size = new System.Drawing.Size(400, 281);
            this.groupVendorLookup.TabIndex = 0;
            this.groupVendorLookup.Text = "Vendor Lookup";
            // 
            // btnAll
            // 
            this.btnAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAll.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAll.Location = new System.Drawing.Point(40, 258);
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new System.Drawing.Size(75, 23);
            this.btnAll.TabIndex = 3;
            this.btnAll.Text = "All";
            this.btnAll.ToolTip = "Select \"All\" vendors";
            this.btnAll.Visible = false;
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // lookUpVendor
            // 
            this.lookUpVendor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lookUpVendor.Location = new System.Drawing.Point(121, 233);
            this.lookUpVendor.Name = "lookUpVendor";
            this.lookUpVendor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpVendor.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("VendorName", "Vendor Name", 72, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.lookUpVendor.Properties.DataSource = this.bindingSourceVendor;
            this.lookUpVendor.Properties.DisplayMember = "VendorName";
            this.lookUpVendor.Properties.NullText = "";
            this.lookUpVendor.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.lookUpVendor.Properties.ValueMember = "VendorName";
            this.lookUpVendor.Size = new System.Drawing.Size(257, 22);
            this.lookUpVendor.TabIndex = 0;
            this.lookUpVendor.EditValueChanged += new System.EventHandler(this.lookUpEdit1_EditValueChanged);
            // 
            // btnSelect
            // 
            this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSelect.Enabled = false;
            this.btnSelect.Location = new System.Drawing.Point(40, 232);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = "Select";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // dgVendor
            // 
            this.dgVendor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgVendor.DataSource = this.bindingSourceVendor;
            this.dgVendor.Location = new System.Drawing.Point(8, 24);
            this.dgVendor.MainView = this.gridViewVendor;
            this.dgVendor.Name = "dgVendor";
            this.dgVendor.Size = new System.Drawing.Size(384, 203);
            this.dgVendor.TabIndex = 2;
            this.dgVendor.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewVendor});
            // 
            // gridViewVendor
            // 
            this.gridViewVendor.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFullName,
            this.colName,
            this.colCompanyName,
            this.colLastName,
            this.colFirstName,
            this.colEmail,
            this.colAccountNumber,
            this.colPreferredPaymentMethod,
            this.colIsActive,
            this.colSalutation,
            this.colMiddleName,
            this.colPhone,
            this.colAltPhone,
            this.colFax,
            this.colContact,
            this.colAltContact,
            this.colTerms,
            this.colNotes});
            this.gridViewVendor.GridControl = this.dgVendor;
            this.gridViewVendor.Name = "gridViewVendor";
            this.gridViewVendor.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewVendor.OptionsBehavior.Editable = false;
            this.gridViewVendor.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colFullName
            // 
            this.colFullName.Caption = "Company";
            this.colFullName.FieldName = "VendorName";
            this.colFullName.Name = "colFullName";
            this.colFullName.OptionsColumn.AllowEdit = false;
            this.colFullName.OptionsColumn.ReadOnly = true;
            this.colFullName.Visible = true;
            this.colFullName.VisibleIndex = 0;
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            // 
            // colCompanyName
            // 
            this.colCompanyName.Caption = "CompanyName";
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.Visible = true;
            this.colCompanyName.VisibleIndex = 1;
            // 
            // colLastName
            // 
            this.colLastName.Caption = "LastName";
            this.colLastName.FieldName = "LastName";
            this.colLastName.Name = "colLastName";
            // 
            // colFirstName
            // 
            this.colFirstName.Caption = "FirstName";
            this.colFirstName.FieldName = "FirstName";
            this.colFirstName.Name = "colFirstName";
            // 
            // colEmail
            // 
            this.colEmail.Caption = "Email";
            this.colEmail.FieldName = "Email";
            this.colEmail.Name = "colEmail";
            // 
            // colAccountNumber
            // 
            this.colAccountNumber.Caption = "AccountNumber";
            this.colAccountNumber.FieldName = "AccountNumber";
            this.colAccountNumber.Name = "colAccountNumber";
            // 
            // colPreferredPaymentMethod
            // 
            this.colPreferredPaymentMethod.Caption = "PreferredPaymentMethod";
            this.colPreferredPaymentMethod.FieldName = "PreferredPaymentMethod";
            this.colPreferredPaymentMethod.Name = "colPreferredPaymentMethod";
            // 
            // colIsActive
            // 
            this.colIsActive.Caption = "IsActive";
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            // 
            // colSalutation
            // 
            this.colSalutation.Caption = "Salutation";
            this.colSalutation.FieldName = "Salutation";
            this.colSalutation.Name = "colSalutation";
            // 
            // colMiddleName
            // 
            this.colMiddleName.Caption = "MiddleName";
            this.colMiddleName.FieldName = "MiddleName";
            this.colMiddleName.Name = "colMiddleName";
            // 
            // colPhone
            // 
            this.colPhone.Caption = "Phone";
            this.colPhone.FieldName = "Phone";
            this.colPhone.Name = "colPhone";
            this.colPhone.Visible = true;
            this.colPhone.VisibleIndex = 2;
            // 
            // colAltPhone
            // 
            this.colAltPhone.Caption = "AltPhone";
            this.colAltPhone.FieldName = "AltPhone";
            this.colAltPhone.Name = "colAltPhone";
            // 
            // colFax
            // 
            this.colFax.Caption = "Fax";
            this.colFax.FieldName = "Fax";
            this.colFax.Name = "colFax";
            // 
            // colContact
            // 
            this.colContact.Caption = "Contact";
            this.colContact.FieldName = "Contact";
            this.colContact.Name = "colContact";
            this.colContact.Visible = true;
            this.colContact.VisibleIndex = 3;
            // 
            // colAltContact
            // 
            this.colAltContact.Caption = "AltContact";
            this.colAltContact.FieldName = "AltContact";
            this.colAltContact.Name = "colAltContact";
            // 
            // colTerms
            // 
            this.colTerms.Caption = "Terms";
            this.colTerms.FieldName = "Terms";
            this.colTerms.Name = "colTerms";
            // 
            // colNotes
            // 
            this.colNotes.Caption = "Notes";
            this.colNotes.FieldName = "Notes";
            this.colNotes.Name = "colNotes";
            // 
            // dsVendor
            // 
            this.dsVendor.DataSetName = "DALROTIXQuickVendor";
            this.dsVendor.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // VendorLookup
            // 
            this.Controls.Add(this.groupVendorLookup);
            this.Name = "VendorLookup";
            this.Size = new System.Drawing.Size(400, 284);
            ((System.ComponentModel.ISupportInitialize)(this.groupVendorLookup)).EndInit();
            this.groupVendorLookup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpVendor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceVendor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgVendor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVendor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsVendor)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        /// <summary>
        /// Double-clicking a row acts exactly like pressing Select.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // btnSelect_Click never reads sender, so passing the grid view's sender is harmless.
            btnSelect_Click(sender, e);
        }
		/// <summary>
		/// All sends a newly constructed Vendor that was never looked up, with all set to true.
		/// Handlers should test all before reading selected.
		/// </summary>
		private void btnAll_Click(object sender, EventArgs e)
		{
            // A problem - if the set grid cell is selected, there may
            // not be a Vendor record available

            Vendor temp =
                new Vendor(companyParm.ApplicationParm.CurrentSession);
            // No Find is run on temp, so its fields are whatever a new Vendor holds.
            VendorLookupEventArgs args = new VendorLookupEventArgs(temp, true);
            OnChanged(args);
		}
		/// <summary>Invoked if the "Select" button has been pressed</summary>
		private void btnSelect_Click(object sender, EventArgs e)
		{
			// Stays empty when no usable row is selected, and in that case Find is never reached.
			string	vendorName = "";
            int[] selRows;
            // A fresh Vendor on each click, so a record already handed to a listener is not
            // overwritten by a later selection.
            DALROTIX.Quick.Vendor workVendor =
                new DALROTIX.Quick.Vendor(companyParm.ApplicationParm.CurrentSession);

            // The cast holds because the designer sets MainView to a GridView.
            GridView view = (GridView)dgVendor.MainView;
            if (view != null)
            {
              // When several rows are selected, only the first one is used.
              selRows = view.GetSelectedRows();
              // The null test skips a selected handle that has no DataRow behind it, such as a
              // group row.
              if (selRows != null && selRows.Length > 0 && view.GetDataRow(selRows[0]) != null)
              {
                System.Data.DataRow row = view.GetDataRow(selRows[0]);
                // This name is the only key passed to the Find below.
                vendorName = (string)row["VendorName"];

                // The vendor is fetched again by its name. Changed is raised only when this Find
                // succeeds, so a failed lookup reports nothing and closes nothing.
                if (workVendor.Find(
                  new Filter(enFilterType.EQUALS, vendorName),
                  new Filter(new DALROTIXGuidCustom())))
                {
                    // The local workVendor is handed out, not the field of the same name.
                    VendorLookupEventArgs args = new VendorLookupEventArgs(workVendor, false);
                    OnChanged(args);
                }
              }
            }
            // After a click the button carries Cancel instead of the designer's OK as its dialog
            // result, and it keeps Cancel for later clicks.
            this.btnSelect.DialogResult = DialogResult.Cancel;
		}
		/// <summary>Use a user-built dataset for the form's data</summary>
        public void Setup(CCRQParmCommon inParm, DALROTIXQuickVendor inDataset)
		{
			try
			{
				// Kept so btnSelect_Click and btnAll_Click can reach the current session.
				companyParm = inParm;
				// The field is used here only to load the list; btnSelect_Click declares its own
				// local Vendor of the same name.
				workVendor = new Vendor(companyParm.ApplicationParm.CurrentSession);
                
                // With no dataset given, every vendor is loaded, active or not.
                if (inDataset == null)
                    dsVendor = workVendor.DataList(new Filter(enActiveStatus.ALL));
                else
                    dsVendor = inDataset;

                // The grid and the lookup box both read this binding source, which keeps the
                // lookup's row index valid for the grid in lookUpEdit1_EditValueChanged.
                bindingSourceVendor.DataSource = dsVendor.VendorData;

				// Reached only after binding succeeds, so an exception above leaves IsSetup as it
				// was.
				isSetup = true;

                // Select stays disabled when the list is empty.
                if (dsVendor.VendorData.Count > 0)
                {
                    // The designer starts Select disabled, and only this line enables it, so
                    // Select works only after a Setup that finds at least one row.
                    btnSelect.Enabled = true;
                }
            }
			catch(Exception e)
			{
				// Failures are logged, then rethrown as error 4000 with the original exception as
				// the inner exception.
				DALROTIXInfo.CurrentLogger.logCritical(e.Message);
				throw new DALROTIXException(4000, "Cannot set up the Vendor Lookup function", e);
			}
		}

		#region Public Property Definitions

		/// <summary>The contained DataGrid control</summary>
		public GridControl	DataGrid
		{
			get
			{
				// Exposed so a host can attach grid layout settings, as VendorLookupForm does with
				// ParmletGridAdv.
				return dgVendor;
			}
		}
		/// <summary>True if the sub-system has been Setup()</summary>
		public bool	IsSetup
		{
			// Becomes true only once Setup has bound a dataset.
			get { return isSetup; }
		}

		/// <summary>Sets Visibility of data grid caption</summary>
		public bool CaptionVisible 
		{ 
			set
			{
				// Hides or shows the group's title bar; VendorLookupForm sets it to false on Load.
				groupVendorLookup.ShowCaption = value;
			}
		}
        /// <summary>
        /// If set to true, the "All" button will be enabled
        /// </summary>
        public bool AllowAllLookup
        {
            // Reads the stored flag, not btnAll.Visible, so it reports the value last assigned.
            get { return _AllowAllLookup; }
            set
            {
                // Stored before the button is changed, so the getter and the button agree.
                _AllowAllLookup = value;
                // Only visibility is switched; the button is otherwise always usable.
                btnAll.Visible = value;
            }
        }
		#endregion

		/// <summary>Invoked to "scoot" to a new position in the datagrid</summary>
		private void lookUpEdit1_EditValueChanged(object sender, EventArgs e)
		{
			// EditValue holds a vendor name because ValueMember is VendorName. The data source
			// index must be converted to a grid row handle, since the two differ once the grid is
			// sorted or grouped.
			int	rowNum = lookUpVendor.Properties.GetDataSourceRowIndex(
				"VendorName", lookUpVendor.EditValue);
			// The data source index is turned into a row handle before focusing. For example, if
			// the vendor is the sixth row in the source (index 5) and the grid is sorted so it
			// shows third, GetRowHandle(5) returns the handle of that third visible row.
			gridViewVendor.FocusedRowHandle = gridViewVendor.GetRowHandle(rowNum);
		}
	}
}
