namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Zawartość prawej części kodu kreskowego PLU.
    /// </summary>
    public enum YapBarcodeRightSideContentType
    {
        Unknown = 0,
        Weight
    }
}
