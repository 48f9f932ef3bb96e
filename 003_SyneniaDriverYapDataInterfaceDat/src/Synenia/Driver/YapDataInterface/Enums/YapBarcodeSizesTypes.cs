namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Rozmiar kodu kreskowego na etykiecie.
    /// </summary>
    public enum YapBarcodeSizesTypes
    {
        Standard = 0
    }
}
