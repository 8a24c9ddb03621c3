// Plain layout of label lblSalesLaser5162, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class lblSalesLaser5162 : XtraReport
    {
        /// <summary>
        /// One order label per MasterSalesData.LabelData row, on Avery 5162 (2 across, 1-1/3" x 4").
        /// </summary>
        public lblSalesLaser5162()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AlvoLiaReportLayout.Labels(this, "LabelData", AlvoLiaReportLayout.LabelStock.Avery5162,
                "DetailItemName",
                "DetailDescription",
                "DetailQuantity|Qty {0}",
                "OrderRefNumber|Order {0}",
                "OrderCustomerName");
        }
    }
}
