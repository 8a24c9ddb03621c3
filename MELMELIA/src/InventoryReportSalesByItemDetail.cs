/*
 * Shows sales-by-item detail for a chosen date range and prints it as a report. LoadItemList
 * queries the active session with the date filter and stores the rows in salesSortedList, which
 * Print then reads, so a load must come before a print. Print matches each sales entry to an item
 * row by full name, copying item rows from dsReportItemData into a local dataset as needed. It
 * then builds one report row per matched entry and opens a report editor dialog, whose chosen
 * default layout is saved back to the company parameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.XPath;

using System.Data;
using System.Drawing;
using System.Linq;
using DALROTIX.Quick;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class InventoryReportSalesByItemDetail : InventoryReport
    {
        Quick.QBReportSalesByItemDetail salesReport;
        List<Quick.ItemReportInfoSalesDetail> salesSortedList;
        private IContainer components;

        public InventoryReportSalesByItemDetail(MELMELIAParmCommon inParm)
            : base(inParm)
        {
            InitializeComponent();
        }

        private void InventoryReportSalesByItemDetail_Load(object sender, EventArgs e)
        {
            SetParmlet(new ParmletWindow[] { new ParmletGridAdv("InventoryReportSalesByItemDetail", companyParm.ApplicationParm, dgItemList, this) });
        }

        protected override void LoadItemList()
        {

            base.LoadItemList();

            StatusWait("Preparing details");

            Filter filter = GetDateFilter();

            salesReport = new QBReportSalesByItemDetail(Session.ActiveSession);
            salesReport.AddFilter(filter);
            // Each load replaces the whole list, so Print always uses the result of the most
            // recent date filter.
            salesSortedList = salesReport.GetData();

            StatusClose();

        }

        protected override void Print(bool all)
        {
            base.Print(all);

            using (dtaItemReport dta = new dtaItemReport())
            {
                dtaItemReport.ItemDataRow itemRow = dta.ItemData.NewItemDataRow();

                foreach (DALROTIX.Quick.ItemReportInfoSalesDetail item in salesSortedList)
                {
                    bool foundItem = false;
                    // Matching is by exact FullName, with the item name passed through
                    // DALROTIXConvert.SearchString before it is placed inside the quoted Select
                    // expression.
                    string tst = string.Format("FullName = '{0}'", DALROTIXConvert.SearchString(item.ItemName));
                    dtaItemReport.ItemDataRow[] rows = (dtaItemReport.ItemDataRow[])dta.ItemData.Select(tst);
                    // An item is imported into the local dataset only the first time it appears.
                    // Later entries for the same item find it in dta and reuse that row.
                    if (rows.Length < 1)
                    {
                        dtaItemReport.ItemDataRow[] newRows = (dtaItemReport.ItemDataRow[])dsReportItemData.ItemData.Select(tst);
                        if (newRows.Length > 0)
                        {
                            itemRow = newRows[0];
                            // ImportRow adds a copy to dta, while itemRow still points at the
                            // source row whose values are read below.
                            dta.ItemData.ImportRow(itemRow);
                            foundItem = true;
                        }
                    }
                    else
                    {
                        itemRow = rows[0];
                        foundItem = true;
                    }


                    // A sales entry whose name is in neither table is left out of the report
                    // without notice.
                    if (foundItem)
                    {
                        dtaItemReport.SalesByItemDataRow row = dta.SalesByItemData.NewSalesByItemDataRow();
                        row.FullName = itemRow.FullName;
                        row.ListID = itemRow.ListID;
                        // The cost comes from the item data, while price, quantity, amount and
                        // balance come from the sales entry.
                        row.Cost = itemRow.ItemCost;

                        row.Type = item.Type;
                        row.Date = item.Date;
                        row.Reference = item.RefNum;
                        row.Memo = item.Memo;
                        row.Name = item.Name;
                        row.NameCity = item.NameCity;
                        row.NameState = item.NameState;
                        row.NameZip = item.NameZip;
                        row.Quantity = item.Quantity;
                        row.SalesPrice = item.UnitPrice;
                        row.Amount = item.Amount;
                        row.Balance = item.Balance;

                        dta.SalesByItemData.AddSalesByItemDataRow(row);
                    }
                }

                using (rptSalesByItemDetail report = new rptSalesByItemDetail())
                {

                    DALROTIXReportExpress expressReport = new DALROTIXReportExpress(MELMELIAParmCommon.PrefixSalesByItemDetail, MELMELIAParmCommon.ReportNameSalesByItemDetail, companyParm, report);
                    using (DALROTIXReportEdit dalrotixReportEdit = new DALROTIXReportEdit(MELMELIAParmCommon.PrefixSalesByItemDetail, enReportPrint.Print, dta, companyParm, new DALROTIXReportBase[] { expressReport }))
                    {
                        // The dialog opens with the last saved default report. Whatever default is
                        // set when it closes is stored and saved on every print, even if it did
                        // not change.
                        dalrotixReportEdit.DefaultReport = companyParm.SalesByItemDetailForm.ParmValue;
                        dalrotixReportEdit.ShowDialog();
                        companyParm.SalesByItemDetailForm.Value = dalrotixReportEdit.DefaultReport;
                        companyParm.Save();
                    }
                }



            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is placed at y=140, below the filter group. The date editors get fixed start
        /// values and the range combo starts at "Today". The Load handler that sets up the grid
        /// parmlet is also attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgItemList.BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.itemDataBindingSource).BeginInit();
            this.groupControl1.BeginInit();
            this.groupControl1.SuspendLayout();
            this.dateEnd.Properties.VistaTimeProperties.BeginInit();
            this.dateEnd.Properties.BeginInit();
            this.dateBegin.Properties.VistaTimeProperties.BeginInit();
            this.dateBegin.Properties.BeginInit();
            this.comboDate.Properties.BeginInit();
            this.BaseFormBarManager.BeginInit();
            this.dxErrorProviderBase.BeginInit();
            base.SuspendLayout();
            this.dgItemList.Location = new System.Drawing.Point(0, 140);
            this.dgItemList.Size = new System.Drawing.Size(599, 238);
            ((DevExpress.XtraEditors.BaseEdit)this.dateEnd).EditValue = new System.DateTime(2010, 10, 6, 0, 0, 0, 0);
            this.dateEnd.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton()
			});
            ((DevExpress.XtraEditors.BaseEdit)this.dateBegin).EditValue = new System.DateTime(2010, 10, 6, 0, 0, 0, 0);
            this.dateBegin.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton()
			});
            ((DevExpress.XtraEditors.BaseEdit)this.comboDate).EditValue = "Today";
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 16f);
            base.ClientSize = new System.Drawing.Size(599, 408);
            base.Name = "InventoryReportSalesByItemDetail";
            helpBaseForm.SetShowHelp(this, true);
            this.Text = "Sales By Item Detail";
            base.Load += new System.EventHandler(this.InventoryReportSalesByItemDetail_Load);
            this.dgItemList.EndInit();
            ((System.ComponentModel.ISupportInitialize)this.itemDataBindingSource).EndInit();
            this.groupControl1.EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.dateEnd.Properties.VistaTimeProperties.EndInit();
            this.dateEnd.Properties.EndInit();
            this.dateBegin.Properties.VistaTimeProperties.EndInit();
            this.dateBegin.Properties.EndInit();
            this.comboDate.Properties.EndInit();
            this.BaseFormBarManager.EndInit();
            this.dxErrorProviderBase.EndInit();
            base.ResumeLayout(false);
        }
    }
}
