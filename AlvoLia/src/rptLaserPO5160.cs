// Plain layout of label rptLaserPO5160, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class rptLaserPO5160 : XtraReport
    {
        /// <summary>
        /// One purchase order label per DataLabelPO.LabelData row, with its barcode, on Avery 5160 (3 across, 1" x 2-5/8").
        /// </summary>
        public rptLaserPO5160()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AlvoLiaReportLayout.BarCodeLabels(this, "LabelData", AlvoLiaReportLayout.LabelStock.Avery5160, "BarCodeLabelID",
                "ItemID",
                "Description",
                "RefNumber|PO {0}",
                "Vendor");
        }
    }
}
