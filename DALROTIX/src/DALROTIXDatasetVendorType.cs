/*
 * Provides the vendor type dataset. Loading leaves the data table empty and fills only the name
 * list, using a VendorType bound to the active session.
 */
namespace DALROTIX
{
    using DALROTIX.Quick;

    public class DALROTIXDatasetVendorType : DALROTIXDataset
    {
        private VendorType workVendorType;

        public DALROTIXDatasetVendorType(BaseIIForm inForm) : base(inForm)
        {
            this.workVendorType = new VendorType(Session.ActiveSession);
        }

        protected override void LoadData()
        {
            this.data = null;
            this._nameList = this.workVendorType.NameList(null);
        }

        protected override string LoadMsg
        {
            get
            {
                return "Loading vendor type data";
            }
        }
    }
}
