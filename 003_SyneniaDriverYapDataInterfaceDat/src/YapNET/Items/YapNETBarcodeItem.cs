/*
 * Holds one barcode entry as plain data: an integer link number, a status string and a reference
 * to an IYapNETAiCode object. All three are exposed through get/set properties over private
 * fields.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    internal class YapNETBarcodeItem:IYapNETBarcodeItem
    {
        public YapNETBarcodeItem()
        {
            _AiCodeLinkedNumber = -1;
            _StatusField = "";
            // Code128Field starts null, unlike StatusField, which starts empty, so readers must
            // check it for null before use. AiCodeLinkedNumber starts at -1.
            _Code128Field = null;
        }
        private int _AiCodeLinkedNumber;
        public int AiCodeLinkedNumber
        {
            get
            {
                return _AiCodeLinkedNumber;
            }
            set
            {
                _AiCodeLinkedNumber = value;
            }
        }
        
        private string _StatusField;
        public string StatusField
        {
            get
            {
                return _StatusField;
            }
            set
            {
                _StatusField = value;
            }
        }
            
        private IYapNETAiCode _Code128Field;
        public IYapNETAiCode Code128Field
        {
            get
            {
                return _Code128Field;
            }
            set
            {
                _Code128Field = value;
            }
        }
    }
}
