// Plain layout of label rptLaserPO5167, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class rptLaserPO5167 : XtraReport
    {
        /// <summary>
        /// One purchase order label per DataLabelPO.LabelData row, with its barcode, on Avery 5167 (4 across, 1/2" x 1-3/4").
        /// </summary>
        public rptLaserPO5167()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AlvoLiaReportLayout.BarCodeLabels(this, "LabelData", AlvoLiaReportLayout.LabelStock.Avery5167, "BarCodeLabelID",
                "ItemID",
                "RefNumber|PO {0}");
        }
    }
}
