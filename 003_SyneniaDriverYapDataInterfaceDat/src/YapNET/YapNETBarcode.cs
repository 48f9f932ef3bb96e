using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Format kodu kreskowego: numer, nazwa, typ i lista pól. -1 oznacza numer jeszcze nienadany.
    /// </summary>
    internal class YapNETBarcode : IYapNETBarcode
    {
        public YapNETBarcode()
        {
            Number = -1;
            Name = "";
            Type = "";
            ItemList = new List<IYapNETBarcodeItem>();
        }

        public int Number { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public List<IYapNETBarcodeItem> ItemList { get; set; }
    }
}
