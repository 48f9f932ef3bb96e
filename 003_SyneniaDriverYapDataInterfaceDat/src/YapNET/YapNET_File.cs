/*
 * Holds the whole content of one YapNET data file object as plain data. This includes lists of
 * devices, PLUs, labels, traceability items, images, playlists, PLU texts, AI codes, barcodes,
 * advertisements, second names and shop names. It also holds config parameters, a GUID, a
 * checksum, data type markers, an action value and an untyped report slot. The class implements
 * both IYapDataObjectFile and IYapNET_File, so the same instance can be handled through either
 * interface. Every member is a get/set property over a private field with no checks, and the
 * constructor decides which members start usable and which start null.
 */
using System;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    internal class YapNET_File : IYapDataObjectFile, IYapNET_File
    {
        public YapNET_File()
        {
            // DaneInterface is set to YapDataFileTypes.YapNET at construction, but its setter is
            // public, so a caller can still change it later.
            _DaneInterface = YapDataFileTypes.YapNET;

            // GUID starts empty, and both Type and ClearDataType start at YapDataTypes.Unknown. A
            // fresh object therefore carries no identity or data type until a caller sets them.
            _GUID = string.Empty;
            _Type = YapDataTypes.Unknown;

            // Each list created here starts empty and non-null, so callers can Add to it directly.
            // The getters return the stored List itself, so such additions change this object.
            _DeviceList = new List<IYapNETDevice>();
            _PluList = new List<IYapNETPlu>();
            _LabelList = new List<IYapNETLabel>();
            // ConfigParams gets a new YapNETConfigParams rather than null, so it can be read right
            // after construction.
            _ConfigParams = new YapNETConfigParams();
            _TraceabilityList = new List<IYapNETTraceabilityItem>();
            _ImageList = new List<Items.IYapNETImageItem>();
            _PlayList = new List<IYapNETPlayList>();
            _PluTextsList = new List<IYapNETPluTexts>();
            _AiCodeList = new List<IYapNETAiCode>();
            _BarCodeList = new List<IYapNETBarcode>();
            _ClearDataType = YapDataTypes.Unknown;

            _AdvertisementList = new List<IYapNETAdvertisement>();
            _SecondNameList = new List<IYapNETSecondName>();
            _ShopNameList = new List<IYapNETShopName>();

        }

        /// <summary>
        /// CheckSum starts empty through its field initializer, and the constructor leaves it
        /// alone. Nothing here computes or verifies it, so it holds whatever the caller stores.
        /// </summary>
        private string _CheckSum = "";
        public string CheckSum
        {
            get
            {
                return _CheckSum;
            }
            set
            {
                _CheckSum = value;
            }
        }
            
        private IYapNETConfigParams _ConfigParams;
        public IYapNETConfigParams ConfigParams
        {
            get
            {
                return _ConfigParams;
            }
            set
            {
                _ConfigParams = value;
            }
        }
            
        private YapDataFileTypes _DaneInterface;
        public YapDataFileTypes DaneInterface
        {
            get
            {
                return _DaneInterface;
            }
            set
            {
                _DaneInterface = value;
            }
        }
            
        private List<IYapNETDevice> _DeviceList;
        public List<IYapNETDevice> DeviceList
        {
            get
            {
                return _DeviceList;
            }
            set
            {
                _DeviceList = value;
            }
        }
            
        private string _GUID;
        public string GUID
        {
            get
            {
                return _GUID;
            }
            set
            {
                _GUID = value;
            }
        }
            
        private List<Items.IYapNETImageItem> _ImageList;
        public List<Items.IYapNETImageItem> ImageList
        {
            get
            {
                return _ImageList;
            }
            set
            {
                _ImageList = value;
            }
        }
            
        private List<IYapNETLabel> _LabelList;
        public List<IYapNETLabel> LabelList
        {
            get
            {
                return _LabelList;
            }
            set
            {
                _LabelList = value;
            }
        }
            
        private List<IYapNETPlu> _PluList;
        public List<IYapNETPlu> PluList
        {
            get
            {
                return _PluList;
            }
            set
            {
                _PluList = value;
            }
        }
            
        /// <summary>
        /// The constructor never sets Polecenie, so it holds the YapDataActionTypes value with the
        /// underlying number 0 until a caller assigns one.
        /// </summary>
        private YapDataActionTypes _Polecenie;
        public YapDataActionTypes Polecenie
        {
            get
            {
                return _Polecenie;
            }
            set
            {
                _Polecenie = value;
            }
        }
        
        /// <summary>
        /// The constructor does not create PresetKeyList, so it stays null until a caller assigns a
        /// list. Calling Add on it before that throws NullReferenceException.
        /// </summary>
        private List<IYapNETPresetKey> _PresetKeyList;
        public List<IYapNETPresetKey> PresetKeyList
        {
            get
            {
                return _PresetKeyList;
            }
            set
            {
                _PresetKeyList = value;
            }
        }
            
        /// <summary>
        /// ReportData is typed as object and starts null. Readers must check its runtime type
        /// before casting, because a cast to the wrong type throws InvalidCastException.
        /// </summary>
        private object _ReportData;
        public object ReportData
        {
            get
            {
                return _ReportData;
            }
            set
            {
                _ReportData = value;
            }
        }
            
        private List<IYapNETTraceabilityItem> _TraceabilityList;
        public List<IYapNETTraceabilityItem> TraceabilityList
        {
            get
            {
                return _TraceabilityList;
            }
            set
            {
                _TraceabilityList = value;
            }
        }
            
        private YapDataTypes _Type;
        public YapDataTypes Type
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
            
        private List<IYapNETPlayList> _PlayList;
        public List<IYapNETPlayList> PlayList
        {
            get
            {
                return _PlayList;
            }
            set
            {
                _PlayList = value;
            }
        }
            
        private List<IYapNETPluTexts> _PluTextsList;
        public List<IYapNETPluTexts> PluTextsList
        {
            get
            {
                return _PluTextsList;
            }
            set
            {
                _PluTextsList = value;
            }
        }
            
        private List<IYapNETAiCode> _AiCodeList;
        public List<IYapNETAiCode> AiCodeList
        {
            get
            {
                return _AiCodeList;
            }
            set
            {
                _AiCodeList = value;
            }
        }
            
        private List<IYapNETBarcode> _BarCodeList;
        public List<IYapNETBarcode> BarCodeList
        {
            get
            {
                return _BarCodeList;
            }
            set
            {
                _BarCodeList = value;
            }
        }
            
        /// <summary>
        /// ClearDataType is a separate YapDataTypes value from Type. Both start at Unknown, and
        /// neither affects the other in this class.
        /// </summary>
        private YapDataTypes _ClearDataType;
        public YapDataTypes ClearDataType
        {
            get
            {
                return _ClearDataType;
            }
            set
            {
                _ClearDataType = value;
            }
        }
            
        /// <summary>
        /// Like PresetKeyList, FlexiBarcodeList is not created by the constructor and stays null
        /// until assigned, so callers must set a list before adding barcodes.
        /// </summary>
        private List<IYapNETFlexiBarcode> _FlexiBarcodeList;
        public List<IYapNETFlexiBarcode> FlexiBarcodeList
        {
            get
            {
                return _FlexiBarcodeList;
            }
            set
            {
                _FlexiBarcodeList = value;
            }
        }
            
        private List<IYapNETAdvertisement> _AdvertisementList;
        public List<IYapNETAdvertisement> AdvertisementList
        {
            get
            {
                return _AdvertisementList;
            }
            set
            {
                _AdvertisementList = value;
            }
        }
            
        private List<IYapNETSecondName> _SecondNameList;
        public List<IYapNETSecondName> SecondNameList
        {
            get
            {
                return _SecondNameList;
            }
            set
            {
                _SecondNameList = value;
            }
        }
            
        private List<IYapNETShopName> _ShopNameList;
        public List<IYapNETShopName> ShopNameList
        {
            get
            {
                return _ShopNameList;
            }
            set
            {
                _ShopNameList = value;
            }
        }

    }
}
