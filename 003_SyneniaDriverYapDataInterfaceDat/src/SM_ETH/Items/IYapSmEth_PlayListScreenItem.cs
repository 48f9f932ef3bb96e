/*
 * Declares the same six members as the public Lanvovo screen item, but as an internal interface.
 * Start and end are DateTime values.
 */
using System;

namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items
{
    /// <summary>
    /// Interfejs klasy YapSmEth_PlayListScreenItem
    /// </summary>
    internal interface IYapSmEth_PlayListScreenItem
    {
        int Delay { get; set; }
        string VideoFile { get; set; }
        DateTime StartDateTime { get; set; }
        string HtmlFile { get; set; }
        int FileNumber { get; set; }
        DateTime EndDateTime { get; set; }
    }
}
