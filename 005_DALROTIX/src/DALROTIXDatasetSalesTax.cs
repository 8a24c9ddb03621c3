/*
 * Builds the name list for a sales tax picker from the names of sales tax items followed by the
 * names of sales tax groups, without loading any dataset.
 */
using System.Windows.Forms;

namespace DALROTIX
{
	/// <summary>
	/// Summary description for DialogSalesTax.
	/// </summary>
	public class DALROTIXDatasetSalesTax : DALROTIXDataset
    {
        DALROTIX.Quick.SalesTax workSalesTax;
        DALROTIX.Quick.SalesTaxGroup workGroup;

        public DALROTIXDatasetSalesTax(CCRQParmCommon inParm, BaseForm inForm)
            : base( inParm, inForm)
		{
            workSalesTax = new DALROTIX.Quick.SalesTax(workParm.CurrentSession);
            workGroup = new Quick.SalesTaxGroup(workParm.CurrentSession);
		}

        protected override string LoadMsg
        {
            get { return ("Loading sales tax data"); }
        }

        protected override void LoadData()
        {
            data = null;

            // No sales tax info in Canada
            if (workParm.CurrentSession.IsCanada)
            {
                // For Canadian sessions both data and list end up null, so the picker gets
                // nothing.
                list = null;
                return;
            }

            string[] names;
            System.Collections.ArrayList allNames = new System.Collections.ArrayList();

            // Get me the sales tax items
            names = workSalesTax.NameList();
            // A null name list is skipped, so if both are null the result is an empty array rather
            // than null.
            if (names != null)
                allNames.AddRange(names);

            // Get me the sales tax groups
            names = workGroup.NameList();
            if (names != null)
                allNames.AddRange(names);

            this.list = (string[])allNames.ToArray(typeof(string));
        }
    }

}
