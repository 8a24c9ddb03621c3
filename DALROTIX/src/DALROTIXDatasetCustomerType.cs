/*
 * Supplies customer type names to a form's dataset: LoadData clears the row data and fills the
 * name list from a CustomerType bound to the active session.
 */
using DALROTIX.Quick;


namespace DALROTIX {
    public class DALROTIXDatasetCustomerType : DALROTIXDataset {
        private CustomerType workCustomerType;

        public DALROTIXDatasetCustomerType(BaseIIForm inForm)
            : base(inForm) {
                workCustomerType = new CustomerType(Session.ActiveSession);
        }

        protected override string LoadMsg {
            get { return "Loading customer type data"; }
        }

        protected override void LoadData() {
            data = null;
            _nameList = workCustomerType.NameList(null);
        }
    }
}
