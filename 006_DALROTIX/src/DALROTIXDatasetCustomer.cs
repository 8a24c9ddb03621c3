using System;
using DALROTIX.Quick;

namespace DALROTIX {

    /// <summary>
    /// Class DALROTIXDatasetCustomer represents a cached customer with all data
    /// </summary>
    public class DALROTIXDatasetCustomer : DALROTIXDataset {

        private Customer workCustomer;   // . This data set

        /// <summary>
        /// Constructor_1 for class DALROTIXDatasetCustomer
        /// </summary>
        /// <param name="inParm">Object containing the database settings and other parms</param>
        /// <param name="inForm">Form that will use this list, set to null if no form is used</param>
        public DALROTIXDatasetCustomer(CCRQParmCommon inParm, BaseForm inForm) :
            base(inParm, inForm) {
            this.workCustomer = new Customer(base.workParm.CurrentSession);
        }

        /// <summary>
        /// Messege to user when this list is loaded
        /// </summary>
        protected override string LoadMsg {
            get {
                return "Loading customer data";
            }
        }

        /// <summary>
        /// Loads the data.
        /// </summary>
        protected override void LoadData() {
            DALROTIXQuickCustomer ds;
            // MultiList fills the full customer data set and the name list together, so both come
            // from the same query.
            this.workCustomer.MultiList(out ds, out this.list);
            this.data = ds;
        }

        /// <summary>
        /// Fields that currently make up the contact
        /// </summary>
        public DALROTIXQuickCustomer Data {
            get {
                // Casting InternalData gives the typed set of customer fields; it is null until
                // the list has been loaded.
                return ((DALROTIXQuickCustomer)(base.InternalData));
            }
        }
    }
}
