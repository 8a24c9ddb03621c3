// Plain layout of report rptSalesByItemDetail, written from its caller's data.
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    public class rptSalesByItemDetail : XtraReport
    {
        /// <summary>
        /// Sales by item detail (dtaItemReport.SalesByItemData): one line a sale line of an item.
        /// </summary>
        public rptSalesByItemDetail()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            MELMELIAReportLayout.List(this, "SalesByItemData", "Sales by Item Detail",
                new MELMELIAReportLayout.ListColumn("Item", "FullName", 120F),
                new MELMELIAReportLayout.ListColumn("Type", "Type", 60F),
                new MELMELIAReportLayout.ListColumn("Date", "Date", 65F, "{0:d}"),
                new MELMELIAReportLayout.ListColumn("Ref.", "Reference", 60F),
                new MELMELIAReportLayout.ListColumn("Name", "Name", 125F),
                new MELMELIAReportLayout.ListColumn("Qty", "Quantity", 60F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("Price", "SalesPrice", 75F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("Amount", "Amount", 90F, "{0:n2}"),
                new MELMELIAReportLayout.ListColumn("Balance", "Balance", 95F, "{0:n2}"));
        }
    }
}
