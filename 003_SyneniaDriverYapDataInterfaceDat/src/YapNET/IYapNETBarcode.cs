/*
 * Declares a barcode format with a number, a name, a Type kept as a string rather than an enum,
 * and a list of barcode items.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Interfejs formatu kodu kreskowego
    /// </summary>
    public interface IYapNETBarcode
    {
        int Number { get; set; }
        string Name { get; set; }
        string Type { get; set; }
        List<IYapNETBarcodeItem> ItemList { get; set; }
    }
}
