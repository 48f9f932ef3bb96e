/*
 * Holds one InSklad record of five strings, Art, Dzial, EAN, Sklad and Wiersz, each starting
 * empty, and reports their combined length through RecordSize.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito {
    internal class YapLanvovo_InSklad : IYapLanvovo_InSklad {
        public string Art {
            get {
                return _Art;
            }
            set {
                _Art = value;
            }
        }

        public string Dzial {
            get {
                return _Dzial;
            }
            set {
                _Dzial = value;
            }
        }

        public string EAN {
            get {
                return _EAN;
            }
            set {
                _EAN = value;
            }
        }

        public string Sklad {
            get {
                return _Sklad;
            }
            set {
                _Sklad = value;
            }
        }

        public string Wiersz {
            get {
                return _Wiersz;
            }
            set {
                _Wiersz = value;
            }
        }

        /// <summary>
        /// Resets the stored total and adds the five Length values on each read. For example, Art
        /// "12", Dzial "3", EAN "", Sklad "abc" and Wiersz "1" give 2+1+0+3+1 = 7. A fresh instance
        /// gives 0, and any field set to null makes the read throw NullReferenceException.
        /// </summary>
        public int RecordSize {
            get {
                _RecordSize = 0;
                //Art
                _RecordSize += _Art.Length;
                //Dzial
                _RecordSize += _Dzial.Length;
                //EAN
                _RecordSize += _EAN.Length;
                //Sklad
                _RecordSize += _Sklad.Length;
                //Wiersz
                _RecordSize += _Wiersz.Length;
                return _RecordSize;
            }
        }

        /// <summary>
        /// The fields follow the properties; their empty-string initializers keep RecordSize from
        /// failing on an unassigned record.
        /// </summary>
        private string _Art = string.Empty;

        private string _Dzial = string.Empty;

        private string _EAN = string.Empty;

        private string _Sklad = string.Empty;

        private string _Wiersz = string.Empty;

        private int _RecordSize;
    }
}
