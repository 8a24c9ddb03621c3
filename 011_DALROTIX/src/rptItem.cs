// Plain layout of report rptItem, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class rptItem : XtraReport
    {
        /// <summary>
        /// The item list (DALROTIXQuickItem.ItemData) of the items picked for labels.
        /// </summary>
        public rptItem()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AlvoLiaReportLayout.List(this, "ItemData", "Items",
                new AlvoLiaReportLayout.ListColumn("Item", "FullName", 150F),
                new AlvoLiaReportLayout.ListColumn("Description", "SalesDescription", 220F),
                new AlvoLiaReportLayout.ListColumn("Mfr. Part", "ManPartNumber", 100F),
                new AlvoLiaReportLayout.ListColumn("On Hand", "QuantityOnHand", 70F, "{0:n2}"),
                new AlvoLiaReportLayout.ListColumn("Price", "SalesPrice", 70F, "{0:n2}"),
                new AlvoLiaReportLayout.ListColumn("Avg Cost", "AverageCost", 70F, "{0:n2}"),
                new AlvoLiaReportLayout.ListColumn("Active", "IsActive", 50F));
        }
    }
}
