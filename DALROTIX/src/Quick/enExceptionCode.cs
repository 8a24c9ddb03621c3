namespace DALROTIX.Quick
{
    /// <summary>
    /// Codes of a DALROTIXException while reading a qbXML answer.
    /// </summary>
    public enum enExceptionCode
    {
        DataErrXML = 2100
    }
}
