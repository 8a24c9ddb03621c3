namespace DALROTIX
{
    /// <summary>
    /// The kind of program that runs: one that works on a QuickBooks company, or a stand-alone
    /// application.
    /// </summary>
    public enum ENAppType
    {
        QuickBooks,
        Application
    }
}
