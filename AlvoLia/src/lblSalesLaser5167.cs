/*
 * Prints each LabelData row's item name in label cells, across then down.
 */
namespace DALROTIX
{
    public partial class lblSalesLaser5167 : DevExpress.XtraReports.UI.XtraReport
    {
        public lblSalesLaser5167()
        {
            InitializeComponent();
        }
    }
}
