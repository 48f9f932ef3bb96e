using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty
{
    /// <summary>
    /// Interfejs klasy YapNETRTReceiptBufferFile
    /// </summary>
    public interface IYapNETRTReceiptBufferFile
    {
        List<IYapNetRTReceiptBufferFileItem> Items { get; set; }
    }
}
