namespace DALROTIX
{
    /// <summary>
    /// What an import does with a record it has found: replace its whole list, or leave it alone.
    /// </summary>
    public enum enAction
    {
        ReplaceAll,
        Inactive
    }
}
