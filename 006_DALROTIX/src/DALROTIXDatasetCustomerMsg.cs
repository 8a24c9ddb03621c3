using System;
using DALROTIX.Quick;

namespace DALROTIX {

    /// <summary>
    /// Class DALROTIXDatasetCustomerMsg represents a cached customer message list
    /// </summary>
    public class DALROTIXDatasetCustomerMsg : DALROTIXDataset {

        private CustomerMsg workRecord;   // . This data set

        /// <summary>
        /// Constructor_1 for class DALROTIXDatasetCustomerMsg
        /// </summary>
        /// <param name="inParm">Object containing the database settings and other parms</param>
        /// <param name="inForm">Form that will use this list, set to null if no form is used</param>
        public DALROTIXDatasetCustomerMsg(CCRQParmCommon inParm, BaseForm inForm) :
            base(inParm, inForm) {
            // The record is bound to the session held by the shared parm object, so every load
            // uses whichever session that object carries at the time.
            this.workRecord = new CustomerMsg(base.workParm.CurrentSession);
        }

        /// <summary>
        /// Messege to user when this list is loaded
        /// </summary>
        protected override string LoadMsg {
            get {
                return "Loading customer message data";
            }
        }


        /// <summary>
        /// Loads the data.
        /// </summary>
        protected override void LoadData() {
            // Only the name list is cached for customer messages; the data set stays null, so
            // callers must rely on the list and not on a typed data set.
            this.data = null;
            this.list = workRecord.NameList();
        }
    }
}
