using DALROTIX.Quick;

namespace DALROTIX
{
    /// <summary>
    /// Collects a fullname list of Terms
    /// </summary>
    public class DALROTIXDatasetTerms : DALROTIXDataset
    {
        protected override string LoadMsg
        {
            get { return "Loading terms"; }
        }

        Terms workTerms;

        /// <summary>
        /// Saves message parmeter object and calling form
        /// </summary>
        /// <param name="inParm"></param>
        /// <param name="inForm"></param>
        public DALROTIXDatasetTerms(CCRQParmCommon inParm, BaseForm inForm)
            : base(inParm, inForm)
        {
            workTerms = new Terms(workParm.CurrentSession);
        }

        /// <summary>
        /// Only a name list is loaded; data stays null.
        /// </summary>
        protected override void LoadData()
        {
            data = null;
            list = workTerms.NameList();        
        }
    }
}
