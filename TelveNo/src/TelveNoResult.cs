/*
 * Shows import messages read-only in a grid with a Close button. The constructor binds the grid
 * straight to the ResultData table passed in, so the grid shows that table's own rows. On Load, a
 * ParmletGridAdv ties the grid to the user's parameters and names its Excel export file. The grid
 * columns match the ResultData fields by name.
 */
using System;
using System.Windows.Forms;

namespace DALROTIX
{
	/// <summary>
	/// Shows the results of a TELBEBEX import, one row per message of DataTELBEBEX.ResultData,
	/// with the job and customer each message belongs to.
	/// </summary>
	public class TelveNoResult : DALROTIX.BaseIIForm
	{
		/// <summary>
		/// Kept from the constructor for the Load handler, which needs its ApplicationParm.
		/// </summary>
		private TelveNoParm companyParm;
		private DevExpress.XtraEditors.SimpleButton btnClose;
		private DevExpress.XtraGrid.GridControl dgResult;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn colType;
		private DevExpress.XtraGrid.Columns.GridColumn colMessage;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colCompanyCode;
		private DevExpress.XtraGrid.Columns.GridColumn colCustomerCode;
		private DevExpress.XtraGrid.Columns.GridColumn colTELBEBEXJobID;
		private DevExpress.XtraGrid.Columns.GridColumn colTELBEBEXJobNo;
		private System.ComponentModel.IContainer components = null;

		public TelveNoResult(TelveNoParm inParm, DataTELBEBEX inData)
			: base(false)
		{
			// Must run first, because dgResult does not exist until InitializeComponent creates
			// it.
			InitializeComponent();
			companyParm = inParm;
			this.dgResult.DataSource = inData.ResultData;
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The grid layout and its Excel export are kept with the user's parameters, as in
		/// DALROTIXResultDisplay.
		/// </summary>
		private void TelveNoResult_Load(object sender, System.EventArgs e)
		{
			ParmletGridAdv parmletGrid = new ParmletGridAdv("TelveNoResult", companyParm.ApplicationParm, dgResult, this);
			parmletGrid.ExcelFileName = @"resultsTELBEBEX.xls";
			this.SetParmlet(new ParmletWindow[] { parmletGrid } );
			this.EnableActivity = true;
		}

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

		#region Component Designer generated code
		/// <summary>
		/// The view is set not editable, so the messages cannot be changed in the grid.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnClose = new DevExpress.XtraEditors.SimpleButton();
			this.dgResult = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMessage = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCompanyCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCustomerCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTELBEBEXJobID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTELBEBEXJobNo = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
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
			this.btnClose.Location = new System.Drawing.Point(307, 307);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(62, 20);
			this.btnClose.TabIndex = 6;
			this.btnClose.Text = "Close";
			this.btnClose.ToolTip = "Close this window";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// dgResult
			// 
			this.dgResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dgResult.Location = new System.Drawing.Point(0, 3);
			this.dgResult.MainView = this.gridView1;
			this.dgResult.Name = "dgResult";
			this.dgResult.Size = new System.Drawing.Size(684, 298);
			this.dgResult.TabIndex = 7;
			this.dgResult.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colType,
			this.colMessage,
			this.colDescription,
			this.colCompanyCode,
			this.colCustomerCode,
			this.colTELBEBEXJobID,
			this.colTELBEBEXJobNo});
			this.gridView1.GridControl = this.dgResult;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.Editable = false;
			// 
			// colType
			// 
			this.colType.Caption = "Type";
			this.colType.FieldName = "Type";
			this.colType.Name = "colType";
			this.colType.Visible = true;
			this.colType.VisibleIndex = 0;
			// 
			// colMessage
			// 
			this.colMessage.Caption = "Message";
			this.colMessage.FieldName = "Message";
			this.colMessage.Name = "colMessage";
			this.colMessage.Visible = true;
			this.colMessage.VisibleIndex = 1;
			// 
			// colDescription
			// 
			this.colDescription.Caption = "Description";
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			this.colDescription.Visible = true;
			this.colDescription.VisibleIndex = 2;
			// 
			// colCompanyCode
			// 
			this.colCompanyCode.Caption = "Company Code";
			this.colCompanyCode.FieldName = "CompanyCode";
			this.colCompanyCode.Name = "colCompanyCode";
			this.colCompanyCode.Visible = true;
			this.colCompanyCode.VisibleIndex = 3;
			// 
			// colCustomerCode
			// 
			this.colCustomerCode.Caption = "Customer Code";
			this.colCustomerCode.FieldName = "CustomerCode";
			this.colCustomerCode.Name = "colCustomerCode";
			this.colCustomerCode.Visible = true;
			this.colCustomerCode.VisibleIndex = 4;
			// 
			// colTELBEBEXJobID
			// 
			this.colTELBEBEXJobID.Caption = "Job ID";
			this.colTELBEBEXJobID.FieldName = "TELBEBEXJobID";
			this.colTELBEBEXJobID.Name = "colTELBEBEXJobID";
			this.colTELBEBEXJobID.Visible = true;
			this.colTELBEBEXJobID.VisibleIndex = 5;
			// 
			// colTELBEBEXJobNo
			// 
			this.colTELBEBEXJobNo.Caption = "Job #";
			this.colTELBEBEXJobNo.FieldName = "TELBEBEXJobNo";
			this.colTELBEBEXJobNo.Name = "colTELBEBEXJobNo";
			this.colTELBEBEXJobNo.Visible = true;
			this.colTELBEBEXJobNo.VisibleIndex = 6;
			// 
			// TelveNoResult
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(684, 364);
			this.Controls.Add(this.dgResult);
			this.Controls.Add(this.btnClose);
			this.Name = "TelveNoResult";
			this.helpBaseForm.SetShowHelp(this, true);
			this.ShowInTaskbar = true;
			this.Text = "TELBEBEX Import Results";
			this.Load += new System.EventHandler(this.TelveNoResult_Load);
			this.Controls.SetChildIndex(this.btnClose, 0);
			this.Controls.SetChildIndex(this.dgResult, 0);
			((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgResult)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
