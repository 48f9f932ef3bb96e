/*
 * Declares a numbered shop name: an int ShopNameNumber and a list of text and font lines.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Interfejs klasy YapNETShopName
    /// </summary>
    public interface IYapNETShopName
    {
        int ShopNameNumber { get; set; }
        List<IYapDataTextAndFont> TextLineList { get; set; }
    }
}
