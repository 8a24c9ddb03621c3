namespace DALROTIX.Quick
{
    /// <summary>
    /// The data type of a custom field (QBaseObject.FieldType gives the qbXML code of each).
    /// </summary>
    public enum enFieldType
    {
        String = 0,
        BigString = 1,
        Amount = 2,
        DateTime = 3,
        Integer = 4,
        Percent = 5,
        Price = 6,
        Quantity = 7
    }
}
