namespace DALROTIX
{
    /// <summary>
    /// What a BaseLogger writes: NONE only headers, CRITICAL critical entries, ERROR errors too,
    /// VERBOSE (DEBUG) everything. The user settings call the levels None, Information, Error and
    /// Verbose and read any other text, such as the "CRITICAL" that the Tech Support menu's choice
    /// is saved as, as Information: Information is CRITICAL.
    /// ToString gives the name the menu lists (the one Enum's binary search lands on among the
    /// names of a value in declaration order), so keep the order.
    /// </summary>
    public enum ENLogLevel
    {
        None = NONE,
        NONE = 0,
        CRITICAL = 1,
        Information = CRITICAL,
        ERROR = 2,
        Error = ERROR,
        VERBOSE = 3,
        Verbose = VERBOSE,
        DEBUG = VERBOSE
    }
}
