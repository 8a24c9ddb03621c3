// Plain layout of label rptLabelLaserPO, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class rptLabelLaserPO : XtraReport
    {
        /// <summary>
        /// One purchase order label per DataLabelPO.LabelData row, with its barcode, on Avery 5162 (2 across, 1-1/3" x 4").
        /// </summary>
        public rptLabelLaserPO()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AlvoLiaReportLayout.BarCodeLabels(this, "LabelData", AlvoLiaReportLayout.LabelStock.Avery5162, "BarCodeLabelID",
                "ItemID",
                "Description",
                "Quantity|Qty {0}",
                "RefNumber|PO {0}",
                "Vendor");
        }
    }
}
