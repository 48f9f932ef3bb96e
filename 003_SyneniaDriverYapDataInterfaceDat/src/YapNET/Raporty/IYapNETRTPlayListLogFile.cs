using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty
{
    /// <summary>
    /// Interfejs klasy YapNETRTPlayListLogFile
    /// </summary>
    public interface IYapNETRTPlayListLogFile
    {
        List<IYapNetRTPlayListItemLogFileItem> Items { get; set; }
    }
}
