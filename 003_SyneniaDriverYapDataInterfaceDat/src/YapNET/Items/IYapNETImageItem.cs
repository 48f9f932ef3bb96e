using System.Drawing;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Interfejs klasy YapNETImageItem
    /// </summary>
    public interface IYapNETImageItem
    {
        string Image { get; set; }
        int Numer { get; set; }
        Bitmap Obraz { get; set; }
    }
}
