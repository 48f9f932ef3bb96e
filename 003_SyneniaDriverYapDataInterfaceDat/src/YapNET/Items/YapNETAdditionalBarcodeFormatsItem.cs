/*
 * Holds one additional barcode format entry as plain data: three text values, an EAN string and a
 * number. Each value sits in its own private field behind a get/set property. The setters store
 * whatever they receive without checks, so null, empty or malformed strings pass through unchanged
 * to whoever reads the entry.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    internal class YapNETAdditionalBarcodeFormatsItem:IYapNETAdditionalBarcodeFormatsItem
    {
        public YapNETAdditionalBarcodeFormatsItem()
        {
            _Type = "";
            _BarcodeContent = "";
            _BarcodeFormat = "";
            _EAN = "";
            // Number starts at -1 while every string starts empty. After construction no property
            // is null, and Number alone differs from its type's default of 0 until a caller
            // assigns it.
            _Number = -1;
        }
        private string _Type;
        public string Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }
            
        private string _BarcodeFormat;
        public string BarcodeFormat
        {
            get
            {
                return _BarcodeFormat;
            }
            set
            {
                _BarcodeFormat = value;
            }
        }
            
        private string _BarcodeContent;
        public string BarcodeContent
        {
            get
            {
                return _BarcodeContent;
            }
            set
            {
                _BarcodeContent = value;
            }
        }
            
        private string _EAN;
        public string EAN
        {
            get
            {
                return _EAN;
            }
            set
            {
                _EAN = value;
            }
        }
            
        private int _Number;
        public int Number
        {
            get
            {
                return _Number;
            }
            set
            {
                _Number = value;
            }
        }
    }
}
