namespace DALROTIX
{
    /// <summary>
    /// The owner of a set of custom fields (the qbXML OwnerID of DataExt and DataExtDef); ToString
    /// gives the OwnerID.
    /// </summary>
    public abstract class DALROTIXGuid
    {
        public abstract override string ToString();
    }
}
