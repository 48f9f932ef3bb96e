/*
 * Declares an advertisement with an int text number, a string label number and a list of text and
 * font lines.
 */
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Interfejs reklamy
    /// </summary>
    public interface IYapNETAdvertisement
    {
        int TextNumber { get; set; }
        string LabelNumber { get; set; }
        List<IYapDataTextAndFont> TextLineList { get; set; }
    }
}
