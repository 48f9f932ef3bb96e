/*
 * Declares a label with its number, name, height, width, gap, back-feed and pre-print values, all
 * as strings, plus a list of label items.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Interfejs klasy YapNETLabel
    /// </summary>
    public interface IYapNETLabel
    {
        string Height { get; set; }
        List<IYapNETLabelItem> ItemsList { get; set; }
        string LabelNumber { get; set; }
        string Width { get; set; }
        string GAP { get; set; }
        string Name { get; set; }
        string BackFeed { get; set; }
        string PrePrint { get; set; }
        /// <summary>
        /// UseBackFeed is the only bool, and it is kept separate from the BackFeed string.
        /// </summary>
        bool UseBackFeed { get; set; }
    }
}
