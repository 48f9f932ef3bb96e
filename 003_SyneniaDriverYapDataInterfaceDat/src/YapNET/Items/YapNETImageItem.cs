/*
 * Holds one image entry as plain data: a text Image value, an integer Numer and a
 * System.Drawing.Bitmap in Obraz. Each value sits behind a get/set property, and the class is
 * sealed.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    public sealed class YapNETImageItem:IYapNETImageItem
    {
        public YapNETImageItem()
        {
            _Numer = 0;
            _Image = "";
            // Obraz starts null. The class only keeps the Bitmap reference and never disposes it,
            // so disposal is left to whoever creates or replaces the bitmap.
            _Obraz = null;
        }
        private string _Image;
        public string Image
        {
            get
            {
                return _Image;
            }
            set
            {
                _Image = value;
            }
        }
        
        private int _Numer;
        public int Numer
        {
            get
            {
                return _Numer;
            }
            set
            {
                _Numer = value;
            }
        }
            
        private System.Drawing.Bitmap _Obraz;
        public System.Drawing.Bitmap Obraz
        {
            get
            {
                return _Obraz;
            }
            set
            {
                _Obraz = value;
            }
        }
    }
}
