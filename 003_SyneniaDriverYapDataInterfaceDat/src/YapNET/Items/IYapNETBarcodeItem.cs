using Synenia.Driver.YapDataInterface.DataObjects.YapNET;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Interfejs klasy YapNETBarcodeItem
    /// </summary>
    public interface IYapNETBarcodeItem
    {
        int AiCodeLinkedNumber { get; set; }
        string StatusField { get; set; }
        IYapNETAiCode Code128Field { get; set; }
    }
}
