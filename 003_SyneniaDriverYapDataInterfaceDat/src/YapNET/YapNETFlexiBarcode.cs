/*
 * Holds the layout of one flexible barcode: a flag type, digit counts for the item code and two
 * program data fields, their values and shifts, a total digit count and a check digit. There is no
 * constructor. Field initializers give the strings empty values, ItemCodeDigitNumber 1 and every
 * other number 0, and the properties pass values through with no checks.
 */
using Synenia.Driver.YapDataInterface.Enums ;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET {
    internal class YapNETFlexiBarcode : IYapNETFlexiBarcode {
        private int _BarcodeNumber ;

        public int BarcodeNumber { get => _BarcodeNumber ; set => _BarcodeNumber = value ; }

        public string FlagType { get => _FlagType ; set => _FlagType = value ; }

        public int ItemCodeDigitNumber { get => _ItemCodeDigitNumber ; set => _ItemCodeDigitNumber = value ; }

        public int ProgramData1DigitNumber { get => _ProgramData1DigitNumber ; set => _ProgramData1DigitNumber = value ; }

        public int ProgramData2DigitNumber { get => _ProgramData2DigitNumber ; set => _ProgramData2DigitNumber = value ; }

        public string ProgramData1 { get => _ProgramData1 ; set => _ProgramData1 = value ; }

        public string ProgramData2 { get => _ProgramData2 ; set => _ProgramData2 = value ; }

        /// <summary>
        /// This is set on its own, and nothing here adds up the other digit counts to produce or
        /// check it.
        /// </summary>
        public int FlexiBarcodeDigitNumber { get => _FlexiBarcodeDigitNumber ; set => _FlexiBarcodeDigitNumber = value ; }

        public string CheckDigit { get => _CheckDigit ; set => _CheckDigit = value ; }

        public string ProgramData1Shift { get => _ProgramData1Shift ; set => _ProgramData1Shift = value ; }

        public string ProgramData2Shift { get => _ProgramData2Shift ; set => _ProgramData2Shift = value ; }

        private string _FlagType = "" ;

        /// <summary>
        /// This is the only numeric field here not left at 0, so a new instance reports one item
        /// code digit.
        /// </summary>
        private int _ItemCodeDigitNumber = 1 ;

        private string _ProgramData1 = "" ;

        private string _ProgramData2 = "" ;

        private int _ProgramData1DigitNumber ;

        private int _ProgramData2DigitNumber ;

        private int _FlexiBarcodeDigitNumber ;

        private string _CheckDigit = "" ;

        private string _ProgramData1Shift = "" ;

        private string _ProgramData2Shift = "" ;
    }
}
