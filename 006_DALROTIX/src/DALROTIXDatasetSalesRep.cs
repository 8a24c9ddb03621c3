using System;
using DALROTIX.Quick;

namespace DALROTIX {

    /// <summary>
    /// Class DALROTIXDatasetSalesRep represents a cached full sales rep from DALROTIXQuickDataset list
    /// </summary>
    public class DALROTIXDatasetSalesRep : DALROTIXDataset {

        private SalesRep workRep;   // . This data set

        /// <summary>
        /// Constructor_1 for class DALROTIXDatasetSalesRep
        /// </summary>
        /// <param name="inParm">Object containing the database settings and other parms</param>
        /// <param name="inForm">Form that will use this list, set to null if no form is used</param>
        public DALROTIXDatasetSalesRep(CCRQParmCommon inParm, BaseForm inForm) :
            base(inParm, inForm) {
            this.workRep = new SalesRep(base.workParm.CurrentSession);
        }

        /// <summary>
        /// Messege to user when this list is loaded
        /// </summary>
        protected override string LoadMsg {
            get {
                return "Loading sales rep data";
            }
        }

        /// <summary>
        /// Loads the data.
        /// </summary>
        protected override void LoadData() {
            DALROTIXQuickSalesRep ds;
            // MultiList fills both the typed sales rep data set and the name list in a single
            // query.
            this.workRep.MultiList(out ds, out this.list);
            this.data = ds;
        }

        /// <summary>
        /// Fields that currently make up the contact
        /// </summary>
        public DALROTIXQuickSalesRep Data {
            get {
                // This is the cached data set cast back to its typed form; it is null until the
                // list has been loaded.
                return ((DALROTIXQuickSalesRep)(base.InternalData));
            }
        }
    }
}
