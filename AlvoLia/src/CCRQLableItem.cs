/*
 * Loads the item list into a read-only, multi-select grid and turns the chosen items into barcode
 * label rows for printing. On Load the list is read through the session taken from the
 * constructor's parameter object, and the grid is rebound to a DataView over it. Print All walks
 * the view's rows and Print Selected walks the selected ones. Each row goes through ProcessRows,
 * which works out a label count, stores a Code128B image on the row and copies the row into
 * dsPickBar once per label. When dsPickBar ends up with rows, a report editor opens over it with
 * four label layouts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DALROTIX.Quick;
using DevExpress.XtraGrid.Repository;

namespace DALROTIX
{
	/// <summary>
	/// Description for CCRQLableItem.
	/// </summary>
	public class CCRQLableItem : BaseIIForm
	{
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraEditors.TextEdit txtQuantity;
    private DevExpress.XtraEditors.SimpleButton btnPrintSelected;
    private DevExpress.XtraEditors.SimpleButton btnPrintAll;
    private DevExpress.XtraGrid.GridControl gridItems;
    /// <summary>
    /// Designer-created dataset. Load reassigns this field to the loaded list, which also backs
    /// dvItemView.
    /// </summary>
    private DALROTIXQuickItem dsItem;
    private DevExpress.XtraGrid.Columns.GridColumn colFullName;
    private DevExpress.XtraGrid.Columns.GridColumn colType;
    private DevExpress.XtraGrid.Columns.GridColumn colSalesDescription;
    private DevExpress.XtraGrid.Columns.GridColumn colPurchaseDescription;
    private DevExpress.XtraGrid.Columns.GridColumn colIncomeAccount;
    private DevExpress.XtraGrid.Columns.GridColumn colCOGSAccount;
    private DevExpress.XtraGrid.Columns.GridColumn colAssetAccount;
    private DevExpress.XtraGrid.Columns.GridColumn colSalesTaxCode;
    private DevExpress.XtraGrid.Columns.GridColumn colPreferredVendor;
    private DevExpress.XtraGrid.Columns.GridColumn colParent;
    private DevExpress.XtraGrid.Columns.GridColumn colName;
    private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
    private DevExpress.XtraGrid.Columns.GridColumn colReorderBuildPoint;
    private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnHand;
    private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnOrder;
    private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnSalesOrder;
    private DevExpress.XtraGrid.Columns.GridColumn colSalesPrice;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cbIsActive;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Both are filled only by the public constructor. The parameterless constructor leaves them
    /// null.
    /// </summary>
    private  DALROTIX.Quick.Session productSession;
    private AlvoLiaParmCommon companyParm;
    /// <summary>
    /// The grid's data source after a successful load.
    /// </summary>
    private System.Data.DataView dvItemView;
    private DevExpress.XtraEditors.GroupControl groupControl1;
    private DevExpress.XtraEditors.RadioGroup rgQuantity;
    private DevExpress.XtraGrid.Columns.GridColumn colManPartNumber;
    private DevExpress.XtraGrid.Columns.GridColumn colUnitOfMeasure;
    private DevExpress.XtraGrid.Columns.GridColumn colItemCost;
    private DevExpress.XtraGrid.Columns.GridColumn colAverageCost;
    private DevExpress.XtraGrid.Columns.GridColumn colItemOption001;
    private DevExpress.XtraGrid.Columns.GridColumn colItemOption002;
    private DevExpress.XtraGrid.Columns.GridColumn colItemOption003;
    private DevExpress.XtraGrid.Columns.GridColumn colItemOption004;
    private DevExpress.XtraGrid.Columns.GridColumn colItemOption005;
    /// <summary>
    /// Collects one row per label to print. It is replaced at the start of every print run and
    /// handed to the report editor.
    /// </summary>
    private DALROTIXQuickItem dsPickBar;

		/// <summary>
		/// Builds the controls only. It sets no session or parameters and registers no parmlet, and
		/// being private it can be called only from inside this class.
		/// </summary>
		private CCRQLableItem() :base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// The session and parameter object passed in here are used later by Load and by the report
		/// setup.
		/// </summary>
		public CCRQLableItem(AlvoLiaParmCommon inParm):base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
      productSession=inParm.CurrentSession;
      companyParm=inParm;

      // gridItems is wrapped in a single parmlet window under the key "AlvoLiaItem" and handed to
      // the base form. This has to come after InitializeComponent, because gridItems is created
      // there.
      ParmletWindow[] myParmWindows={new ParmletGridAdv("AlvoLiaItem",companyParm.ApplicationParm,gridItems,this)};
      SetParmlet(myParmWindows);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are disposed only on an explicit Dispose, not from a finalizer.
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
		private void InitializeComponent()
		{
      this.gridItems = new DevExpress.XtraGrid.GridControl();
      this.dsItem = new DALROTIXQuickItem();
      this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.colFullName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colSalesDescription = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colPurchaseDescription = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colIncomeAccount = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colCOGSAccount = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colAssetAccount = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colSalesTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colPreferredVendor = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colParent = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
      this.cbIsActive = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this.colReorderBuildPoint = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colQuantityOnHand = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colQuantityOnOrder = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colQuantityOnSalesOrder = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colSalesPrice = new DevExpress.XtraGrid.Columns.GridColumn();
      this.btnPrintSelected = new DevExpress.XtraEditors.SimpleButton();
      this.txtQuantity = new DevExpress.XtraEditors.TextEdit();
      this.btnPrintAll = new DevExpress.XtraEditors.SimpleButton();
      this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
      this.rgQuantity = new DevExpress.XtraEditors.RadioGroup();
      this.colManPartNumber = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colUnitOfMeasure = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colItemCost = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colAverageCost = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colItemOption001 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colItemOption002 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colItemOption003 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colItemOption004 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colItemOption005 = new DevExpress.XtraGrid.Columns.GridColumn();
      ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dsItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbIsActive)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtQuantity.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
      this.groupControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.rgQuantity.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // BaseFormBarManager
      // 
      this.BaseFormBarManager.MaxItemId = 1;
      // 
      // barStatus_Panels
      // 
      this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
      this.sbarStatus.OptionsBar.DrawDragBorder = false;
      this.sbarStatus.OptionsBar.UseWholeRow = true;
      // 
      // gridItems
      // 
      this.gridItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.gridItems.DataSource = this.dsItem.ItemData;
      this.gridItems.EmbeddedNavigator.Name = "";
      this.gridItems.Location = new System.Drawing.Point(8, 96);
      this.gridItems.MainView = this.gridView1;
      this.gridItems.Name = "gridItems";
      this.gridItems.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                                                                                                      this.cbIsActive});
      this.gridItems.Size = new System.Drawing.Size(448, 216);
      this.gridItems.TabIndex = 6;
      this.gridItems.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                                                                                             this.gridView1});
      // 
      // dsItem
      // 
      this.dsItem.DataSetName = "DALROTIXQuickItem";
      this.dsItem.Locale = new System.Globalization.CultureInfo("en-US");
      this.dsItem.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
      // 
      // gridView1
      // 
      this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                                                                                     this.colFullName,
                                                                                     this.colType,
                                                                                     this.colSalesDescription,
                                                                                     this.colPurchaseDescription,
                                                                                     this.colIncomeAccount,
                                                                                     this.colCOGSAccount,
                                                                                     this.colAssetAccount,
                                                                                     this.colSalesTaxCode,
                                                                                     this.colPreferredVendor,
                                                                                     this.colParent,
                                                                                     this.colName,
                                                                                     this.colIsActive,
                                                                                     this.colReorderBuildPoint,
                                                                                     this.colQuantityOnHand,
                                                                                     this.colQuantityOnOrder,
                                                                                     this.colQuantityOnSalesOrder,
                                                                                     this.colSalesPrice,
                                                                                     this.colManPartNumber,
                                                                                     this.colUnitOfMeasure,
                                                                                     this.colItemCost,
                                                                                     this.colAverageCost,
                                                                                     this.colItemOption001,
                                                                                     this.colItemOption002,
                                                                                     this.colItemOption003,
                                                                                     this.colItemOption004,
                                                                                     this.colItemOption005});
      this.gridView1.GridControl = this.gridItems;
      this.gridView1.Name = "gridView1";
      this.gridView1.OptionsBehavior.Editable = false;
      this.gridView1.OptionsSelection.MultiSelect = true;
      // 
      // colFullName
      // 
      this.colFullName.Caption = "ID";
      this.colFullName.FieldName = "FullName";
      this.colFullName.Name = "colFullName";
      this.colFullName.Visible = true;
      this.colFullName.VisibleIndex = 0;
      // 
      // colType
      // 
      this.colType.Caption = "Type";
      this.colType.FieldName = "Type";
      this.colType.Name = "colType";
      // 
      // colSalesDescription
      // 
      this.colSalesDescription.Caption = "Sales Description";
      this.colSalesDescription.FieldName = "SalesDescription";
      this.colSalesDescription.Name = "colSalesDescription";
      this.colSalesDescription.Visible = true;
      this.colSalesDescription.VisibleIndex = 1;
      // 
      // colPurchaseDescription
      // 
      this.colPurchaseDescription.Caption = "Purchase Description";
      this.colPurchaseDescription.FieldName = "PurchaseDescription";
      this.colPurchaseDescription.Name = "colPurchaseDescription";
      // 
      // colIncomeAccount
      // 
      this.colIncomeAccount.Caption = "Income Account";
      this.colIncomeAccount.FieldName = "IncomeAccount";
      this.colIncomeAccount.Name = "colIncomeAccount";
      // 
      // colCOGSAccount
      // 
      this.colCOGSAccount.Caption = "COGS Account";
      this.colCOGSAccount.FieldName = "COGSAccount";
      this.colCOGSAccount.Name = "colCOGSAccount";
      // 
      // colAssetAccount
      // 
      this.colAssetAccount.Caption = "Asset Account";
      this.colAssetAccount.FieldName = "AssetAccount";
      this.colAssetAccount.Name = "colAssetAccount";
      // 
      // colSalesTaxCode
      // 
      this.colSalesTaxCode.Caption = "Sales Tax Code";
      this.colSalesTaxCode.FieldName = "SalesTaxCode";
      this.colSalesTaxCode.Name = "colSalesTaxCode";
      // 
      // colPreferredVendor
      // 
      this.colPreferredVendor.Caption = "Preferred Vendor";
      this.colPreferredVendor.FieldName = "PreferredVendor";
      this.colPreferredVendor.Name = "colPreferredVendor";
      // 
      // colParent
      // 
      this.colParent.Caption = "Parent";
      this.colParent.FieldName = "Parent";
      this.colParent.Name = "colParent";
      // 
      // colName
      // 
      this.colName.Caption = "Name";
      this.colName.FieldName = "Name";
      this.colName.Name = "colName";
      // 
      // colIsActive
      // 
      this.colIsActive.Caption = "Is Active";
      this.colIsActive.ColumnEdit = this.cbIsActive;
      this.colIsActive.FieldName = "IsActive";
      this.colIsActive.Name = "colIsActive";
      // 
      // cbIsActive
      // 
      this.cbIsActive.AutoHeight = false;
      this.cbIsActive.Name = "cbIsActive";
      // 
      // colReorderBuildPoint
      // 
      this.colReorderBuildPoint.Caption = "Reorder/Build Point";
      this.colReorderBuildPoint.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.colReorderBuildPoint.FieldName = "ReorderBuildPoint";
      this.colReorderBuildPoint.Name = "colReorderBuildPoint";
      // 
      // colQuantityOnHand
      // 
      this.colQuantityOnHand.Caption = "Quantity On Hand";
      this.colQuantityOnHand.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.colQuantityOnHand.FieldName = "QuantityOnHand";
      this.colQuantityOnHand.Name = "colQuantityOnHand";
      // 
      // colQuantityOnOrder
      // 
      this.colQuantityOnOrder.Caption = "Quantity On Order";
      this.colQuantityOnOrder.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.colQuantityOnOrder.FieldName = "QuantityOnOrder";
      this.colQuantityOnOrder.Name = "colQuantityOnOrder";
      // 
      // colQuantityOnSalesOrder
      // 
      this.colQuantityOnSalesOrder.Caption = "Quantity On Sales Order";
      this.colQuantityOnSalesOrder.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.colQuantityOnSalesOrder.FieldName = "QuantityOnSalesOrder";
      this.colQuantityOnSalesOrder.Name = "colQuantityOnSalesOrder";
      // 
      // colSalesPrice
      // 
      this.colSalesPrice.Caption = "Sales Price";
      this.colSalesPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.colSalesPrice.FieldName = "SalesPrice";
      this.colSalesPrice.Name = "colSalesPrice";
      this.colSalesPrice.Visible = true;
      this.colSalesPrice.VisibleIndex = 2;
      // 
      // btnPrintSelected
      // 
      this.btnPrintSelected.Location = new System.Drawing.Point(336, 40);
      this.btnPrintSelected.Name = "btnPrintSelected";
      this.btnPrintSelected.Size = new System.Drawing.Size(96, 23);
      this.btnPrintSelected.TabIndex = 7;
      this.btnPrintSelected.Text = "Print Selected";
      this.btnPrintSelected.Click += new System.EventHandler(this.btnPrintSelected_Click);
      // 
      // txtQuantity
      // 
      this.txtQuantity.EditValue = "1";
      this.txtQuantity.Location = new System.Drawing.Point(128, 24);
      this.txtQuantity.Name = "txtQuantity";
      this.txtQuantity.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.txtQuantity.Size = new System.Drawing.Size(144, 22);
      this.txtQuantity.TabIndex = 8;
      // 
      // btnPrintAll
      // 
      this.btnPrintAll.Location = new System.Drawing.Point(336, 8);
      this.btnPrintAll.Name = "btnPrintAll";
      this.btnPrintAll.Size = new System.Drawing.Size(96, 23);
      this.btnPrintAll.TabIndex = 9;
      this.btnPrintAll.Text = "Print All";
      this.btnPrintAll.Click += new System.EventHandler(this.btnPrintAll_Click);
      // 
      // groupControl1
      // 
      this.groupControl1.Controls.Add(this.rgQuantity);
      this.groupControl1.Controls.Add(this.txtQuantity);
      this.groupControl1.Location = new System.Drawing.Point(8, 8);
      this.groupControl1.Name = "groupControl1";
      this.groupControl1.Size = new System.Drawing.Size(304, 80);
      this.groupControl1.TabIndex = 10;
      this.groupControl1.Text = "Quantity";
      // 
      // rgQuantity
      // 
      this.rgQuantity.EditValue = "Selected";
      this.rgQuantity.Location = new System.Drawing.Point(8, 24);
      this.rgQuantity.Name = "rgQuantity";
      this.rgQuantity.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                                                                                                       new DevExpress.XtraEditors.Controls.RadioGroupItem("Selected", "Selected"),
                                                                                                       new DevExpress.XtraEditors.Controls.RadioGroupItem("OnHand", "On Hand")});
      this.rgQuantity.Size = new System.Drawing.Size(100, 48);
      this.rgQuantity.TabIndex = 9;
      this.rgQuantity.SelectedIndexChanged += new System.EventHandler(this.rgQuantity_SelectedIndexChanged);
      // 
      // colManPartNumber
      // 
      this.colManPartNumber.Caption = "ManPartNumber";
      this.colManPartNumber.FieldName = "ManPartNumber";
      this.colManPartNumber.Name = "colManPartNumber";
      // 
      // colUnitOfMeasure
      // 
      this.colUnitOfMeasure.Caption = "UnitOfMeasure";
      this.colUnitOfMeasure.FieldName = "UnitOfMeasure";
      this.colUnitOfMeasure.Name = "colUnitOfMeasure";
      // 
      // colItemCost
      // 
      this.colItemCost.Caption = "ItemCost";
      this.colItemCost.FieldName = "ItemCost";
      this.colItemCost.Name = "colItemCost";
      // 
      // colAverageCost
      // 
      this.colAverageCost.Caption = "AverageCost";
      this.colAverageCost.FieldName = "AverageCost";
      this.colAverageCost.Name = "colAverageCost";
      // 
      // colItemOption001
      // 
      this.colItemOption001.Caption = "ItemOption001";
      this.colItemOption001.FieldName = "ItemOption001";
      this.colItemOption001.Name = "colItemOption001";
      // 
      // colItemOption002
      // 
      this.colItemOption002.Caption = "ItemOption002";
      this.colItemOption002.FieldName = "ItemOption002";
      this.colItemOption002.Name = "colItemOption002";
      // 
      // colItemOption003
      // 
      this.colItemOption003.Caption = "ItemOption003";
      this.colItemOption003.FieldName = "ItemOption003";
      this.colItemOption003.Name = "colItemOption003";
      // 
      // colItemOption004
      // 
      this.colItemOption004.Caption = "ItemOption004";
      this.colItemOption004.FieldName = "ItemOption004";
      this.colItemOption004.Name = "colItemOption004";
      // 
      // colItemOption005
      // 
      this.colItemOption005.Caption = "ItemOption005";
      this.colItemOption005.FieldName = "ItemOption005";
      this.colItemOption005.Name = "colItemOption005";
      // 
      // CCRQLableItem
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
      this.ClientSize = new System.Drawing.Size(464, 344);
      this.Controls.Add(this.groupControl1);
      this.Controls.Add(this.gridItems);
      this.Controls.Add(this.btnPrintAll);
      this.Controls.Add(this.btnPrintSelected);
      this.Name = "CCRQLableItem";
      this.helpBaseForm.SetShowHelp(this, true);
      this.Text = "Item Labels";
      this.Load += new System.EventHandler(this.CCRQLableItem_Load);
      this.Controls.SetChildIndex(this.btnPrintSelected, 0);
      this.Controls.SetChildIndex(this.btnPrintAll, 0);
      this.Controls.SetChildIndex(this.gridItems, 0);
      this.Controls.SetChildIndex(this.groupControl1, 0);
      ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dsItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbIsActive)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtQuantity.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
      this.groupControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.rgQuantity.Properties)).EndInit();
      this.ResumeLayout(false);

    }
		#endregion

    private void CCRQLableItem_Load(object sender, System.EventArgs e)
    {
      Waiting myWaiting=new Waiting("Loading records...",this.helpBaseForm.HelpNamespace);
      myWaiting.Show();

      try
      {
        // The item reader works over the session stored by the constructor.
        Item myItem=new Item(productSession);

        System.Collections.Generic.List<ParmletQValue> qV =  ParmletQValue.ParmListItem(companyParm,null);
        // Custom field definitions are set before DataList so the loaded rows include them.
        Item.SetCustomFieldDefinitions(qV);

        // The designer bound the grid to the designer-created dsItem. Rebinding to a DataView over
        // the loaded table replaces that binding.
        dsItem = myItem.DataList(new DALROTIX.Quick.Filter(new DALROTIXGuidCustom()));
        dvItemView =new DataView(dsItem.ItemData);
        gridItems.DataSource =dvItemView;
      }
      catch (System.Exception myException)
      {
        // If loading throws, the error is shown and the grid stays bound to the designer-created
        // dsItem.
        using (DALROTIXError myDALROTIXError = new DALROTIXError(myException, this.helpBaseForm.HelpNamespace))
        {
          myDALROTIXError.ShowDialog();
        }
      }
      finally
      {
        // The waiting window is closed even when loading fails.
        myWaiting.Close();
      }
    }

    #region Printing & Proccessing of rows

    /// <summary>
    /// Labels for every row in the grid view.
    /// </summary>
    private void btnPrintAll_Click(object sender, System.EventArgs e)
    {
      printItems(true);
    }

    /// <summary>
    /// Labels only for the rows highlighted in the multi-select grid.
    /// </summary>
    private void btnPrintSelected_Click(object sender, System.EventArgs e)
    {
      printItems(false);
    }

    /// <summary>
    /// all picks the row source. Both paths feed each DataRow to ProcessRows, which fills
    /// dsPickBar, and the report step below reads dsPickBar only once the loop is done.
    /// </summary>
    private void printItems(bool all)
    {
      // A fresh dataset is created for each print so labels from a previous run are not repeated.
      dsPickBar = new DALROTIXQuickItem();

      try
      {
        // MainView is gridView1, so this cast matches the designer setup.
        DevExpress.XtraGrid.Views.Grid.GridView myGridView = (DevExpress.XtraGrid.Views.Grid.GridView) this.gridItems.MainView;

        if (all)
        {
          // The progress bar's maximum is the number of rows about to be processed. ProcessRows
          // advances it once per row.
          this.ProgBarStart(myGridView.RowCount);
          // Row handles 0 to RowCount-1 are walked, so "all" means the rows the view holds, not
          // necessarily every row in the table.
          for (int i = 0; i < myGridView.RowCount; i++)
          {
            ProcessRows(myGridView.GetDataRow(i));
          }
        }
        else
        {
          this.ProgBarStart(myGridView.SelectedRowsCount);
          // GetSelectedRows returns row handles, which GetDataRow maps back to the underlying
          // rows.
          foreach (int i in myGridView.GetSelectedRows())
          {
            ProcessRows(myGridView.GetDataRow(i));
          }
        }
      }
      catch (System.Exception myException)
      {
        using (DALROTIXError myDALROTIXError = new DALROTIXError("Label Error", myException, this.helpBaseForm.HelpNamespace))
        {
          myDALROTIXError.ShowDialog();
        }
        // On error no report is shown, and labels already collected in this run are dropped. The
        // finally block still ends the progress bar.
        return;
      }
      finally
      {
        this.ProgBarEnd();
      }

      // If every item was skipped, no report dialog opens.
      if (this.dsPickBar.ItemData.Count > 0)
      {
        // Each layout is paired with its own report name under the item prefix through
        // companyParm.
        rptLaserItem5160 myReport5160 = new rptLaserItem5160();
        DALROTIXReportExpress myRepEx5160 = new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixItem, AlvoLiaParmCommon.RepNameItemLaser5160, companyParm, myReport5160);

        rptLaserItem5162 myReport5162 = new rptLaserItem5162();
        DALROTIXReportExpress myRepEx5162 = new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixItem, AlvoLiaParmCommon.RepNameItemLaser5162, companyParm, myReport5162);

        rptLaserItem5167 myReport5167 = new rptLaserItem5167();
        DALROTIXReportExpress myRepEx5167 = new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixItem, AlvoLiaParmCommon.RepNameItemLaser5167, companyParm, myReport5167);

        rptItemZebra4X2 myReportZebra4X2 = new rptItemZebra4X2();
        DALROTIXReportExpress myRepExZebra4X2 = new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixItem, AlvoLiaParmCommon.RepNameItemZebra4X2, companyParm, myReportZebra4X2);

        // All four layouts are handed to the editor so the user chooses between the laser sheet
        // and thermal formats there.
        using (DALROTIXReportExpressEdit myReportExpressEdit = new DALROTIXReportExpressEdit(AlvoLiaParmCommon.PrefixItem, enReportPrint.barLabelAll, dsPickBar, companyParm, myRepEx5160, myRepEx5162, myRepEx5167, myRepExZebra4X2))
        {
          // The editor is modal, so printItems returns only after the user closes it.
          myReportExpressEdit.ShowDialog();
        }
      }
    }
    /// <summary>
    /// Adds qty copies of one grid row to dsPickBar. Items whose quantity works out below 1, or
    /// that the user declines, add nothing.
    /// </summary>
    private void ProcessRows(DataRow foundRow)
    {
      // The step comes before any check, so skipped items still move the progress bar.
      this.ProgBarStep();

      Int32 qty;

      // The cast needs the row to come from the typed ItemData table that the grid shows.
      DALROTIXQuickItem.ItemDataRow myItemRow = (DALROTIXQuickItem.ItemDataRow) foundRow;

      try
      {
        // The radio group's EditValue is the item value ("Selected" or "OnHand"), not its caption.
        if ((String) this.rgQuantity.EditValue == "OnHand")
        {
          // The cast drops any fractional part of the on-hand amount.
          qty = (Int32) myItemRow.QuantityOnHand;
        }
        else
        {
          // The same typed quantity applies to every item in the run. For example, "3" with five
          // selected items gives fifteen rows.
          qty = DALROTIXConvert.Int(this.txtQuantity.Text);
        }
      }
      catch (System.Exception myException)
      {
        // A failed conversion is only logged. qty becomes 0 and the item is skipped below.
        DALROTIXInfo.CurrentLogger.logError(myException.Message);
        qty = 0;
      }
      // Zero, negative and unparseable quantities all end here, so such items are skipped without
      // any message.
      if (qty < 1)
        return;

      // The confirmation is asked once per item. The default button is No, and answering No skips
      // only this item; the rest are still processed.
      if (qty > 100)
      {
        if (DevExpress.XtraEditors.XtraMessageBox.Show("Do you want to print " + qty + " Labels for item " + myItemRow.FullName + "?", "Just Checking...", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
          return;
      }

      //
      // Add BarCode
      //
      DALROTIXBarCode bc = new DALROTIXBarCode(enBarCodeType.Code128B);
      // If Valid rejects FullName, no image is made and the row keeps whatever BarCodeID it
      // already had.
      if (bc.Valid(myItemRow.FullName))
      {
        try
        {
          bc.Code = myItemRow.FullName;
          bc.DisplayCode = false;
          // The barcode image is stored on the grid row before the copies are made, so every copy
          // carries it. If Valid rejects FullName, the rows are still imported without a new
          // image.
          myItemRow.BarCodeID = bc.Image;
        }
        catch (System.Exception myException)
        {
          // An image error is shown, but the item is still copied below.
          using (DALROTIXError myDALROTIXError = new DALROTIXError("Bar Code Error", myException, this.helpBaseForm.HelpNamespace))
          {
            myDALROTIXError.ShowDialog();
          }
        }
      }
      // For example, qty 150 with Yes answered to the prompt adds 150 rows for this item.
      for (int i = 0; i < qty; i++)
      {
        // Each label is one row in dsPickBar, so an item with qty 3 is imported three times and
        // prints three labels. ImportRow copies the row as it stands, including the BarCodeID set
        // above.
        this.dsPickBar.ItemData.ImportRow(myItemRow);
      }
    }
    #endregion

    /// <summary>
    /// The designer starts the group at "Selected", so the box is enabled until the user switches
    /// to On Hand.
    /// </summary>
    private void rgQuantity_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // The typed quantity is only used in Selected mode, so the box is disabled for On Hand.
      if ((String)this.rgQuantity.EditValue == "Selected")
      {
        this.txtQuantity.Enabled = true;
      }
      else
      {
        this.txtQuantity.Enabled = false;
      }
    }
	}
}
