/*
 * Holds one InScales PLU record behind IYapLanvovo_InScales and reports its size in characters
 * through RecordSize. Most fields are strings initialized to empty, and values such as
 * SellingPrice and NumberDays are kept as text. Only UnitPrice is an int, Pochodzenie a bool and
 * Skladniki a list created in the constructor. A fresh instance can be measured right away and
 * gives 2: 0 for the strings and the list, 1 for the digit of UnitPrice 0 and 1 for Pochodzenie.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito {
    using System.Collections.Generic;

    internal class YapLanvovo_InScales : IYapLanvovo_InScales {
        /// <summary>
        /// Created in the constructor; the getter returns this same list, so callers that add items
        /// change the record and its RecordSize.
        /// </summary>
        private List<string> _Skladniki;

        /// <summary>
        /// The only integer field; RecordSize counts its decimal digits, not its value.
        /// </summary>
        private int _UnitPrice;

        private bool _Pochodzenie;

        /// <summary>
        /// Written only by RecordSize, which resets it to 0 at the start of every read.
        /// </summary>
        private int _RecordSize;

        private string _EanCode = string.Empty;
        private string _InfoLN1 = string.Empty;
        private string _InfoLN2 = string.Empty;
        private string _InfoLN3 = string.Empty;
        private string _InfoLN4 = string.Empty;
        private string _InfoLN5 = string.Empty;
        private string _ItemCode = string.Empty;
        private string _ItemCodeType = string.Empty;
        private string _ItemGroup = string.Empty;
        private string _ItemName = string.Empty;
        private string _ItemType = string.Empty;
        private string _NotForSale = string.Empty;
        private string _NumberDays = string.Empty;
        /// <summary>
        /// SellingPrice, NumberDays and the other string fields are counted by their Length in
        /// RecordSize, so "12.50" adds 5 even though it reads as a number.
        /// </summary>
        private string _SellingPrice = string.Empty;
        private string _StdUnitMeasure = string.Empty;
        private string _TypeLabel = string.Empty;
        private string _UnitMeasure = string.Empty;
        private string _UpdateType = string.Empty;

        /// <summary>
        /// Only the list needs creating here: the string fields have initializers, UnitPrice starts
        /// at 0 and Pochodzenie at false.
        /// </summary>
        public YapLanvovo_InScales() {
            _Skladniki = new List<string>();
        }

        public string EanCode {
            get {
                return _EanCode;
            }

            set {
                _EanCode = value;
            }
        }

        public string InfoLN1 {
            get {
                return _InfoLN1;
            }

            set {
                _InfoLN1 = value;
            }
        }

        public string InfoLN2 {
            get {
                return _InfoLN2;
            }

            set {
                _InfoLN2 = value;
            }
        }

        public string InfoLN3 {
            get {
                return _InfoLN3;
            }

            set {
                _InfoLN3 = value;
            }
        }

        public string InfoLN4 {
            get {
                return _InfoLN4;
            }

            set {
                _InfoLN4 = value;
            }
        }

        public string InfoLN5 {
            get {
                return _InfoLN5;
            }

            set {
                _InfoLN5 = value;
            }
        }

        public string ItemCode {
            get {
                return _ItemCode;
            }

            set {
                _ItemCode = value;
            }
        }

        public string ItemCodeType {
            get {
                return _ItemCodeType;
            }

            set {
                _ItemCodeType = value;
            }
        }

        public string ItemGroup {
            get {
                return _ItemGroup;
            }

            set {
                _ItemGroup = value;
            }
        }

        public string ItemName {
            get {
                return _ItemName;
            }

            set {
                _ItemName = value;
            }
        }

        public string ItemType {
            get {
                return _ItemType;
            }

            set {
                _ItemType = value;
            }
        }

        public string NotForSale {
            get {
                return _NotForSale;
            }

            set {
                _NotForSale = value;
            }
        }

        public string NumberDays {
            get {
                return _NumberDays;
            }

            set {
                _NumberDays = value;
            }
        }

        public string SellingPrice {
            get {
                return _SellingPrice;
            }

            set {
                _SellingPrice = value;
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

        public string StdUnitMeasure {
            get {
                return _StdUnitMeasure;
            }

            set {
                _StdUnitMeasure = value;
            }
        }

        public string TypeLabel {
            get {
                return _TypeLabel;
            }

            set {
                _TypeLabel = value;
            }
        }

        public string UnitMeasure {
            get {
                return _UnitMeasure;
            }

            set {
                _UnitMeasure = value;
            }
        }

        public int UnitPrice {
            get {
                return _UnitPrice;
            }

            set {
                _UnitPrice = value;
            }
        }

        public string UpdateType {
            get {
                return _UpdateType;
            }

            set {
                _UpdateType = value;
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
        /// Sums the lengths of all 18 string fields and of each Skladniki item, plus the digit
        /// count of UnitPrice and 1 for Pochodzenie whatever its value. Resetting the field first
        /// keeps repeated reads from piling up. Example: EanCode "5901234" (7), ItemName "Chleb"
        /// (5), Skladniki "flour" (5) and UnitPrice 399 (3), with all else empty, gives 7+5+5+3+1 =
        /// 21.
        /// </summary>
        public int RecordSize {
            get {
                _RecordSize = 0;
                // A field set to null makes its Length call throw NullReferenceException, since
                // none are checked here.
                _RecordSize += _EanCode.Length;
                _RecordSize += _InfoLN1.Length;
                _RecordSize += _InfoLN2.Length;
                _RecordSize += _InfoLN3.Length;
                _RecordSize += _InfoLN4.Length;
                _RecordSize += _InfoLN5.Length;
                _RecordSize += _ItemCode.Length;
                _RecordSize += _ItemCodeType.Length;
                _RecordSize += _ItemGroup.Length;
                _RecordSize += _ItemName.Length;
                _RecordSize += _ItemType.Length;
                _RecordSize += _NotForSale.Length;
                _RecordSize += _NumberDays.Length;
                _RecordSize += _SellingPrice.Length;
                // Items are counted by their own length with no separators, so ["ab","c"] and
                // ["abc"] both add 3.
                foreach (string A in _Skladniki) {
                    _RecordSize += A.Length;
                }
                _RecordSize += _StdUnitMeasure.Length;
                _RecordSize += _TypeLabel.Length;
                _RecordSize += _UnitMeasure.Length;
                // A negative UnitPrice adds one more for its minus sign, so -5 counts 2.
                _RecordSize += _UnitPrice.ToString().Length;
                _RecordSize += _UpdateType.Length;
                //Pochodzenie
                _RecordSize++;
                return _RecordSize;
            }
        }
    }
}
