// Plain layout of label rptLaserItem5167, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class rptLaserItem5167 : XtraReport
    {
        /// <summary>
        /// One item label per DALROTIXQuickItem.ItemData row, on Avery 5167 (4 across, 1/2" x 1-3/4").
        /// </summary>
        public rptLaserItem5167()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AlvoLiaReportLayout.Labels(this, "ItemData", AlvoLiaReportLayout.LabelStock.Avery5167,
                "FullName",
                "SalesPrice|{0:c2}");
        }
    }
}
