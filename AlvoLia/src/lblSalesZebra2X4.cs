// Plain layout of label lblSalesZebra2X4, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class lblSalesZebra2X4 : XtraReport
    {
        /// <summary>
        /// One order label per MasterSalesData.LabelData row, on a Zebra roll (4" x 2", one a row).
        /// </summary>
        public lblSalesZebra2X4()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AlvoLiaReportLayout.Labels(this, "LabelData", AlvoLiaReportLayout.LabelStock.Zebra4By2,
                "OrderCustomerName",
                "OrderRefNumber|Order {0}",
                "OrderPONumber|PO {0}",
                "DetailItemName",
                "DetailDescription",
                "DetailQuantity|Qty {0}",
                "DetailSerialNumber|S/N {0}",
                "DetailLabelCount|Label {0}");
        }
    }
}
