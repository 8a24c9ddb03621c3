/*
 * Vendor dataset that loads vendor details and the vendor name list in one call, then exposes the
 * details through a typed Data property.
 */
using DALROTIX.Quick;

namespace DALROTIX
{
public class DALROTIXDatasetVendor : DALROTIXDataset
{
    private DALROTIX.Quick.Vendor workVendor;

	public DALROTIXDatasetVendor(BaseIIForm inForm):base(inForm)
	{
		workVendor = new Vendor(Session.ActiveSession);
    }

    protected override string LoadMsg
    {
        get { return ("Loading vendor data"); }
    }

    protected override void LoadData()
    {
        DALROTIXQuickVendor tmpVendors;
        // An empty filter array fills both the vendor collection and _nameList in one query.
        workVendor.MultiList(out tmpVendors,out _nameList,new Filter[0]);
        data = tmpVendors;
    }

    /// <summary>
    /// The cast fails unless data was set by LoadData.
    /// </summary>
    public DALROTIXQuickVendor Data
    {
        get { return ((DALROTIXQuickVendor)InternalData); }
    }
}
}
