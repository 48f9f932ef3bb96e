/*
 * Holds the settings of one label item as plain mutable state: text entries, font, frame size and
 * border, position, rotation, spacing, wrapping and barcode options. The constructor gives every
 * field a starting value, so no string and not the text list is null on a new item. Each property
 * then reads or writes its backing field directly, with no checks or conversion. Callers can fill
 * the item through the properties in any order, and nothing here validates ranges or links one
 * setting to another.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    internal class YapNETLabelItem : IYapNETLabelItem
    {
        /// <summary>
        /// The settings held as strings that look numeric (ImageNumber, NumberOfDigits,
        /// FontPriority) start as "0" instead of empty, while the other strings start empty and all
        /// numbers and flags start at zero and false.
        /// </summary>
        public YapNETLabelItem()
        {
            _Alignment = "";
            _Angle = 0;
            _FieldName = "";
            _FrameWidth = 0;
            _FrameHeight = 0;
            _ImageNumber = "0";
            _Status = "";
            // Each new item gets its own empty list, so adding text to one item never changes the
            // text of another.
            _TextList = new List<IYapDataTextAndFont>();
            _X = 0;
            _Y = 0;
            _FrameBorder = 0;
            _NumberOfDigits = "0";
            _Font = "";

            // The barcode options start at Two segments and Standard size as explicit choices, not
            // at whatever the enums' zero values are.
            _YapBarcodeSegmentTypes = YapBarcodeSegmentTypes.Two;
            _YapBarcodeSizesTypes = YapBarcodeSizesTypes.Standard;
            _CharMargin = 0;
            _LineMargin = 0;
            _FontPriority = "0";
            _Linerless = false;
            _CharSeparator = "";
            _WordWrap = false;
            _PrintCharSeparatorAtLineEnd = false;
            _IgnoreLinefeed = false;

        }

        public string Alignment
        {
            get { return _Alignment; }
            set { _Alignment = value; }
        }

        public int Angle
        {
            get { return _Angle; }
            set { _Angle = value; }
        }

        public string FieldName
        {
            get { return _FieldName; }
            set { _FieldName = value; }
        }

        public string Font
        {
            get { return _Font; }
            set { _Font = value; }
        }

        public int FrameBorder
        {
            get { return _FrameBorder; }
            set { _FrameBorder = value; }
        }

        public double FrameHeight
        {
            get { return _FrameHeight; }
            set { _FrameHeight = value; }
        }

        public double FrameWidth
        {
            get { return _FrameWidth; }
            set { _FrameWidth = value; }
        }

        public string ImageNumber
        {
            get { return _ImageNumber; }
            set { _ImageNumber = value; }
        }

        public string NumberOfDigits
        {
            get { return _NumberOfDigits; }
            set { _NumberOfDigits = value; }
        }

        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        /// The setter stores the caller's list by reference, so later changes to that list show up
        /// here. Assigning null leaves TextList null even though the constructor set it.
        /// </summary>
        public List<IYapDataTextAndFont> TextList
        {
            get { return _TextList; }
            set { _TextList = value; }
        }

        /// <summary>
        /// X and Y are stored exactly as given, with no unit conversion or range check applied
        /// here.
        /// </summary>
        public double X
        {
            get { return _X; }
            set { _X = value; }
        }

        public double Y
        {
            get { return _Y; }
            set { _Y = value; }
        }

        /// <summary>
        /// The backing fields are named after the enum types rather than after these properties,
        /// but the value passes through unchanged in both directions.
        /// </summary>
        public YapBarcodeSegmentTypes BarcodeSegmentType
        {
            get { return _YapBarcodeSegmentTypes; }
            set { _YapBarcodeSegmentTypes = value; }
        }

        public YapBarcodeSizesTypes BarcodeSizesType
        {
            get { return _YapBarcodeSizesTypes; }
            set { _YapBarcodeSizesTypes = value; }
        }

        public int CharMargin
        {
            get { return _CharMargin; }
            set { _CharMargin = value; }
        }

        public int LineMargin
        {
            get { return _LineMargin; }
            set { _LineMargin = value; }
        }

        public string FontPriority
        {
            get { return _FontPriority; }
            set { _FontPriority = value; }
        }

        public bool Linerless
        {
            get { return _Linerless; }
            set { _Linerless = value; }
        }

        public bool IgnoreLinefeed
        {
            get { return _IgnoreLinefeed; }
            set { _IgnoreLinefeed = value; }
        }

        public bool PrintCharSeparatorAtLineEnd
        {
            get { return _PrintCharSeparatorAtLineEnd; }
            set { _PrintCharSeparatorAtLineEnd = value; }
        }

        public bool WordWrap
        {
            get { return _WordWrap; }
            set { _WordWrap = value; }
        }

        /// <summary>
        /// CharSeparator starts empty, and whether it is also printed at line ends is a separate
        /// flag, PrintCharSeparatorAtLineEnd, which this value does not affect.
        /// </summary>
        public string CharSeparator
        {
            get { return _CharSeparator; }
            set { _CharSeparator = value; }
        }


        #region - Private Declaraions -
        private string _Alignment;
        private int _Angle;
        private string _FieldName;
        private string _Font;
        private int _FrameBorder;
        private double _FrameHeight;
        private double _FrameWidth;
        private string _ImageNumber;
        private string _NumberOfDigits;
        private string _Status;
        private List<IYapDataTextAndFont> _TextList;
        private double _X;
        private double _Y;
        private YapBarcodeSegmentTypes _YapBarcodeSegmentTypes;
        private YapBarcodeSizesTypes _YapBarcodeSizesTypes;
        private int _CharMargin;
        private int _LineMargin;
        private string _FontPriority;
        private bool _Linerless;
        private string _CharSeparator;
        private bool _WordWrap;
        private bool _PrintCharSeparatorAtLineEnd;
        private bool _IgnoreLinefeed;
        #endregion

    }
}
