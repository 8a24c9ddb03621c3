/*
 * Fills the dataset only with the list of term names from the active session and clears the data
 * field, so no full records are kept.
 */
namespace DALROTIX
{
    public class DALROTIXDatasetTerms : DALROTIXDataset
    {
        private DALROTIX.Quick.Terms workTerms;
        
        public DALROTIXDatasetTerms(BaseIIForm inForm)
            : base(inForm)
        {
            // The Terms object is bound to the session that is active when this dataset is
            // constructed.
            workTerms = new DALROTIX.Quick.Terms(DALROTIX.Quick.Session.ActiveSession);
        }

        protected override string LoadMsg
        {
            get { return "Loading terms"; }
        }
        protected override void LoadData()
        {
            data = null;
            _nameList = workTerms.NameList();
        }
    }
}
