/*
 * Declares a numbered second name: an int SecondNameNumber and a list of text and font lines.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Interfejs klasy YapNetSecondName
    /// </summary>
    public interface IYapNETSecondName
    {
        int SecondNameNumber { get; set; }
        List<IYapDataTextAndFont> TextLineList { get; set; }
    }
}
