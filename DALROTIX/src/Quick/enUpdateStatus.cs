namespace DALROTIX.Quick
{
    /// <summary>
    /// What happened to an object or custom field since it was read: nothing, added, changed or deleted.
    /// Each value stands with its aliases in value order; the name ToString gives (the one
    /// Enum's binary search lands on) is placed where it lands, so keep the order.
    /// </summary>
    public enum enUpdateStatus
    {
        Normal = 0,
        statusNochange = Normal,
        Added = 1,
        UpdateStatusInserted = Added,
        usAdded = Added,
        Success_Insert = Added,
        Changed = 2,
        UpdateStatusModified = Changed,
        usUpdated = Changed,
        Updated = Changed,
        Modified = Changed,
        Success_Modify = Changed,
        enItemStatusUpdate = Changed,
        Deleted = 3
    }
}
