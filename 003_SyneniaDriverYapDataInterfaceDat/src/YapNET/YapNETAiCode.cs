using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Kod AI: numer, nazwa, pole domyślne i lista pól. -1 oznacza numer jeszcze nienadany.
    /// </summary>
    internal class YapNETAiCode : IYapNETAiCode
    {
        public YapNETAiCode()
        {
            Number = -1;
            Name = "";
            ItemList = new List<IYapNETAiCodeItem>();
        }

        public int Number { get; set; }
        public string Name { get; set; }
        public IYapNETAiCodeItem FieldDefault { get; set; }
        public List<IYapNETAiCodeItem> ItemList { get; set; }
    }
}
