namespace DALROTIX
{
    /// <summary>
    /// The symbology of a label's barcode.
    /// </summary>
    public enum enBarCodeType
    {
        Code128,
        Code128B,
        Code39Extended
    }
}
