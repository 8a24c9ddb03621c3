/*
 * Loads vendor data into the base dataset: the constructor creates a Vendor on the current
 * session, LoadData fills list and data through its MultiList call with an empty filter array, and
 * Data returns the stored result typed.
 */
using DALROTIX.Quick;

namespace DALROTIX
{
    public class DALROTIXDatasetVendor : DALROTIXDataset
    {
        private Vendor workVendor;
        public DALROTIXDatasetVendor(CCRQParmCommon inParm, BaseForm inForm)
            : base(inParm, inForm)
        {
            // Relies on workParm being set by the base constructor, which runs before this body.
            workVendor = new Vendor(workParm.CurrentSession);
        }
        protected override string LoadMsg
        {
            get
            {
                return "Loading vendor data";
            }
        }
        protected override void LoadData()
        {
            DALROTIXQuickVendor q;
            workVendor.MultiList(out q, out list, new Filter[0]);
            data = q;
            return;
        }
        /// <summary>
        /// Hides the base Data with a typed view; the cast assumes LoadData stored a
        /// DALROTIXQuickVendor.
        /// </summary>
        public new DALROTIXQuickVendor Data
        {
            get { return (DALROTIXQuickVendor)InternalData; }
        }
    }
}
