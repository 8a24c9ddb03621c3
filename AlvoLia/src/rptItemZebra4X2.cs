// Plain layout of label rptItemZebra4X2, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class rptItemZebra4X2 : XtraReport
    {
        /// <summary>
        /// One item label per DALROTIXQuickItem.ItemData row, on a Zebra roll (4" x 2", one a row).
        /// </summary>
        public rptItemZebra4X2()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AlvoLiaReportLayout.Labels(this, "ItemData", AlvoLiaReportLayout.LabelStock.Zebra4By2,
                "FullName",
                "SalesDescription",
                "PurchaseDescription",
                "ManPartNumber",
                "SalesPrice|{0:c2}");
        }
    }
}
