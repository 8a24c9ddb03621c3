using DALROTIX.Quick;

namespace DALROTIX
{
    /// <summary>
    /// Collects a fullname list of customer types
    /// </summary>
    public class DALROTIXDatasetCustomerType : DALROTIXDataset
    {
        protected override string LoadMsg
        {
            get { return "Loading customer type data"; }
        }

        CustomerType workCustomerType;

        /// <summary>
        /// Saves message parmeter object and calling form
        /// </summary>
        /// <param name="inParm"></param>
        /// <param name="inForm"></param>
        public DALROTIXDatasetCustomerType(CCRQParmCommon inParm, BaseForm inForm)
            : base(inParm, inForm)
        {
            workCustomerType = new CustomerType(workParm.CurrentSession);
        }

        /// <summary>
        /// Only a name list is loaded, with a null filter; data stays null.
        /// </summary>
        protected override void LoadData()
        {
            data = null;
            list = workCustomerType.NameList(null);        
        }
    }
}
