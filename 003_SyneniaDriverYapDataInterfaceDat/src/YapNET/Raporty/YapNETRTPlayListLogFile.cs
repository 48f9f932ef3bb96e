/*
 * Wraps a playlist log report as one list of IYapNetRTPlayListItemLogFileItem entries. The
 * constructor creates an empty list, so Items is non-null unless a caller assigns null. The getter
 * hands out the stored List itself, so adding to it changes this object's contents.
 */
using System; using DateTime = System.DateTime;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items;
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty
{
    public class YapNETRTPlayListLogFile:IYapNETRTPlayListLogFile
    {

        public YapNETRTPlayListLogFile()
        {
            _Items = new List<IYapNetRTPlayListItemLogFileItem>();
        }
        
        private List<Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items.IYapNetRTPlayListItemLogFileItem> _Items;
        public List<Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items.IYapNetRTPlayListItemLogFileItem> Items
        {
            get
            {
                return _Items;
            }
            set
            {
                _Items = value;
            }
        }
    }
}
