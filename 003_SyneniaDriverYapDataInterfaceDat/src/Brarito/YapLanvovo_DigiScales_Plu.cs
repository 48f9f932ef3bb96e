/*
 * Holds one PLU record behind IYapLanvovo_DigiScales_Plu and reports its size in characters
 * through RecordSize. String fields start empty and both lists are created in the constructor, so
 * RecordSize can be read on a fresh instance. Such an instance returns 5: 1 for each of the three
 * flag slots, plus 1 for the digit "0" of each of the two integers.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito {
    using System.Collections.Generic;

    internal class YapLanvovo_DigiScales_Plu : IYapLanvovo_DigiScales_Plu {
        private int _Cena;

        private bool _CzyKasowac;

        private List<string> _InformacjeDodatkowe;

        private int _OkresPrzydatnosci;

        private List<string> _Skladniki;

        private bool _CzyWazony;

        private bool _Pochodzenie;


        private string _Grupa = string.Empty;

        private string _KodEAN = string.Empty;

        private string _KodPlu = string.Empty;

        private string _Nazwa = string.Empty;

        /// <summary>
        /// The lists are created here, while the strings get initializers on their fields; the
        /// integer and flag fields keep their defaults, 0 and false.
        /// </summary>
        public YapLanvovo_DigiScales_Plu() {
            _Skladniki = new List<string>();
            _InformacjeDodatkowe = new List<string>();
        }

        public bool CzyKasowac {
            get {
                return _CzyKasowac;
            }

            set {
                _CzyKasowac = value;
            }
        }

        public int Cena {
            get {
                return _Cena;
            }

            set {
                _Cena = value;
            }
        }

        public string Grupa {
            get {
                return _Grupa;
            }

            set {
                _Grupa = value;
            }
        }

        public List<string> InformacjeDodatkowe {
            get {
                return _InformacjeDodatkowe;
            }

            set {
                _InformacjeDodatkowe = value;
            }
        }

        public string KodEAN {
            get {
                return _KodEAN;
            }

            set {
                _KodEAN = value;
            }
        }

        public string KodPlu {
            get {
                return _KodPlu;
            }

            set {
                _KodPlu = value;
            }
        }

        public string Nazwa {
            get {
                return _Nazwa;
            }

            set {
                _Nazwa = value;
            }
        }

        public int OkresPrzydatnosci {
            get {
                return _OkresPrzydatnosci;
            }

            set {
                _OkresPrzydatnosci = value;
            }
        }

        public List<string> Skladniki {
            get {
                return _Skladniki;
            }

            set {
                _Skladniki = value;
            }
        }

        public bool CzyWazony {
            get {
                return _CzyWazony;
            }

            set {
                _CzyWazony = value;
            }
        }

        public bool Pochodzenie {
            get {
                return _Pochodzenie;
            }

            set {
                _Pochodzenie = value;
            }
        }

        /// <summary>
        /// Recomputes the size on each read. Integers count their decimal digits, including any
        /// minus sign. Each of the three flags counts 1 whatever its value. Strings and list items
        /// count their Length. Example: Cena 1250 (4), Grupa "1" (1), KodEAN "2000001" (7), KodPlu
        /// "15" (2), Nazwa "Ser" (3), OkresPrzydatnosci 7 (1), and Skladniki "mleko" and "sol" (8),
        /// with nothing else set, gives 1+4+1+7+2+3+1+8+1+1 = 29.
        /// </summary>
        public int RecordSize {
            get {
                // Resetting first keeps repeated reads from adding up; a null string or list in
                // any counted field makes this getter throw NullReferenceException, since nothing
                // is null-checked.
                _RecordSize = 0;
                //Kasowanie
                _RecordSize++;
                //Cena
                _RecordSize += _Cena.ToString().Length;
                //Grupa
                _RecordSize += _Grupa.Length;
                //Informacje dodatkowe
                foreach (string A in _InformacjeDodatkowe) {
                    _RecordSize += A.Length;
                }
                //Kod Ean
                _RecordSize += _KodEAN.Length;
                //Kod plu
                _RecordSize += _KodPlu.Length;
                //Nazwa
                _RecordSize += _Nazwa.Length;
                //Okres przydatności
                _RecordSize += _OkresPrzydatnosci.ToString().Length;
                //Składniki
                foreach (string A in _Skladniki) {
                    _RecordSize += A.Length;
                }
                //Ważony
                _RecordSize++;
                //Pochodzenie
                _RecordSize++;
                return _RecordSize;
            }
        }

        /// <summary>
        /// Written and read only inside RecordSize, which resets it on every call.
        /// </summary>
        private int _RecordSize;
    }
}
