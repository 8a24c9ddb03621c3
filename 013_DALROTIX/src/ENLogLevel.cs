namespace DALROTIX
{
    /// <summary>
    /// What a BaseLogger writes: NONE only headers, CRITICAL critical entries, ERROR (and
    /// Information) errors too, VERBOSE (DEBUG) everything.
    /// </summary>
    public enum ENLogLevel
    {
        NONE,
        CRITICAL,
        ERROR,
        Information,
        VERBOSE,
        None = NONE,
        Error = ERROR,
        Verbose = VERBOSE,
        DEBUG = VERBOSE
    }
}
