/*
 * Holds the settings of one AI code entry as plain data: two integers and four strings, each
 * exposed through a get/set property over a private field. No property checks or converts its
 * value. DataSize is kept as text rather than a number, so any parsing or range check is left to
 * the code that reads it.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    internal class YapNETAiCodeItem:IYapNETAiCodeItem
    {

        public YapNETAiCodeItem()
        {
            // Both integers start at -1 and all four strings start empty. A new instance therefore
            // has no null strings, and DataDigits and DataFlag read -1 rather than 0 until a
            // caller assigns them.
            _DataDigits = -1;
            _DataFlag = -1;
            _DataSource = "";
            _DataType = "";
            _DataPreset = "";
            _DataSize = "";
        }
        private int _DataDigits;
        public int DataDigits
        {
            get
            {
                return _DataDigits;
            }
            set
            {
                _DataDigits = value;
            }
        }
        
        private int _DataFlag;
        public int DataFlag
        {
            get
            {
                return _DataFlag;
            }
            set
            {
                _DataFlag = value;
            }
        }
        
        private string _DataSource;
        public string DataSource
        {
            get
            {
                return _DataSource;
            }
            set
            {
                _DataSource = value;
            }
        }
        
        private string _DataType;
        public string DataType
        {
            get
            {
                return _DataType;
            }
            set
            {
                _DataType = value;
            }
        }
        
        private string _DataPreset;
        public string DataPreset
        {
            get
            {
                return _DataPreset;
            }
            set
            {
                _DataPreset = value;
            }
        }
            
        private  string _DataSize;
        public string DataSize
        {
            get
            {
                return _DataSize;
            }
            set
            {
                _DataSize = value;
            }
        }
    }
}
