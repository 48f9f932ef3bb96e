/*
 * Aggregates one data set: lists of devices, PLU records, groups, InScales records, preset keys
 * and labels, plus config parameters, a playlist, a Hashtable, report data and several enum
 * settings. It implements both IYapDataObjectFile and IYapLanvovo_File. IYapDataObjectFile exposes
 * DaneInterface read-only, together with Polecenie and Type. Every member is plain storage, and
 * the constructor prepares most containers, so callers can add to them straight away.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito {
    using System;
    using System.Collections.Generic;
    using System.Collections;
    /// <summary>
    /// Dane programu
    /// </summary>
    internal class YapLanvovo_File : DataObjects.IYapDataObjectFile, IYapLanvovo_File {
        /// <summary>
        /// LabelList and ReportData are not created here, so both stay null until assigned; of the
        /// four enums, only ClearDataType is set, and the other three keep their zero value.
        /// </summary>
        public YapLanvovo_File() {
            _DeviceList = new List<IYapLanvovo_Device>();
            _DigiScalesPluList = new List<IYapLanvovo_DigiScales_Plu>();
            _GroupsList = new List<IYapLanvovo_Group>();
            _PresetKeyList = new List<DataObjects.YapNET.IYapNETPresetKey>();
            _InScalesPluList = new List<IYapLanvovo_InScales>();
            // ConfigParams and PlayList start as concrete YapNETConfigParams and
            // YapLanvovo_PlayList instances, so their members can be read on a fresh object.
            _ConfigParams = new DataObjects.YapNET.YapNETConfigParams();
            _PlayList = new YapLanvovo_PlayList();
            // A non-generic Hashtable: keys and values are object, so callers must cast what they
            // read, and nothing checks the types they store.
            _PlayListForPlu = new Hashtable();
            _ClearDataType = Enums.YapDataTypes.Unknown;
        }

        private DataObjects.YapNET.IYapNETConfigParams _ConfigParams;

        private Enums.YapDataFileTypes _DaneInterface;

        private List<IYapLanvovo_Device> _DeviceList;

        private List<IYapLanvovo_DigiScales_Plu> _DigiScalesPluList;

        private List<IYapLanvovo_Group> _GroupsList;

        private List<IYapLanvovo_InScales> _InScalesPluList;

        private Enums.YapDataActionTypes _Polecenie;

        private List<DataObjects.YapNET.IYapNETPresetKey> _PresetKeyList;

        private List<DataObjects.YapNET.IYapNETLabel> _LabelList;

        /// <summary>
        /// Typ obiektu
        /// </summary>
        private Enums.YapDataTypes _Type;

        public YapNET.IYapNETConfigParams ConfigParams {
            get {
                return _ConfigParams;
            }

            set {
                _ConfigParams = value;
            }
        }

        /// <summary>
        /// The list setters replace the reference; code that kept the earlier list goes on editing
        /// that old list, which this object no longer holds.
        /// </summary>
        public List<IYapLanvovo_Device> DeviceList {
            get {
                return _DeviceList;
            }

            set {
                _DeviceList = value;
            }
        }

        public List<IYapLanvovo_DigiScales_Plu> DigiScalesPluList {
            get {
                return _DigiScalesPluList;
            }

            set {
                _DigiScalesPluList = value;
            }
        }

        public List<IYapLanvovo_Group> GroupsList {
            get {
                return _GroupsList;
            }

            set {
                _GroupsList = value;
            }
        }

        public List<IYapLanvovo_InScales> InScalesPluList {
            get {
                return _InScalesPluList;
            }

            set {
                _InScalesPluList = value;
            }
        }

        /// <summary>
        /// Polecenie dla danucch
        /// </summary>
        public Enums.YapDataActionTypes Polecenie {
            get {
                return _Polecenie;
            }

            set {
                _Polecenie = value;
            }
        }

        public List<DataObjects.YapNET.IYapNETPresetKey> PresetKeyList {
            get {
                return _PresetKeyList;
            }

            set {
                _PresetKeyList = value;
            }
        }

        /// <summary>
        /// Typ obiektu
        /// </summary>
        public Enums.YapDataTypes Type {
            get {
                return _Type;
            }

            set {
                _Type = value;
            }
        }

        /// <summary>
        /// Public here with a setter, although IYapDataObjectFile exposes only a getter, so code
        /// using that interface cannot change it.
        /// </summary>
        public Enums.YapDataFileTypes DaneInterface {
            get {
                return _DaneInterface;
            }

            set {
                _DaneInterface = value;
            }
        }

        /// <summary>
        /// An internal, write-only alias for DaneInterface; both write the same field, so a value
        /// set here is what DaneInterface returns.
        /// </summary>
        internal Enums.YapDataFileTypes DaneInterfaceUstaw {
            set {
                _DaneInterface = value;
            }
        }

        public List<DataObjects.YapNET.IYapNETLabel> LabelList {
            get {
                return _LabelList;
            }

            set {
                _LabelList = value;
            }
        }

        private IYapLanvovo_PlayList _PlayList;
        public IYapLanvovo_PlayList PlayList {
            get {
                return _PlayList;
            }

            set {
                _PlayList = value;
            }
        }

        private Hashtable _PlayListForPlu;
        public Hashtable PlayListForPlu {
            get {
                return _PlayListForPlu;
            }

            set {
                _PlayListForPlu = value;
            }
        }

        /// <summary>
        /// Typed as object, so the real type of the stored value is known only to whoever sets and
        /// reads it.
        /// </summary>
        private object _ReportData;
        public object ReportData {
            get {
                return _ReportData;
            }

            set {
                _ReportData = value;
            }
        }

        /// <summary>
        /// Starts at Unknown from the constructor, unlike Type, which keeps the enum's zero value.
        /// </summary>
        private Enums.YapDataTypes _ClearDataType;
        public Enums.YapDataTypes ClearDataType {
            get {
                return _ClearDataType;
            }

            set {
                _ClearDataType = value;
            }
        }
    }
}
