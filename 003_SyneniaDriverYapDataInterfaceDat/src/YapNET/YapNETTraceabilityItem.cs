/*
 * Holds the traceability data of one product as plain data. It covers born, origin and
 * slaughterhouse countries, breed, category, ear tag, text dates, GTIN and lot numbers, a supplier
 * block, a list of cutting halls and a list of fattening countries. Countries, breed and
 * slaughterhouse are IYapDataTextAndFont objects, and the countries also carry separate integer ID
 * properties. Each value sits behind a get/set property over a private field with no checks.
 * YapNET_File keeps items of this interface in its TraceabilityList.
 */
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    internal class YapNETTraceabilityItem : IYapNETTraceabilityItem
    {
        public YapNETTraceabilityItem()
        {
            // All three country IDs start at -1, and FattenCountriesListID starts as an empty
            // list. Nothing ties an ID to its IYapDataTextAndFont counterpart, so changing one
            // never updates the other.
            _BornCountryID = -1;
            _CountryOfOriginID = -1;
            _SlaughterHouseCountryID = -1;
            _FattenCountriesListID = new List<int>();
            
            // Every IYapDataTextAndFont member gets its own fresh YapDataTextAndFont, and every
            // list gets a new empty list. None of them is null after construction, and no two
            // instances share them.
            _BornCountry = new YapDataTextAndFont();
            _Breed = new YapDataTextAndFont();
            _Category = "";
            _Category = "";
            _CountryOfOrigin = new YapDataTextAndFont();
            _CuttingHallsList = new List<Items.IYapNETCuttingHallsItem>();
            // EatDate and ReferenceDate start as empty strings and stay text. No date parsing or
            // format check happens in this class, so any string is stored as given.
            _EarTag = "";
            _EatDate = "";
            _FattenCountries = new List<IYapDataTextAndFont>();
            _GtinNumber = "";
            _Kind = "";
            _LinkedGTINNumber = "";
            _LotNumber = "";
            _Number = "";
            _ReferenceCode = "";
            _ReferenceDate = "";
            _SlaughterHouse = new YapDataTextAndFont();
            _SlaughterHouseCountry = new YapDataTextAndFont();
            _Type = "";
            // Weight ends at 0 after construction because the field initializer sets -1 first and
            // this constructor body then overwrites it. Without this line the starting weight
            // would be -1.
            _Weight = 0;

            // The supplier and contact strings are set to string.Empty both here and in their
            // field initializers, so either one alone gives the same starting value.
            _ContactReference = string.Empty;
            _SupplierAddress1 = string.Empty;
            _SupplierAddress2 = string.Empty;
            _SupplierCode = string.Empty;
            _SupplierName = string.Empty;
        }
        private IYapDataTextAndFont _BornCountry;
        public IYapDataTextAndFont BornCountry
        {
            get
            {
                return _BornCountry;
            }
            set
            {
                _BornCountry = value;
            }
        }
            
        private int _BornCountryID;
        public int BornCountryID
        {
            get
            {
                return _BornCountryID;
            }
            set
            {
                _BornCountryID = value;
            }
        }
        
        private IYapDataTextAndFont _Breed;
        public IYapDataTextAndFont Breed
        {
            get
            {
                return _Breed;
            }
            set
            {
                _Breed = value;
            }
        }
            
        private string _Category;
        public string Category
        {
            get
            {
                return _Category;
            }
            set
            {
                _Category = value;
            }
        }
        
        private string _ContactReference = string.Empty;
        public string ContactReference
        {
            get
            {
                return _ContactReference;
            }
            set
            {
                _ContactReference = value;
            }
        }
        
        private IYapDataTextAndFont _CountryOfOrigin;
        public IYapDataTextAndFont CountryOfOrigin
        {
            get
            {
                return _CountryOfOrigin;
            }
            set
            {
                _CountryOfOrigin = value;
            }
        }
            
        private int _CountryOfOriginID;
        public int CountryOfOriginID
        {
            get
            {
                return _CountryOfOriginID;
            }
            set
            {
                _CountryOfOriginID = value;
            }
        }
        
        /// <summary>
        /// Each IYapNETCuttingHallsItem carries its own country ID and text-and-font values, so one
        /// traceability item can list several halls, each in a different country.
        /// </summary>
        private List<Items.IYapNETCuttingHallsItem> _CuttingHallsList;
        public List<Items.IYapNETCuttingHallsItem> CuttingHallsList
        {
            get
            {
                return _CuttingHallsList;
            }
            set
            {
                _CuttingHallsList = value;
            }
        }
        
        private string _EarTag;
        public string EarTag
        {
            get
            {
                return _EarTag;
            }
            set
            {
                _EarTag = value;
            }
        }
        
        private string _EatDate;
        public string EatDate
        {
            get
            {
                return _EatDate;
            }
            set
            {
                _EatDate = value;
            }
        }
            
        /// <summary>
        /// FattenCountries and FattenCountriesListID are two separate lists. Nothing here keeps
        /// their lengths or order in step, so code that pairs them by index depends on whoever
        /// fills both.
        /// </summary>
        private List<IYapDataTextAndFont> _FattenCountries;
        public List<IYapDataTextAndFont> FattenCountries
        {
            get
            {
                return _FattenCountries;
            }
            set
            {
                _FattenCountries = value;
            }
        }
        
        private List<int> _FattenCountriesListID;
        public List<int> FattenCountriesListID
        {
            get
            {
                return _FattenCountriesListID;
            }
            set
            {
                _FattenCountriesListID = value;
            }
        }
        
        /// <summary>
        /// GtinNumber and LinkedGTINNumber are strings, so leading zeros are kept. No length or
        /// check-digit validation is done here.
        /// </summary>
        private string _GtinNumber;
        public string GtinNumber
        {
            get
            {
                return _GtinNumber;
            }
            set
            {
                _GtinNumber = value;
            }
        }
        
        private string _Kind;
        public string Kind
        {
            get
            {
                return _Kind;
            }
            set
            {
                _Kind = value;
            }
        }
        
        private string _LinkedGTINNumber;
        public string LinkedGTINNumber
        {
            get
            {
                return _LinkedGTINNumber;
            }
            set
            {
                _LinkedGTINNumber = value;
            }
        }
        
        private string _LotNumber;
        public string LotNumber
        {
            get
            {
                return _LotNumber;
            }
            set
            {
                _LotNumber = value;
            }
        }
        
        private string _Number;
        public string Number
        {
            get
            {
                return _Number;
            }
            set
            {
                _Number = value;
            }
        }
        
        private string _ReferenceCode;
        public string ReferenceCode
        {
            get
            {
                return _ReferenceCode;
            }
            set
            {
                _ReferenceCode = value;
            }
        }
        
        private string _ReferenceDate;
        public string ReferenceDate
        {
            get
            {
                return _ReferenceDate;
            }
            set
            {
                _ReferenceDate = value;
            }
        }
            
        private IYapDataTextAndFont _SlaughterHouse;
        public IYapDataTextAndFont SlaughterHouse
        {
            get
            {
                return _SlaughterHouse;
            }
            set
            {
                _SlaughterHouse = value;
            }
        }
            
        private IYapDataTextAndFont _SlaughterHouseCountry;
        public IYapDataTextAndFont SlaughterHouseCountry
        {
            get
            {
                return _SlaughterHouseCountry;
            }
            set
            {
                _SlaughterHouseCountry = value;
            }
        }
            
        /// <summary>
        /// SlaughterHouseCountryID, like the other country IDs, is independent of the matching
        /// IYapDataTextAndFont. Setting the ID does not change the slaughterhouse country text.
        /// </summary>
        private int _SlaughterHouseCountryID;
        public int SlaughterHouseCountryID
        {
            get
            {
                return _SlaughterHouseCountryID;
            }
            set
            {
                _SlaughterHouseCountryID = value;
            }
        }
        
        private string _SupplierAddress1 = string.Empty;
        public string SupplierAddress1
        {
            get
            {
                return _SupplierAddress1;
            }
            set
            {
                _SupplierAddress1 = value;
            }
        }
        
        private string _SupplierAddress2 = string.Empty;
        public string SupplierAddress2
        {
            get
            {
                return _SupplierAddress2;
            }
            set
            {
                _SupplierAddress2 = value;
            }
        }
        
        private string _SupplierCode = string.Empty;
        public string SupplierCode
        {
            get
            {
                return _SupplierCode;
            }
            set
            {
                _SupplierCode = value;
            }
        }
        
        private string _SupplierName = string.Empty;
        public string SupplierName
        {
            get
            {
                return _SupplierName;
            }
            set
            {
                _SupplierName = value;
            }
        }
        
        private string _Type;
        public string Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }
        
        private int _Weight = -1;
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
