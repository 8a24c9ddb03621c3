namespace DALROTIX.Quick
{
    /// <summary>
    /// Codes of a DALROTIXException from an assembly build.
    /// </summary>
    public enum enDALROTIXError
    {
        BuildError = 2200,
        BuildUnexpectedError = 2201,
        BuildResponseError = 2202,
        CannotCreateList = 2203
    }
}
