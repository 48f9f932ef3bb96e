/*
 * Holds one cutting hall entry: a country ID plus two IYapDataTextAndFont values for the country
 * and the hall, each behind a get/set property.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    internal class YapNETCuttingHallsItem:IYapNETCuttingHallsItem
    {
        public YapNETCuttingHallsItem()
        {
            // Both text-and-font members get fresh YapDataTextAndFont instances, so neither is
            // null after construction and each entry owns its own pair. CountryID starts at -1. A
            // setter can still replace either member with null.
            _CuttingHall = new YapDataTextAndFont();
            _CountryID = -1;
            _Country = new YapDataTextAndFont();
        }
        private IYapDataTextAndFont _Country;
        public IYapDataTextAndFont Country
        {
            get
            {
                return _Country;
            }
            set
            {
                _Country = value;
            }
        }
            
        private int _CountryID;
        public int CountryID
        {
            get
            {
                return _CountryID;
            }
            set
            {
                _CountryID = value;
            }
        }
            
        private IYapDataTextAndFont _CuttingHall;
        public IYapDataTextAndFont CuttingHall
        {
            get
            {
                return _CuttingHall;
            }
            set
            {
                _CuttingHall = value;
            }
        }
    }
}
