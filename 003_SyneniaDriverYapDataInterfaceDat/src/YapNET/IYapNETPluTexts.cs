/*
 * Declares a numbered set of PLU texts: an int TextNumber and a list of text and font pairs.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Interfejs klasy YapNETPluTexts
    /// </summary>
    public interface IYapNETPluTexts
    {
        List<IYapDataTextAndFont> TextList { get; set; }
        int TextNumber { get; set; }
    }
}
