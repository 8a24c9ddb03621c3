namespace DALROTIX.Quick
{
    /// <summary>
    /// Codes of a DALROTIXException from a qbXML request and its answer.
    /// </summary>
    public enum enDALROTIXExceptionCode
    {
        QBXML = 2000,
        QBXMLResponse = 2001,
        ProcessingXML = 2002,
        DataErrList = 2003
    }
}
