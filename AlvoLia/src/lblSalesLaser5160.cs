// Plain layout of label lblSalesLaser5160, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class lblSalesLaser5160 : XtraReport
    {
        /// <summary>
        /// One order label per MasterSalesData.LabelData row, on Avery 5160 (3 across, 1" x 2-5/8").
        /// </summary>
        public lblSalesLaser5160()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AlvoLiaReportLayout.Labels(this, "LabelData", AlvoLiaReportLayout.LabelStock.Avery5160,
                "DetailItemName",
                "DetailDescription",
                "OrderRefNumber|Order {0}",
                "OrderCustomerName");
        }
    }
}
