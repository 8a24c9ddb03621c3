// Plain layout of label lblSalesLaser6490, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class lblSalesLaser6490 : XtraReport
    {
        /// <summary>
        /// One order label per MasterSalesData.LabelData row, on Avery 6490 (3 across).
        /// </summary>
        public lblSalesLaser6490()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AlvoLiaReportLayout.Labels(this, "LabelData", AlvoLiaReportLayout.LabelStock.Avery6490,
                "DetailItemName",
                "DetailDescription",
                "DetailQuantity|Qty {0}",
                "OrderRefNumber|Order {0}",
                "OrderCustomerName");
        }
    }
}
