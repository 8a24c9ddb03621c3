namespace DALROTIX
{
    /// <summary>
    /// The level of one log entry.
    /// </summary>
    public enum ENLogRequest
    {
        CRITICAL,
        ERROR,
        ALWAYS,
        INFO
    }
}
