// Plain layout of label lblItem6490, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class lblItem6490 : XtraReport
    {
        /// <summary>
        /// One item label per DALROTIXQuickItem.ItemData row, on Avery 6490 (3 across).
        /// </summary>
        public lblItem6490()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AlvoLiaReportLayout.Labels(this, "ItemData", AlvoLiaReportLayout.LabelStock.Avery6490,
                "FullName",
                "SalesDescription",
                "ManPartNumber",
                "SalesPrice|{0:c2}");
        }
    }
}
