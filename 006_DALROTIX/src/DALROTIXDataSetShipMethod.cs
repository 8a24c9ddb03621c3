using System;
using DALROTIX.Quick;

namespace DALROTIX {

    /// <summary>
    /// Class DALROTIXDataSetShipMethod represents a cached ship method list
    /// </summary>
    public class DALROTIXDataSetShipMethod : DALROTIXDataset {

        private ShipMethod workShip;   // . This data set

        /// <summary>
        /// Constructor_1 for class DALROTIXDataSetShipMethod
        /// </summary>
        /// <param name="inParm">Object containing the database settings and other parms</param>
        /// <param name="inForm">Form that will use this list, set to null if no form is used</param>
        public DALROTIXDataSetShipMethod(CCRQParmCommon inParm, BaseForm inForm) :
            base(inParm, inForm) {
            this.workShip = new ShipMethod(base.workParm.CurrentSession);
        }

        /// <summary>
        /// Messege to user when this list is loaded
        /// </summary>
        protected override string LoadMsg {
            get {
                return "Loading shipping method data";
            }
        }


        /// <summary>
        /// Loads the data.
        /// </summary>
        protected override void LoadData() {
            // Ship methods cache only their names; the data set is cleared so an earlier load
            // never leaves a stale typed set behind.
            this.data = null;
            // A null filter is passed to NameList so the query runs with no conditions and returns
            // every ship method.
            this.list = workShip.NameList(null);
        }
    }
}
