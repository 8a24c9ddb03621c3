/*
 * Builds an inventory item list report by merging four QuickBooks report data sets into each item
 * row. LoadItemList first runs the base load and then fetches valuation, stock status, sales and
 * purchase figures into sorted lists keyed by item full name. approveRecord looks up each row's
 * full name in those lists and copies any matching values onto the row before the base handles it.
 * Print opens a report edit dialog over the item data set, then stores the report left selected as
 * the company's default item list form and saves the parameters.
 */
namespace DALROTIX
{
    using DALROTIX.Quick;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraReports.UI;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class InventoryReportItemList : InventoryReport
    {
        /// <summary>
        /// Each list is replaced wholesale by a GetData call in LoadItemList, so a reload drops
        /// every result from the previous run.
        /// </summary>
        private SortedList<string, ItemReportInfoValuation> valuationData;
        private SortedList<string, ItemReportInfoStockStatus> statusData;
        private SortedList<string, ItemReportInfoSales> salesData;
        private SortedList<string, ItemReportInfoPurchases> purchaseData;
        private IContainer components = null;

        /// <summary>
        /// The base constructor runs before InitializeComponent, which is needed because
        /// InitializeComponent only adjusts controls the base form already owns, such as the grid
        /// and date editors.
        /// </summary>
        public InventoryReportItemList(MELMELIAParmCommon inParm) : base(inParm)
        {
            this.InitializeComponent();
        }

        protected override void approveRecord(dtaItemReport.ItemDataRow workRow)
        {
            // Each list is keyed by the item's full name, and an item missing from a list keeps
            // whatever value the row already holds. All four lists must be filled by LoadItemList
            // before this runs.
            ItemReportInfoValuation valuationInfo;
            if (this.valuationData.TryGetValue(workRow.FullName, out valuationInfo))
            {
                workRow.AverageCost = valuationInfo.AverageCost;
                workRow.QuantityOnHand = valuationInfo.QuantityOnHand;
            }
            ItemReportInfoStockStatus stockStatusInfo;
            if (this.statusData.TryGetValue(workRow.FullName, out stockStatusInfo))
            {
                // Stock status is applied after valuation, so its quantity on hand replaces the
                // valuation figure whenever an item appears in both lists.
                workRow.QuantityOnHand = stockStatusInfo.QuantityOnHand;
                workRow.QuantityOnOrder = stockStatusInfo.QuantityOnOrder;
                workRow.QuantityOnSalesOrder = stockStatusInfo.QuantityOnSalesOrder;
            }
            ItemReportInfoSales salesInfo;
            if (this.salesData.TryGetValue(workRow.FullName, out salesInfo))
            {
                workRow.QuantitySold = salesInfo.QuantitySold;
            }
            ItemReportInfoPurchases purchasesInfo;
            if (this.purchaseData.TryGetValue(workRow.FullName, out purchasesInfo))
            {
                workRow.QuantityPurchased = purchasesInfo.QuantityPurchased;
            }
            base.approveRecord(workRow);
        }

        /// <summary>
        /// The container is disposed only on an explicit dispose (disposing true), not from a
        /// finalizer, and the base form then releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Property changes are made between BeginInit/EndInit and SuspendLayout/ResumeLayout, so
        /// the inherited controls apply them as one batch instead of laying out after each change.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize) this.dgItemList).BeginInit();
            ((ISupportInitialize) this.itemDataBindingSource).BeginInit();
            ((ISupportInitialize) this.groupControl1).BeginInit();
            this.groupControl1.SuspendLayout();
            ((ISupportInitialize) this.dateEnd.Properties.VistaTimeProperties).BeginInit();
            ((ISupportInitialize) this.dateEnd.Properties).BeginInit();
            ((ISupportInitialize) this.dateBegin.Properties.VistaTimeProperties).BeginInit();
            ((ISupportInitialize) this.dateBegin.Properties).BeginInit();
            ((ISupportInitialize) this.comboDate.Properties).BeginInit();
            ((ISupportInitialize) this.BaseFormBarManager).BeginInit();
            ((ISupportInitialize) this.dxErrorProviderBase).BeginInit();
            ((ISupportInitialize) this.XMLTreeListDisplay).BeginInit();
            base.SuspendLayout();
            this.dgItemList.EmbeddedNavigator.Margin = new Padding(3, 2, 3, 2);
            this.dgItemList.Location = new Point(0, 0x6f);
            this.dgItemList.Size = new Size(0x20d, 0xa7);
            this.dateEnd.EditValue = new DateTime(0x7da, 10, 6, 0, 0, 0, 0);
            this.dateEnd.Properties.MinValue = new DateTime(0x7da, 10, 6, 0, 0, 0, 0);
            this.dateEnd.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.dateEnd.Size = new Size(0x75, 20);
            this.dateBegin.EditValue = new DateTime(0x7da, 10, 6, 0, 0, 0, 0);
            this.dateBegin.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.dateBegin.Size = new Size(0x75, 20);
            this.comboDate.EditValue = "Today";
            this.comboDate.Size = new Size(0xb8, 20);
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            this.XMLTreeListDisplay.Location = new Point(0xf7, 0);
            this.XMLTreeListDisplay.Size = new Size(0x116, 0x114);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.ClientSize = new Size(0x20d, 302);
            base.Name = "InventoryReportItemList";
            this.helpBaseForm.SetShowHelp(this, true);
            base.Load += new EventHandler(this.InventoryReportItemList_Load);
            ((ISupportInitialize) this.dgItemList).EndInit();
            ((ISupportInitialize) this.itemDataBindingSource).EndInit();
            ((ISupportInitialize) this.groupControl1).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((ISupportInitialize) this.dateEnd.Properties.VistaTimeProperties).EndInit();
            ((ISupportInitialize) this.dateEnd.Properties).EndInit();
            ((ISupportInitialize) this.dateBegin.Properties.VistaTimeProperties).EndInit();
            ((ISupportInitialize) this.dateBegin.Properties).EndInit();
            ((ISupportInitialize) this.comboDate.Properties).EndInit();
            ((ISupportInitialize) this.BaseFormBarManager).EndInit();
            ((ISupportInitialize) this.dxErrorProviderBase).EndInit();
            ((ISupportInitialize) this.XMLTreeListDisplay).EndInit();
            base.ResumeLayout(false);
        }

        private void InventoryReportItemList_Load(object sender, EventArgs e)
        {
            // The grid is registered under the name "ItemList" with the user's application
            // parameters.
            ParmletWindow[] parmlets = new ParmletWindow[] { new ParmletGridAdv("ItemList", this.companyParm.ApplicationParm, this.dgItemList, this) };
            base.SetParmlet(parmlets);
        }

        protected override void LoadItemList()
        {
            base.LoadItemList();
            // The status message stays open while all four detail reports are fetched and is
            // closed only after the purchase data arrives.
            base.StatusWait("Preparing details");
            // One filter object is shared by the valuation, stock status and sales reports, so all
            // three cover the same range.
            Filter dateFilter = base.GetDateFilter();
            QBReportInventoryValuation report = new QBReportInventoryValuation(Session.ActiveSession);
            report.AddFilter(dateFilter);
            this.valuationData = report.GetData();
            QBReportInventoryStockStatus report2 = new QBReportInventoryStockStatus(Session.ActiveSession);
            report2.AddFilter(dateFilter);
            this.statusData = report2.GetData();
            QBReportSalesByItemSummary report3 = new QBReportSalesByItemSummary(Session.ActiveSession);
            report3.AddFilter(dateFilter);
            this.salesData = report3.GetData();
            QBReportPurchasesByItemSummary report4 = new QBReportPurchasesByItemSummary(Session.ActiveSession);
            // With purchase history enabled, purchases cover all dates whatever range is chosen.
            // Otherwise they use the same date filter as the other three reports.
            if (this.companyParm.PurchaseHistory.Enabled)
            {
                // The "All" value of a user date range is what lets purchases ignore the date
                // range chosen on the form.
                Filter f = new Filter(enFilterType.UserDateRange, "All");
                report4.AddFilter(f);
            }
            else
            {
                report4.AddFilter(dateFilter);
            }
            this.purchaseData = report4.GetData();
            base.StatusClose();
        }

        protected override void Print(bool all)
        {
            base.Print(all);
            // The report layout is created and disposed within this block, so it lives only as
            // long as the edit dialog that uses it.
            using (rptItemList list2 = new rptItemList())
            {
                base.Print(all);
                // The layout is wrapped with the item list prefix and report name, which identify
                // it within the company parameters.
                DALROTIXReportExpress rxpItemList = new DALROTIXReportExpress(MELMELIAParmCommon.PrefixItemList, MELMELIAParmCommon.ReportNameItemList, this.companyParm, list2);
                // The dialog gets the report item data set and exactly one report choice, the item
                // list wrapper built above.
                using (DALROTIXReportEdit edit = new DALROTIXReportEdit(MELMELIAParmCommon.PrefixItemList, enReportPrint.Document, this.dsReportItemData, this.companyParm, new DALROTIXReportBase[] { rxpItemList }))
                {
                    // The stored default is preselected, so if the user changes nothing the same
                    // value is written back below.
                    edit.DefaultReport = this.companyParm.ItemListForm.ParmValue;
                    edit.SetParameters(this.repParms);
                    edit.ShowDialog();
                    // The dialog result is not checked, so the report left selected always becomes
                    // the saved default.
                    this.companyParm.ItemListForm.Value = edit.DefaultReport;
                    this.companyParm.Save();
                }
            }
        }
    }
}
