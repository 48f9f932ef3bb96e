/*
 * Lists seventeen object kinds with implicit values, counting up from Device = 0 to
 * AdditionalBarcodeFormats = 16 in declaration order.
 */
namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Obiekty tworzone przez YapNETController.GenerujObiekt.
    /// </summary>
    public enum YapNETObjectTypes
    {
        Device,
        CuttingHallsItem,
        File,
        ImageItem,
        Label,
        LabelItem,
        PLU,
        PresetKey,
        RTReceiptBufferFile,
        RTReceiptBufferFileItem,
        TraceabiltyItem,
        PLUTexts,
        AICode,
        AICodeItem,
        Barcode,
        BarcodeItem,
        /// <summary>
        /// Adding a member at the end keeps the earlier values. Inserting one above shifts every
        /// later value by one.
        /// </summary>
        AdditionalBarcodeFormats
    }
}
