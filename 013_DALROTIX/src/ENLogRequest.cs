namespace DALROTIX
{
    /// <summary>
    /// The level of one log entry. The other names callers use are aliases: All, Both, LogOnly
    /// and WriteToLog are written at every level, MessageBoxOnly is an error, Response and
    /// ResultsOnly are information.
    /// Each value stands with its aliases in value order; the name ToString gives (the one
    /// Enum's binary search lands on) is placed where it lands, so keep the order.
    /// </summary>
    public enum ENLogRequest
    {
        Critical = CRITICAL,
        CRITICAL = 0,
        Error = ERROR,
        ERROR = 1,
        MessageBoxOnly = ERROR,
        All = ALWAYS,
        Both = ALWAYS,
        ALWAYS = 2,
        LogOnly = ALWAYS,
        WriteToLog = ALWAYS,
        Info = INFO,
        INFO = 3,
        Information = INFO,
        Response = INFO,
        ResultsOnly = INFO
    }
}
