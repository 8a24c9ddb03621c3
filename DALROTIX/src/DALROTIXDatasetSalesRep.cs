/*
 * Loads sales rep records for a form through the shared dataset base. LoadData makes one MultiList
 * call on a SalesRep bound to the active session, which fills both the typed dataset and the name
 * list, and Data casts the stored result back.
 */
namespace DALROTIX
{
    public class DALROTIXDatasetSalesRep : DALROTIXDataset
    {
        DALROTIX.Quick.SalesRep workRep;

        public DALROTIXDatasetSalesRep(BaseIIForm inForm) : base(inForm)
        {
            workRep = new DALROTIX.Quick.SalesRep(DALROTIX.Quick.Session.ActiveSession);
        }

        protected override string LoadMsg 
        {
            get { return "Loading sales rep data"; }
        }
        protected override void LoadData()
        {
            DALROTIXQuickSalesRep salesRepData;
            workRep.MultiList(out salesRepData, out _nameList);
            data = salesRepData;
        }

        public DALROTIXQuickSalesRep Data
        {
            get { return (DALROTIXQuickSalesRep) InternalData; }
        }
    }
}
