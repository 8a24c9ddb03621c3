namespace DALROTIX
{
    /// <summary>
    /// The level of one log entry. The other names callers use are aliases: All, Both, LogOnly,
    /// WriteToLog, Log, File, LogAndDisplay, Normal, enLog and SaveToDB are written at every level,
    /// MessageBoxOnly, COUNTER_ONLY and Validation are errors, Response, ResultsOnly, Trace, Quiet,
    /// Suppress, enNoLog, OPERATION, NotImportant and Display are information.
    /// Each value stands with its aliases in value order; the name ToString gives (the one
    /// Enum's binary search lands on) is placed where it lands, so keep the order.
    /// </summary>
    public enum ENLogRequest
    {
        CRITICAL = 0,
        Critical = CRITICAL,
        COUNTER_ONLY = ERROR,
        Error = ERROR,
        MessageBoxOnly = ERROR,
        Validation = ERROR,
        ERROR = 1,
        All = ALWAYS,
        Both = ALWAYS,
        File = ALWAYS,
        Log = ALWAYS,
        LogAndDisplay = ALWAYS,
        LogOnly = ALWAYS,
        Normal = ALWAYS,
        ALWAYS = 2,
        SaveToDB = ALWAYS,
        WriteToLog = ALWAYS,
        enLog = ALWAYS,
        Display = INFO,
        Info = INFO,
        Information = INFO,
        NotImportant = INFO,
        INFO = 3,
        OPERATION = INFO,
        Quiet = INFO,
        Response = INFO,
        ResultsOnly = INFO,
        Suppress = INFO,
        Trace = INFO,
        enNoLog = INFO
    }
}
