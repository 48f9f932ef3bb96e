using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Reklama: numer tekstu, numer etykiety i linie tekstu. -1 oznacza numer jeszcze nienadany.
    /// </summary>
    internal class YapNETAdvertisement : IYapNETAdvertisement
    {
        public YapNETAdvertisement()
        {
            TextNumber = -1;
            LabelNumber = "";
            TextLineList = new List<IYapDataTextAndFont>();
        }

        public int TextNumber { get; set; }
        public string LabelNumber { get; set; }
        public List<IYapDataTextAndFont> TextLineList { get; set; }
    }
}
