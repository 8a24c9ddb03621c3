// Plain layout of label rptLabelLaser, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class rptLabelLaser : XtraReport
    {
        /// <summary>
        /// One order label per DataLabelInvoice.LabelData row, on Avery 5162 (2 across, 1-1/3" x 4").
        /// </summary>
        public rptLabelLaser()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AlvoLiaReportLayout.Labels(this, "LabelData", AlvoLiaReportLayout.LabelStock.Avery5162,
                "ItemID",
                "Description",
                "Quantity|Qty {0}",
                "RefNumber|Order {0}",
                "Customer");
        }
    }
}
