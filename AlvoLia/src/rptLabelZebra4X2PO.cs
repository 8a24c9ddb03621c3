// Plain layout of label rptLabelZebra4X2PO, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class rptLabelZebra4X2PO : XtraReport
    {
        /// <summary>
        /// One purchase order label per DataLabelPO.LabelData row, with its barcode, on a Zebra roll (4" x 2", one a row).
        /// </summary>
        public rptLabelZebra4X2PO()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AlvoLiaReportLayout.BarCodeLabels(this, "LabelData", AlvoLiaReportLayout.LabelStock.Zebra4By2, "BarCodeLabelID",
                "Vendor",
                "RefNumber|PO {0}",
                "ExpectedDate|Expected {0:d}",
                "ItemID",
                "Description",
                "Quantity|Qty {0}");
        }
    }
}
