namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Typ segmentu kodu kreskowego na etykiecie.
    /// </summary>
    public enum YapBarcodeSegmentTypes
    {
        Two = 0
    }
}
