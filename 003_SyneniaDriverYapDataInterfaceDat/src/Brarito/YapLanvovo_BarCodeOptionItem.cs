/*
 * Plain holder for one barcode option entry, used in YapLanvovo_Group's BarCodeOptionList; the
 * three strings start empty, so reading them before any assignment gives "" rather than null.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito {
    public class YapLanvovo_BarCodeOptionItem : IYapLanvovo_BarCodeOptionItem {
        private string _Prefix = "";

        private string _BarCodeMain = "";

        private string _BarCodeAdditional = "";

        /// <summary>
        /// Each setter stores the value unchanged; null is accepted and later returned as is.
        /// </summary>
        public string Prefix {
            get {
                return _Prefix;
            }

            set {
                _Prefix = value;
            }
        }

        public string BarCodeMain {
            get {
                return _BarCodeMain;
            }

            set {
                _BarCodeMain = value;
            }
        }

        public string BarCodeAdditional {
            get {
                return _BarCodeAdditional;
            }

            set {
                _BarCodeAdditional = value;
            }
        }
    }
}
