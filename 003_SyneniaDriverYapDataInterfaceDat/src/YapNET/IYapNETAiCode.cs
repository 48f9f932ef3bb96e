/*
 * Declares an AI code with a number, a name, one FieldDefault item, and a list of further items of
 * the same IYapNETAiCodeItem type.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Interfejs kodu AI
    /// </summary>
    public interface IYapNETAiCode
    {
        int Number { get; set; }
        string Name { get; set; }
        IYapNETAiCodeItem FieldDefault { get; set; }
        List<IYapNETAiCodeItem> ItemList { get; set; }
    }
}
