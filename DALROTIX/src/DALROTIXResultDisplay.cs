/*
 * A read-only grid window that lists the rows of a dataResult's ResultData table.
 * DALROTIXResult.Show creates it with a title, save name, user parameters and data, then sets the
 * column captions and opens it modally. On Load, a ParmletGridAdv is built for the grid, under a
 * section name and Excel file name both derived from the save name. It is registered through
 * SetParmlet before activity logging is enabled. The designer marks only Reference, Status and
 * Comment as visible, so the five option columns start hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DALROTIX;

namespace DALROTIX
{
	/// <summary>
	/// Summary description for DALROTIXResultDisplay.
	/// </summary>
	public class DALROTIXResultDisplay : DALROTIX.BaseIIForm
	{
        #region Windows.Forms stuff

		/// <summary>
		/// Held from the constructor until Load, where it is handed to ParmletGridAdv.
		/// </summary>
		private DALROTIXParmUser localUserParm;	// local version of the user's parameters
		/// <summary>
		/// A null or empty value selects the default section and file names in Load.
		/// </summary>
		private string saveName;			// name to save with
        private DevExpress.XtraEditors.SimpleButton btnClose;
        /// <summary>
        /// A designer-time dataset only: the main constructor rebinds the grid to the caller's
        /// table.
        /// </summary>
        private dataResult dataResult1;
        private DevExpress.XtraGrid.GridControl dgResult;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        /// <summary>
        /// Each column is bound to a ResultData field by FieldName, and the heading properties
        /// change only its Caption.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colReference;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colComment;
        private DevExpress.XtraGrid.Columns.GridColumn colOption001;
        private DevExpress.XtraGrid.Columns.GridColumn colOption002;
        private DevExpress.XtraGrid.Columns.GridColumn colOption003;
        private DevExpress.XtraGrid.Columns.GridColumn colOption004;
        private DevExpress.XtraGrid.Columns.GridColumn colOption005;
        private System.ComponentModel.IContainer components;

        /// <summary>
		/// Maintenance use only
		/// </summary>
		private DALROTIXResultDisplay()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        #endregion


		#region Properties



		/// <summary>
		/// Reference Heading overide.
		/// </summary>
		public string ReferenceHeading			{ set { this.colReference.Caption = value; } }

		/// <summary>
		/// Status Heading overide.
		/// </summary>
		public string StatusHeading				{ set { this.colStatus.Caption = value; } }

		/// <summary>
		/// Comment Heading.
		/// </summary>
		public string CommentHeading			{ set { this.colComment.Caption = value; } }

		/// <summary>
		/// Option 001 Heading.
		/// </summary>
		public string Option001Heading			{ set { this.colOption001.Caption = value; } }

		/// <summary>
		/// Option 002 Heading.
		/// </summary>
		public string Option002Heading			{ set { this.colOption002.Caption = value; } }

		/// <summary>
		/// Option 003 Heading.
		/// </summary>
		public string Option003Heading			{ set { this.colOption003.Caption = value; } }

		/// <summary>
		/// Option 004 Heading.
		/// </summary>
		public string Option004Heading			{ set { this.colOption004.Caption = value; } }

		/// <summary>
		/// Option 005 Heading.
		/// </summary>
		public string Option005Heading			{ set { this.colOption005.Caption = value; } }

		#endregion

		#region Constructor

        /// <summary>
		/// Main constructor
		/// </summary>
        public DALROTIXResultDisplay(string title, string insaveName, DALROTIXParmUser inParm, dataResult inData)
			: base(false)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Setup the user's parameters
			this.localUserParm = inParm;

			// Set the data
			this.dgResult.DataSource = inData.ResultData;

			// setup title
			this.Text = title;

			// save name
			this.saveName =  insaveName;

		}

        #endregion

		#region Button Events
        /// <summary>
        /// The caller opens this form with ShowDialog inside a using block, so closing it returns
        /// control there and the form is then disposed.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
		#endregion
		#region Main Events
		/// <summary>
		/// Load runs after the constructor and the caption setters. For example, a saveName of
		/// "Import" gives section "ResultDisplayImport" and file "resultsImport.xls", while null
		/// gives "ResultDisplay" and "results.xls".
		/// </summary>
		private void DALROTIXResultDisplayII_Load(object sender, System.EventArgs e)
		{
			// load the parameters for the grid parm
			string parmSection;

			// Null and empty are treated the same, so no section is named with a bare
			// "ResultDisplay" plus an empty suffix.
			if(saveName==null || saveName=="")
				parmSection = "ResultDisplay";
			else
				parmSection = String.Format("ResultDisplay{0}",saveName);

			// grid
			ParmletGridAdv parmletGrid = new ParmletGridAdv(parmSection,localUserParm, dgResult, this);

			// The Excel file name follows the same suffix rule as the section name, so each save
			// name keeps its own export file.
			if (saveName==null || saveName=="")
				parmletGrid.ExcelFileName = @"results.xls";
			else
				parmletGrid.ExcelFileName = String.Format(@"results{0}.xls",saveName);

			// This is registered only after ExcelFileName is set, so the grid parmlet is fully
			// configured when the base form receives it.
			this.SetParmlet(new ParmletWindow[] { parmletGrid } );

			// set activity logging on
			this.EnableActivity = true;
		}

		#endregion

		#region Component Designer generated code
        /// <summary>
        /// Designer components are disposed only on explicit disposal, then the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.dataResult1 = new DALROTIX.dataResult();
            this.dgResult = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colReference = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colComment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOption001 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOption002 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOption003 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOption004 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOption005 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataResult1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // sbarStatus
            // 
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnClose.Location = new System.Drawing.Point(207, 307);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(62, 20);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.ToolTip = "Close this window";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // dataResult1
            // 
            this.dataResult1.DataSetName = "dataResult";
            this.dataResult1.Locale = new System.Globalization.CultureInfo("en-US");
            this.dataResult1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dgResult
            // 
            this.dgResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgResult.DataSource = this.dataResult1.ResultData;
            this.dgResult.Location = new System.Drawing.Point(0, 3);
            this.dgResult.MainView = this.gridView1;
            this.dgResult.Name = "dgResult";
            this.dgResult.Size = new System.Drawing.Size(484, 298);
            this.dgResult.TabIndex = 7;
            this.dgResult.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colReference,
            this.colStatus,
            this.colComment,
            this.colOption001,
            this.colOption002,
            this.colOption003,
            this.colOption004,
            this.colOption005});
            this.gridView1.GridControl = this.dgResult;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            // 
            // colReference
            // 
            this.colReference.Caption = "Reference";
            this.colReference.FieldName = "Reference";
            this.colReference.Name = "colReference";
            this.colReference.Visible = true;
            this.colReference.VisibleIndex = 0;
            // 
            // colStatus
            // 
            this.colStatus.Caption = "Status";
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 1;
            // 
            // colComment
            // 
            this.colComment.Caption = "Comment";
            this.colComment.FieldName = "Comment";
            this.colComment.Name = "colComment";
            this.colComment.Visible = true;
            this.colComment.VisibleIndex = 2;
            // 
            // colOption001
            // 
            this.colOption001.Caption = "Option001";
            this.colOption001.FieldName = "Option001";
            this.colOption001.Name = "colOption001";
            // 
            // colOption002
            // 
            this.colOption002.Caption = "Option002";
            this.colOption002.FieldName = "Option002";
            this.colOption002.Name = "colOption002";
            // 
            // colOption003
            // 
            this.colOption003.Caption = "Option003";
            this.colOption003.FieldName = "Option003";
            this.colOption003.Name = "colOption003";
            // 
            // colOption004
            // 
            this.colOption004.Caption = "Option004";
            this.colOption004.FieldName = "Option004";
            this.colOption004.Name = "colOption004";
            // 
            // colOption005
            // 
            this.colOption005.Caption = "Option005";
            this.colOption005.FieldName = "Option005";
            this.colOption005.Name = "colOption005";
            // 
            // DALROTIXResultDisplayII
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(484, 364);
            this.Controls.Add(this.dgResult);
            this.Controls.Add(this.btnClose);
            this.Name = "DALROTIXResultDisplayII";
            this.helpBaseForm.SetShowHelp(this, true);
            this.ShowInTaskbar = true;
            this.Text = "Results";
            this.Load += new System.EventHandler(this.DALROTIXResultDisplayII_Load);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.dgResult, 0);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataResult1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion



	}
}
