// Plain layout of label LabelZebraPO2X1, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class LabelZebraPO2X1 : XtraReport
    {
        /// <summary>
        /// One purchase order label per DataLabelPO.LabelData row, with its barcode, on a Zebra roll (2" x 1", one a row).
        /// </summary>
        public LabelZebraPO2X1()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AlvoLiaReportLayout.BarCodeLabels(this, "LabelData", AlvoLiaReportLayout.LabelStock.Zebra2By1, "BarCodeLabelID",
                "ItemID",
                "Description",
                "RefNumber|PO {0}");
        }
    }
}
