using Synenia.Driver.YapDataInterface.DataObjects;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Interfejs klasy YapNETCuttingHallsItem
    /// </summary>
    public interface IYapNETCuttingHallsItem
    {
        IYapDataTextAndFont Country { get; set; }
        int CountryID { get; set; }
        IYapDataTextAndFont CuttingHall { get; set; }
    }
}
