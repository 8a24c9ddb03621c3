namespace DALROTIX
{
    /// <summary>
    /// The owner of the custom fields QuickBooks shows on its own forms: OwnerID 0.
    /// </summary>
    public class DALROTIXGuidCustom : DALROTIXGuid
    {
        public const string OwnerID = "0";

        public DALROTIXGuidCustom()
        {
        }

        public override string ToString()
        {
            return OwnerID;
        }
    }
}
