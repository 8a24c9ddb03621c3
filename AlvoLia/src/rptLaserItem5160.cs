// Plain layout of label rptLaserItem5160, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class rptLaserItem5160 : XtraReport
    {
        /// <summary>
        /// One item label per DALROTIXQuickItem.ItemData row, on Avery 5160 (3 across, 1" x 2-5/8").
        /// </summary>
        public rptLaserItem5160()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AlvoLiaReportLayout.Labels(this, "ItemData", AlvoLiaReportLayout.LabelStock.Avery5160,
                "FullName",
                "SalesDescription",
                "ManPartNumber",
                "SalesPrice|{0:c2}");
        }
    }
}
