/*
 * Holds one record of a receipt buffer report as plain data: store, scale, clerk, department,
 * group and PLU numbers, a series of price and amount values, quantity and weight, an EAN string,
 * an IP address string and a transaction time. Each value sits in a private field behind a get/set
 * property with no checks or conversions. The record therefore keeps exactly what the code that
 * fills it assigns. Its interface matches the item type of YapNETRTReceiptBufferFile.Items, so
 * such records can be gathered in that list.
 */
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items
{
    public sealed class YapNETRTReceiptBufferFileItem:IYapNetRTReceiptBufferFileItem
    {
        /// <summary>
        /// The constructor sets every field to 0, 0.0, an empty string or DateTime.MinValue, so no
        /// string is null after construction. The numeric zeros match what the runtime already
        /// gives unassigned fields. No assignment depends on another, so their order has no effect.
        /// </summary>
        public YapNETRTReceiptBufferFileItem()
        {
            _ActualPrice = 0.0;
            _ClerkNumber = 0;
            _DepartmentNumber = 0;
            _EANData = string.Empty;
            _GroupTotalAmount = 0.0;
            _IPAddress = string.Empty;
            _ItemPriceAfterTotalRounding = 0.0;
            _ItemStatus = 0;
            _MainGroupNumber = 0;
            _NominalPrice = 0.0;
            _PluNumber = 0;
            _PriceAfterDiscountAndTax = 0.0;
            _PriceAfterSubtotalDiscount = 0.0;
            _PriceAfterUpOverride = 0.0;
            _PrintingClerkNumber = 0;
            _Profit = 0.0;
            _Quantity = 0;
            _ReceiptOrLabel = 0;
            _RecordNumber = 0;
            _ScaleNumber = 0;
            _StoreNumber = 0;
            _UnitPrice = 0.0;
            _UnitPriceAfterDiscount = 0.0;
            _UnitPriceDiscountAmount = 0.0;
            _Weight = 0;
            // TransactionDateTime is set to DateTime.MinValue both here and in its field
            // initializer. The initializer runs first, so either one alone gives the same starting
            // value, and a record whose time was never filled reads MinValue.
            _TransactionDateTime = System.DateTime.MinValue;

        }
        
        /// <summary>
        /// Prices and amounts are double, so they carry binary floating-point rounding. Sums or
        /// equality checks on them, such as comparing ActualPrice with NominalPrice, can differ in
        /// the last digits and need rounding or a tolerance where exact cents matter.
        /// </summary>
        private double _ActualPrice;
        public double ActualPrice
        {
            get
            {
                return _ActualPrice;
            }
            set
            {
                _ActualPrice = value;
            }
        }
        
        private int _ClerkNumber;
        public int ClerkNumber
        {
            get
            {
                return _ClerkNumber;
            }
            set
            {
                _ClerkNumber = value;
            }
        }
        
        private int _DepartmentNumber;
        public int DepartmentNumber
        {
            get
            {
                return _DepartmentNumber;
            }
            set
            {
                _DepartmentNumber = value;
            }
        }
        
        /// <summary>
        /// The EAN is kept as a string rather than a number, so leading zeros survive. The
        /// empty-string initializer and the constructor's string.Empty give the same value.
        /// </summary>
        private string _EANData = "";
        public string EANData
        {
            get
            {
                return _EANData;
            }
            set
            {
                _EANData = value;
            }
        }
        
        private double _GroupTotalAmount;
        public double GroupTotalAmount
        {
            get
            {
                return _GroupTotalAmount;
            }
            set
            {
                _GroupTotalAmount = value;
            }
        }
        
        /// <summary>
        /// The IP address is stored as plain text; nothing here parses or validates it, so any
        /// string, including null, is accepted.
        /// </summary>
        private string _IPAddress;
        public string IPAddress
        {
            get
            {
                return _IPAddress;
            }
            set
            {
                _IPAddress = value;
            }
        }
        
        private double _ItemPriceAfterTotalRounding;
        public double ItemPriceAfterTotalRounding
        {
            get
            {
                return _ItemPriceAfterTotalRounding;
            }
            set
            {
                _ItemPriceAfterTotalRounding = value;
            }
        }
        
        /// <summary>
        /// ItemStatus is a plain integer. This class gives its values no meaning and applies no
        /// range check, and the same holds for ReceiptOrLabel.
        /// </summary>
        private int _ItemStatus;
        public int ItemStatus
        {
            get
            {
                return _ItemStatus;
            }
            set
            {
                _ItemStatus = value;
            }
        }
        
        private int _MainGroupNumber;
        public int MainGroupNumber
        {
            get
            {
                return _MainGroupNumber;
            }
            set
            {
                _MainGroupNumber = value;
            }
        }
        
        private double _NominalPrice;
        public double NominalPrice
        {
            get
            {
                return _NominalPrice;
            }
            set
            {
                _NominalPrice = value;
            }
        }
        
        private int _PluNumber;
        public int PluNumber
        {
            get
            {
                return _PluNumber;
            }
            set
            {
                _PluNumber = value;
            }
        }
        
        /// <summary>
        /// The price stages after discount and tax, after subtotal discount and after override are
        /// independent fields. None is computed from another here, so keeping them consistent is up
        /// to whoever sets them.
        /// </summary>
        private double _PriceAfterDiscountAndTax;
        public double PriceAfterDiscountAndTax
        {
            get
            {
                return _PriceAfterDiscountAndTax;
            }
            set
            {
                _PriceAfterDiscountAndTax = value;
            }
        }
        
        private double _PriceAfterSubtotalDiscount;
        public double PriceAfterSubtotalDiscount
        {
            get
            {
                return _PriceAfterSubtotalDiscount;
            }
            set
            {
                _PriceAfterSubtotalDiscount = value;
            }
        }
        
        private double _PriceAfterUpOverride;
        public double PriceAfterUpOverride
        {
            get
            {
                return _PriceAfterUpOverride;
            }
            set
            {
                _PriceAfterUpOverride = value;
            }
        }
        
        private int _PrintingClerkNumber;
        public int PrintingClerkNumber
        {
            get
            {
                return _PrintingClerkNumber;
            }
            set
            {
                _PrintingClerkNumber = value;
            }
        }
        
        private double _Profit;
        public double Profit
        {
            get
            {
                return _Profit;
            }
            set
            {
                _Profit = value;
            }
        }
        
        /// <summary>
        /// Quantity and Weight are integers, unlike the price fields, so fractional amounts cannot
        /// be stored in them. Any unit or scaling is decided by the code that fills the record.
        /// </summary>
        private int _Quantity;
        public int Quantity
        {
            get
            {
                return _Quantity;
            }
            set
            {
                _Quantity = value;
            }
        }
        
        private int _ReceiptOrLabel;
        public int ReceiptOrLabel
        {
            get
            {
                return _ReceiptOrLabel;
            }
            set
            {
                _ReceiptOrLabel = value;
            }
        }
        
        private int _RecordNumber;
        public int RecordNumber
        {
            get
            {
                return _RecordNumber;
            }
            set
            {
                _RecordNumber = value;
            }
        }
        
        private int _ScaleNumber;
        public int ScaleNumber
        {
            get
            {
                return _ScaleNumber;
            }
            set
            {
                _ScaleNumber = value;
            }
        }
        
        private int _StoreNumber;
        public int StoreNumber
        {
            get
            {
                return _StoreNumber;
            }
            set
            {
                _StoreNumber = value;
            }
        }
        
        private System.DateTime _TransactionDateTime = System.DateTime.MinValue;
        public System.DateTime TransactionDateTime
        {
            get
            {
                return _TransactionDateTime;
            }
            set
            {
                _TransactionDateTime = value;
            }
        }
        
        /// <summary>
        /// UnitPrice, UnitPriceAfterDiscount and UnitPriceDiscountAmount are stored separately.
        /// Nothing here checks that, for example, 10.0 minus a discount of 1.5 equals an
        /// after-discount value of 8.5, so mismatched values are kept as given.
        /// </summary>
        private double _UnitPrice;
        public double UnitPrice
        {
            get
            {
                return _UnitPrice;
            }
            set
            {
                _UnitPrice = value;
            }
        }
        
        private double _UnitPriceAfterDiscount;
        public double UnitPriceAfterDiscount
        {
            get
            {
                return _UnitPriceAfterDiscount;
            }
            set
            {
                _UnitPriceAfterDiscount = value;
            }
        }
        
        private double _UnitPriceDiscountAmount;
        public double UnitPriceDiscountAmount
        {
            get
            {
                return _UnitPriceDiscountAmount;
            }
            set
            {
                _UnitPriceDiscountAmount = value;
            }
        }
        
        private int _Weight;
        public int Weight
        {
            get
            {
                return _Weight;
            }
            set
            {
                _Weight = value;
            }
        }
    }
}
