/*
 * Wraps a receipt buffer report as one list of IYapNetRTReceiptBufferFileItem records. Items
 * starts as an empty list. Because the getter returns the stored List itself, callers fill it in
 * place, and the setter replaces it wholesale, including with null.
 */
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items;
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty
{
    public class YapNETRTReceiptBufferFile:IYapNETRTReceiptBufferFile
    {

        public YapNETRTReceiptBufferFile()
        {
            _Items = new List<IYapNetRTReceiptBufferFileItem>();
        }
        
        private List<Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items.IYapNetRTReceiptBufferFileItem> _Items;
        public List<Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items.IYapNetRTReceiptBufferFileItem> Items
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
