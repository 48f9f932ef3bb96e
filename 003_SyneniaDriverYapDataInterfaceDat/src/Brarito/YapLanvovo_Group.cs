/*
 * Holds one group's settings behind IYapLanvovo_Group: barcode strings, two Etykieta strings, ID,
 * Opis and three font names, plus a list of IYapLanvovo_BarCodeOptionItem entries. Each property
 * stores and returns its field directly. All strings start as "" and the option list is created
 * empty, so a fresh group has no null members.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito {
    using System.Collections.Generic;

    internal class YapLanvovo_Group : IYapLanvovo_Group {
        /// <summary>
        /// Created by the field initializer, which runs before the constructor body; the getter
        /// returns this list itself, so added items change the group directly.
        /// </summary>
        private List<IYapLanvovo_BarCodeOptionItem> _BarCodeOptionList = new List<IYapLanvovo_BarCodeOptionItem>();

        private string _BarCodeMain;
        private string _BarCodeAdditional;

        private string _Etykieta1;

        private string _Etykieta2;

        private string _ID;

        private string _InformacjeDodatkoweFont;

        private string _NazwaFont;

        private string _Opis;

        private string _SkladnikiFont;

        /// <summary>
        /// Sets every string field to "", so callers can read Length or concatenate without null
        /// checks until they assign null themselves.
        /// </summary>
        public YapLanvovo_Group() {
            _BarCodeMain = "";
            _BarCodeAdditional = "";
            _Etykieta1 = "";
            _Etykieta2 = "";
            _ID = "";
            _InformacjeDodatkoweFont = "";
            _NazwaFont = "";
            _SkladnikiFont = "";
            _Opis = "";
        }

        /// <summary>
        /// These group-level values are separate from the same-named values inside each
        /// BarCodeOptionList entry; nothing here copies one to the other.
        /// </summary>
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

        public List<IYapLanvovo_BarCodeOptionItem> BarCodeOptionList {
            get {
                return _BarCodeOptionList;
            }

            // Assigning null here leaves BarCodeOptionList null for every later reader.
            set {
                _BarCodeOptionList = value;
            }
        }

        public string Etykieta1 {
            get {
                return _Etykieta1;
            }

            set {
                _Etykieta1 = value;
            }
        }

        public string Etykieta2 {
            get {
                return _Etykieta2;
            }

            set {
                _Etykieta2 = value;
            }
        }

        public string ID {
            get {
                return _ID;
            }

            set {
                _ID = value;
            }
        }

        public string InformacjeDodatkoweFont {
            get {
                return _InformacjeDodatkoweFont;
            }

            set {
                _InformacjeDodatkoweFont = value;
            }
        }

        public string NazwaFont {
            get {
                return _NazwaFont;
            }

            set {
                _NazwaFont = value;
            }
        }

        public string Opis {
            get {
                return _Opis;
            }

            set {
                _Opis = value;
            }
        }

        public string SkladnikiFont {
            get {
                return _SkladnikiFont;
            }

            set {
                _SkladnikiFont = value;
            }
        }
    }
}
