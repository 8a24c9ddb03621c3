/*
 * Customer message dataset that loads only a name list, through a record bound to the active
 * session.
 */
using DALROTIX.Quick;

namespace DALROTIX
{
public class DALROTIXDatasetCustomerMsg : DALROTIXDataset
{
    private DALROTIX.Quick.CustomerMsg workRecord;

    public DALROTIXDatasetCustomerMsg(BaseIIForm inForm)
        : base(inForm)
    {
        workRecord = new CustomerMsg(Session.ActiveSession);
    }

    protected override string LoadMsg
    {
        get { return ("Loading customer message data"); }
    }

    protected override void LoadData()
    {
        // No detail object is kept for messages, so data stays null and only the name list is
        // loaded.
        data = null;
        _nameList = workRecord.NameList(new Filter[0]);
    }
}

}
