/*
 * Lets the user choose an order type and date range, load the matching orders into a read-only
 * grid, and print labels for all rows or only the selected ones. Loading builds a filter list and
 * calls Order.DataList, then binds a new DataView over the returned InvoiceData table. Printing
 * creates a new MasterOrderManage for each run and passes each chosen grid row through ProcessRows
 * and AddDetail, which add label rows according to the Label Count choice. If any label rows were
 * collected, a report picker opens. The shared item dataset comes in through ItemRefreshing and is
 * stored in static slots on DALROTIXDatasetItem and MasterOrderManage; the constructor subscribes
 * to its refresh event and FormClosing unsubscribes.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DALROTIX.Quick;


#endregion

namespace DALROTIX
{
    public partial class AlvoLiaInvoiceII : BaseIIForm
    {
        private AlvoLiaParmCommon companyParm;
        private DALROTIXDatasetItem companyItemData;
        private DALROTIX.Quick.Session productSession = null;
        /// <summary>
        /// Starts as Invoice and changes only on a successful type match in btnLoad_Click.
        /// ProcessRows and the double-click detail window read it, so they use the type of the last
        /// load, not the current combo value.
        /// </summary>
        private DALROTIX.Quick.enObjectType LabelOrderType = DALROTIX.Quick.enObjectType.Invoice;
        private DataView dvOrderView;
        /// <summary>
        /// Replaced at the start of every print run, so label rows from an earlier run never carry
        /// into the next report.
        /// </summary>
        private MasterOrderManage labelManager;

        private AlvoLiaInvoiceII()
        {
            InitializeComponent();
        }

        public AlvoLiaInvoiceII(AlvoLiaParmCommon inParm, DALROTIXDatasetItem inItemData)
        {
            productSession = inParm.CurrentSession;
            companyParm = inParm;
            InitializeComponent();
            ParmletGridAdv label = new ParmletGridAdv("LabelInvoice", companyParm.ApplicationParm, dgOrders, this);
            SetParmlet(label);

            cbDateSelection.Properties.Items.AddRange(DALROTIXDate.DisplayNames);
            // Must run before the subscribe call below, because companyItemData stays null until
            // ItemRefreshing assigns it from the event args.
            ItemRefreshing(new DALROTIXDatasetEventArgs(inItemData));
            companyItemData.SubscribeEvent(ItemRefreshing);
        }

        private void AlvoLiaInvoiceII_Load(object sender, EventArgs e)
        {
            // Setting EditValue also fires comboOrderType_EditValueChanged, which binds an empty
            // dataset, so the grid opens empty.
            comboOrderType.EditValue = companyParm.OrderType.Value;
            cbDateSelection.Properties.Items.AddRange(DALROTIXDate.DisplayNames);
            cbDateSelection.EditValue = companyParm.InvoiceDate.Value;
            // Both editors start at today. Assigning dtDateBegin also fires its EditValueChanged
            // handler, which keeps the end date from falling before the begin date.
            dtDateEnd.DateTime = dtDateBegin.DateTime = DateTime.Today;
            dtDateEnd.Properties.MinValue = dtDateBegin.DateTime;
            // Extra Label Count options are appended only when enabled. AddDetail treats "Label"
            // as a count read from a mapped detail field and "Serial" as one label per serial
            // number.
            if (companyParm.LabelQuantityEnabled.Enabled)
            {
                rbLabelCount.Properties.Items.AddRange(new[]{
                    new RadioGroupItem("Label",  "Label Quantity")});
            }
            if (DALROTIX.Quick.Session.ActiveSession.Preferences.IsTrackingSerialNumber)
            {
                rbLabelCount.Properties.Items.AddRange(new[]{
                    new RadioGroupItem("Serial",  "Serial Number")});
            }          
        }

        /// <summary>
        /// Keeps the range ordered. For example, if begin moves to the 10th while end is the 5th,
        /// end becomes the 10th and its minimum becomes the 10th.
        /// </summary>
        void dtDateBegin_EditValueChanged(object sender, EventArgs e)
        {
            if (dtDateBegin.DateTime > dtDateEnd.DateTime) dtDateEnd.DateTime = dtDateBegin.DateTime;
            dtDateEnd.Properties.MinValue = dtDateBegin.DateTime;
        }

        private void dtDateEnd_EditValueChanged(object sender, EventArgs e)
        {
            // Snaps an end date typed before the begin date back to the begin date.
            if (dtDateEnd.DateTime < dtDateBegin.DateTime) dtDateEnd.DateTime = dtDateBegin.DateTime;
        }

        private void cbDateSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The date pickers are enabled only for the Custom option. Other options become a
            // named date filter when btnLoad_Click builds its filter list.
            switch (DALROTIX.Quick.DALROTIXDate.Search(cbDateSelection.EditValue.ToString()))
            {
                case DALROTIX.Quick.enDateOption.Custom:
                    dtDateBegin.Enabled = dtDateEnd.Enabled = true;
                    break;
                default:
                    dtDateBegin.Enabled = dtDateEnd.Enabled = false;
                    break;
            }
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            // The finally block closes this wait status on every path, including the early return
            // for an unknown order type.
            StatusMainWait("Loading records...");
            try
            {

                List<DALROTIX.Quick.Filter> searchFilterList = new List<DALROTIX.Quick.Filter>();

                // These case strings must match the combo items in the designer exactly. An
                // unmatched value shows a warning and returns before the grid or buttons change.
                switch ((string)comboOrderType.EditValue)
                {
                    case "Estimate":
                        LabelOrderType = DALROTIX.Quick.enObjectType.Estimate;
                        break;
                    case "Sales Order":
                        LabelOrderType = DALROTIX.Quick.enObjectType.SalesOrder;
                        break;
                    case "Invoice":
                        LabelOrderType = DALROTIX.Quick.enObjectType.Invoice;
                        break;
                    case "Credit Memo":
                        LabelOrderType = DALROTIX.Quick.enObjectType.CreditMemo;
                        break;
                    case "Sales Receipt":
                        LabelOrderType = DALROTIX.Quick.enObjectType.SalesReceipt;
                        break;
                    case "Purchase Order":
                        LabelOrderType = DALROTIX.Quick.enObjectType.PurchaseOrder;
                        break;
                    default:
                        DALROTIXError.Warning(string.Format("Invalid order type: {0}", comboOrderType.EditValue));
                        return;
                }

                // This filter is always added first; the date filter below is always added second.
                searchFilterList.Add(new DALROTIX.Quick.Filter(new DALROTIXGuidCustom()));

                DALROTIX.Quick.enDateOption searchDate = DALROTIX.Quick.DALROTIXDate.Search(cbDateSelection.EditValue.ToString());
                if (searchDate == DALROTIX.Quick.enDateOption.Custom)
                {
                    Quick.Filter filter = new DALROTIX.Quick.Filter(DALROTIX.Quick.enFilterType.DateRange);

                    filter.DateRangeBegin = dtDateBegin.DateTime;
                    filter.DateRangeEnd = dtDateEnd.DateTime;
                    searchFilterList.Add(filter);
                }
                else
                {
                    searchFilterList.Add(new DALROTIX.Quick.Filter(DALROTIX.Quick.enFilterType.Date, searchDate));
                }
                // Replaces the dataset field itself, so later reads use the newly loaded data and
                // not the designer-created instance.
                dsOrders = DALROTIX.Quick.Order.DataList(companyParm, LabelOrderType, searchFilterList.ToArray());

                dvOrderView = new DataView(dsOrders.InvoiceData);
                dgOrders.DataSource = dvOrderView;
                // The print buttons start disabled and are enabled only after a load completes
                // without an exception.
                btnPrintAll.Enabled = true;
                btnPrintSelected.Enabled = true;
            }
            catch (Exception ex)
            {
                using (DALROTIXError handleErr = new DALROTIXError(ex))
                    handleErr.ShowDialog();
            }
            finally
            {
                StatusMainClose();
            }
        }

        private void btnPrintAll_Click(object sender, EventArgs e)
        {
            printOrders(true);
        }

       private void btnPrintSelected_Click(object sender, EventArgs e)
        {
            printOrders(false);
        }

        private void printOrders(bool all)
        {
            labelManager = new MasterOrderManage(companyParm);
            try
            {
                GridView gView = (GridView)dgOrders.MainView;
                // The bar's maximum equals the number of rows walked, and ProcessRows steps it
                // once per row, so it reaches 100% at the last row.
                progressBarControl1.Properties.Step = 1;
                progressBarControl1.Properties.PercentView = true;
                progressBarControl1.Properties.Minimum = 0;
                if (all)
                {
                    progressBarControl1.Properties.Maximum = gView.RowCount;
                    progressBarControl1.Visible = true;
                    // Row handles 0 to RowCount-1 address the displayed data rows. Grouping is
                    // turned off in the designer, so no group rows sit among them.
                    for (int index = 0; index < gView.RowCount; index++)
                    {
                        ProcessRows(gView.GetDataRow(index));
                    }
                }
                else
                {
                    progressBarControl1.Properties.Maximum = gView.SelectedRowsCount;
                    progressBarControl1.Visible = true;
                    // GetSelectedRows returns row handles, which GetDataRow resolves to the
                    // underlying rows.
                    foreach(int index in gView.GetSelectedRows())
                    {
                        ProcessRows(gView.GetDataRow(index));
                    }
                }
            }
            catch (Exception ex)
            {
                using (DALROTIXError handleErr = new DALROTIXError("Label Error", ex))
                    handleErr.ShowDialog();
                // An exception outside ProcessRows's own handler ends the run here, so no report
                // dialog opens for a partial batch.
                return;

            }
            finally
            {
                progressBarControl1.Visible = false;
            }

            // The report picker opens only when at least one label row was added. Rows skipped for
            // zero quantity, declined prompts or per-row errors add nothing.
            if (labelManager.Database.LabelData.Count > 0)
            {
                lblSalesLaser5160 salesLabel5160 = new lblSalesLaser5160();
                lblSalesLaser5162 salesLabel5162 = new lblSalesLaser5162();
                lblSalesLaser5167 salesLabel5167 = new lblSalesLaser5167();
                lblSalesLaser6490 salesLabel6490 = new lblSalesLaser6490();
                lblSalesZebra2X4 salesLabelZebra2X4 = new lblSalesZebra2X4();
                DALROTIXReportExpress CCRreportLaser5160 = new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixSAL, AlvoLiaParmCommon.RepNameSALLaser5160, companyParm, salesLabel5160);
                DALROTIXReportExpress CCRreportLaser5162 = new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixSAL, AlvoLiaParmCommon.RepNameSALLaser5162, companyParm, salesLabel5162);
                DALROTIXReportExpress CCRreportLaser5167 = new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixSAL, AlvoLiaParmCommon.RepNameSALLaser5167, companyParm, salesLabel5167);
                DALROTIXReportExpress CCRreportLaser6490 = new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixSAL, AlvoLiaParmCommon.RepNameSALLaser6490, companyParm, salesLabel6490);
                DALROTIXReportExpress CCRreportZebra2X4 = new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixSAL, AlvoLiaParmCommon.RepNameSALZebra2X4, companyParm, salesLabelZebra2X4);

                // All five label layouts are offered. The dialog starts on the saved default, and
                // whatever the user leaves selected is written back and saved for the next run.
                using (DALROTIXReportEdit selectReport = new DALROTIXReportEdit(AlvoLiaParmCommon.PrefixSAL, enReportPrint.Label, labelManager.Database,
                    companyParm, CCRreportLaser5160, CCRreportLaser5162, CCRreportLaser5167, CCRreportLaser6490, CCRreportZebra2X4))
                {
                    selectReport.DefaultReport = companyParm.SalesForm.ParmValue;
                    selectReport.ShowDialog();
                    companyParm.SalesForm.Value = selectReport.DefaultReport;
                    companyParm.Save();
                }
            }
            else
            {
                DALROTIXError.Info("No labels to print");
            }
        }


        void ProcessRows(DataRow workingRow)
        {
            string oID = (string)workingRow["OrderID"];
            // The progress bar advances before the lookup, so a row that fails or is not found
            // still counts toward completion.
            progressBarControl1.PerformStep();
            progressBarControl1.Update();
            try
            {
                // Rows whose order cannot be found are skipped with no message. Exceptions are
                // shown here and the loop in printOrders continues with the next row.
                if (labelManager.FindOrder(LabelOrderType, oID))
                {
                    string evalue = rbLabelCount.EditValue as string;
                    // A missing radio value is treated as "Quantity", which AddDetail handles by
                    // keeping the line quantity.
                    if (evalue == null) evalue = "Quantity";
                    if (evalue == "Order")
                    {
                        // "Order" yields one label per order, whatever its lines contain.
                        labelManager.AddOrderOnly("1");
                    }
                    else
                    {
                        // The line number is 1-based and counts every detail line, including lines
                        // that end up with no labels.
                        int j = 1;
                        foreach (OrderDetail workingDetail in labelManager.currentOrder.DetailLines)
                        {
                            AddDetail(workingDetail, evalue, j++);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                using (DALROTIXError handleErr = new DALROTIXError("Label Error", ex))
                    handleErr.ShowDialog();
            }
        }

        private void AddDetail(OrderDetail workingDetail, string evalue, int lineNo)
        {
            int qty;
            try
            {

                // The cast truncates fractional quantities; for example, 2.7 becomes 2. This is
                // the count for "Quantity" and the fallback for "Label".
                qty = (int)workingDetail.Quantity;
                if(evalue=="Label")
                {
                    // A numeric field value replaces the quantity. With QLimit enabled, any
                    // non-numeric value other than "Q" in any case sets the count to zero.
                    // Otherwise the line quantity stays.
                    string qString = workingDetail.getField(companyParm.LabelQuantity.mapClassification());
                    if (DALROTIXConvert.IsNumeric(qString))
                        qty = DALROTIXConvert.Int(qString);
                    else if (companyParm.QLimit.Enabled && qString.ToUpper() != "Q")
                        qty = 0;                
                }
                else if (evalue == "One")
                {
                    qty = 1;
                }
                else if (evalue == "Serial")
                {
                    // One label per serial number, marked as position/total; for example, three
                    // serials give 1/3, 2/3 and 3/3. The early return skips the zero and over-100
                    // checks below.
                    SortedList<string, SerialNumber> serNums = SerialNumber.List(workingDetail.SerialNumber);
                    int j = 1;
                    foreach (KeyValuePair<string, SerialNumber> item in serNums)
                    {
                        // Each key overwrites the detail's SerialNumber in turn, so the object is
                        // left holding the last key.
                        workingDetail.SerialNumber = item.Key;
                        labelManager.AddDetailRow(workingDetail, lineNo, string.Format("{0}/{1}", j++, serNums.Count));
                    }
                    return;
                }
                // Zero or negative counts produce no labels for this line.
                if (qty < 1) return;
                if (qty > 100)
                {
                    // Counts above 100 need confirmation. No is the default button, and answering
                    // No skips only this line.
                    if (XtraMessageBox.Show(string.Format("Do you want to print {0} Labels for item {1}?", qty, workingDetail.ItemRefName), "Just Checking...", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No) return;
                }
                for (int j = 0; j < qty; j++)
                {
                    // Each label is tagged position/total; for example, qty 3 gives 1/3, 2/3 and
                    // 3/3.
                    labelManager.AddDetailRow(workingDetail, lineNo, string.Format("{0}/{1}", j + 1, qty));
                }
            }
            catch (Exception ex)
            {
                using (DALROTIXError handleErr = new DALROTIXError("Cannot add detail line", ex))
                    handleErr.ShowDialog();
            }
        }
        
        private void comboOrderType_EditValueChanged(object sender, EventArgs e)
        {
            // Binds an empty dataset, so rows loaded for the previous type are not shown once the
            // type changes.
            dsOrders = new DALROTIXQuickInvoice();
            dvOrderView = new DataView(dsOrders.InvoiceData);
            dgOrders.DataSource = dvOrderView;
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            DALROTIXQuickInvoice.InvoiceDataRow workingRow =
                (DALROTIXQuickInvoice.InvoiceDataRow)(gridView1.GetFocusedDataRow());
            string evalue = rbLabelCount.EditValue.ToString();

            // The detail window gets the focused row, the type from the last load and the current
            // Label Count choice.
            AlvoLiaSalesLine worker = new AlvoLiaSalesLine(companyParm, workingRow, LabelOrderType,
                evalue);
            worker.Show();
        }

        protected void ItemRefreshing(DALROTIXDatasetEventArgs e)
        {
            // Updates the static slots as well, so MasterOrderManage instances created later read
            // the refreshed item data.
            companyItemData = e.Data as DALROTIXDatasetItem;
            DALROTIXDatasetItem.MasterDataSet = companyItemData;
            MasterOrderManage.ItemData = companyItemData;
        }

        private void AlvoLiaInvoiceII_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Removes the handler added in the constructor, so dataset refreshes no longer call
            // into this closed form.
            companyItemData.UnsubscribeEvent(ItemRefreshing);
        }
    }
}
