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
            ReportListLayout.List(this, "SalesByItemData", "Sales by Item Detail",
                new ReportListLayout.ListColumn("Item", "FullName", 120F),
                new ReportListLayout.ListColumn("Type", "Type", 60F),
                new ReportListLayout.ListColumn("Date", "Date", 65F, "{0:d}"),
                new ReportListLayout.ListColumn("Ref.", "Reference", 60F),
                new ReportListLayout.ListColumn("Name", "Name", 125F),
                new ReportListLayout.ListColumn("Qty", "Quantity", 60F, "{0:n2}"),
                new ReportListLayout.ListColumn("Price", "SalesPrice", 75F, "{0:n2}"),
                new ReportListLayout.ListColumn("Amount", "Amount", 90F, "{0:n2}"),
                new ReportListLayout.ListColumn("Balance", "Balance", 95F, "{0:n2}"));
        }
    }
}
