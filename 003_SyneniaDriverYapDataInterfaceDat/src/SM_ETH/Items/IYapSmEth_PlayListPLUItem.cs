/*
 * Pairs HTML and video file names with PLU entries. Each entry is an IYapSMEth_PlayListPlu object
 * that holds a PLU string.
 */
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items
{
    /// <summary>
    /// Interfejs klasy YapSmEth_PlayListPLUItem
    /// </summary>
    internal interface IYapSmEth_PlayListPLUItem
    {
        string HtmlFile { get; set; }
        List<IYapSMEth_PlayListPlu> PluList { get; set; }
        string VideoFile { get; set; }
    }
}
