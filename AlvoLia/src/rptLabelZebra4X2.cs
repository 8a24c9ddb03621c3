// Plain layout of label rptLabelZebra4X2, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class rptLabelZebra4X2 : XtraReport
    {
        /// <summary>
        /// One order label per DataLabelInvoice.LabelData row, on a Zebra roll (4" x 2", one a row).
        /// </summary>
        public rptLabelZebra4X2()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AlvoLiaReportLayout.Labels(this, "LabelData", AlvoLiaReportLayout.LabelStock.Zebra4By2,
                "Customer",
                "RefNumber|Order {0}",
                "PONumber|PO {0}",
                "ShipDate|Ship {0:d}",
                "ItemID",
                "Description",
                "Quantity|Qty {0}");
        }
    }
}
