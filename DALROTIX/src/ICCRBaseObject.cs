namespace DALROTIX
{
    /// <summary>
    /// A class of the application that can name itself; it is the source a DALROTIXException
    /// reports.
    /// </summary>
    public interface ICCRBaseObject
    {
        string ClassName();
    }
}
