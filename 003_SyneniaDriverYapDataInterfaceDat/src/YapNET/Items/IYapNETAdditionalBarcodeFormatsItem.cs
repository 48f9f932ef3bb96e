/*
 * Declares one additional barcode format for a PLU: type, format, content and EAN as strings, and
 * an int Number.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Interfejs klasy YapNETAdditionalBarcodeFormatsItem
    /// </summary>
    public interface IYapNETAdditionalBarcodeFormatsItem
    {
        string Type { get; set; }
        string BarcodeFormat { get; set; }
        string BarcodeContent { get; set; }
        string EAN { get; set; }
        int Number { get; set; }
    }
}
