// Plain layout of label rptLaserItem5162, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class rptLaserItem5162 : XtraReport
    {
        /// <summary>
        /// One item label per DALROTIXQuickItem.ItemData row, on Avery 5162 (2 across, 1-1/3" x 4").
        /// </summary>
        public rptLaserItem5162()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AlvoLiaReportLayout.Labels(this, "ItemData", AlvoLiaReportLayout.LabelStock.Avery5162,
                "FullName",
                "SalesDescription",
                "ManPartNumber",
                "SalesPrice|{0:c2}");
        }
    }
}
