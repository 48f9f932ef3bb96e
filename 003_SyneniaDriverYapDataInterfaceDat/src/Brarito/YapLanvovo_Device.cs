/*
 * Holds one device's settings behind IYapLanvovo_Device, with each property a direct wrapper over
 * a private field and no validation or conversion. The class is internal, so other assemblies
 * reach it only through the interface. The constructor gives every property a non-null starting
 * value, so a fresh instance can be read field by field without null checks: strings are empty,
 * flags false, the line limit 0, GrupaLista an empty list, Interface Unknown and LabelsType
 * Standard.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito {
    using System.Collections.Generic;

    internal class YapLanvovo_Device : IYapLanvovo_Device {
        private string _Adres;

        private bool _DeleteBlankLine;

        private int _Etykieta1SkladnikiLinieMax;

        private bool _Etykieta2Aktywna;

        private string _EtykietyPlik;

        private string _Firmware;

        private string _FtpActiveModeGetExternalIPAddressUrl;

        private string _FtpActiveModeIPAddress;

        private bool _FtpActiveModeIPAddressAutoMode;

        private string _FTPCommandPort;

        private string _FTPDataPortMAX;

        private string _FTPDataPortMIN;

        private List<string> _GrupaLista;

        private string _Id;

        private Enums.YapDeviceInterfaceType _Interface;

        private string _KlawiaturaPlik;

        private string _Model;

        private string _Nazwa;

        private bool _OnLine;

        private string _TCPPort;

        /// <summary>
        /// Assigns through the public properties rather than the fields; each setter only stores
        /// its value, so the effect is the same, but any logic added to a setter would also run
        /// during construction.
        /// </summary>
        public YapLanvovo_Device() {
            Adres = string.Empty;
            DeleteBlankLine = false;
            Etykieta1SkladnikiLinieMax = 0;
            Etykieta2Aktywna = false;
            EtykietyPlik = string.Empty;
            Firmware = string.Empty;
            FtpActiveModeGetExternalIPAddressUrl = string.Empty;
            FtpActiveModeIPAddress = string.Empty;
            FtpActiveModeIPAddressAutoMode = false;
            FTPCommandPort = string.Empty;
            FTPDataPortMAX = string.Empty;
            FTPDataPortMIN = string.Empty;
            // A new list per instance, so devices never share one GrupaLista unless a caller
            // assigns the same list to several of them.
            GrupaLista = new List<string>();
            Id = string.Empty;
            // A caller that never sets Interface or LabelsType reads these starting values.
            Interface = Enums.YapDeviceInterfaceType.Unknown;
            KlawiaturaPlik = string.Empty;
            Model = string.Empty;
            Nazwa = string.Empty;
            OnLine = false;
            TCPPort = string.Empty;
            // DeviceID, DeviceTypeID and DepartmentID start as "", the same value as the
            // string.Empty used above.
            DeviceID = "";
            DeviceTypeID = "";
            DepartmentID = "";
            LabelsType = Enums.YapDeviceLabelTypes.Standard;
        }

        public string Adres {
            get {
                return _Adres;
            }

            set {
                _Adres = value;
            }
        }

        public bool DeleteBlankLine {
            get {
                return _DeleteBlankLine;
            }

            set {
                _DeleteBlankLine = value;
            }
        }

        public bool Etykieta2Aktywna {
            get {
                return _Etykieta2Aktywna;
            }

            set {
                _Etykieta2Aktywna = value;
            }
        }

        public string EtykietyPlik {
            get {
                return _EtykietyPlik;
            }

            set {
                _EtykietyPlik = value;
            }
        }

        public string Firmware {
            get {
                return _Firmware;
            }

            set {
                _Firmware = value;
            }
        }

        public string FtpActiveModeGetExternalIPAddressUrl {
            get {
                return _FtpActiveModeGetExternalIPAddressUrl;
            }

            set {
                _FtpActiveModeGetExternalIPAddressUrl = value;
            }
        }

        public string FtpActiveModeIPAddress {
            get {
                return _FtpActiveModeIPAddress;
            }

            set {
                _FtpActiveModeIPAddress = value;
            }
        }

        /// <summary>
        /// This flag and FtpActiveModeIPAddress are stored independently; any rule linking them is
        /// left to the code that reads them.
        /// </summary>
        public bool FtpActiveModeIPAddressAutoMode {
            get {
                return _FtpActiveModeIPAddressAutoMode;
            }

            set {
                _FtpActiveModeIPAddressAutoMode = value;
            }
        }

        /// <summary>
        /// FTP ports are kept as text; nothing here checks that the values are numeric or that
        /// FTPDataPortMIN is not above FTPDataPortMAX.
        /// </summary>
        public string FTPCommandPort {
            get {
                return _FTPCommandPort;
            }

            set {
                _FTPCommandPort = value;
            }
        }

        public string FTPDataPortMAX {
            get {
                return _FTPDataPortMAX;
            }

            set {
                _FTPDataPortMAX = value;
            }
        }

        public string FTPDataPortMIN {
            get {
                return _FTPDataPortMIN;
            }

            set {
                _FTPDataPortMIN = value;
            }
        }

        /// <summary>
        /// The getter returns the stored list itself, so callers that add or remove items change
        /// this device's list directly.
        /// </summary>
        public List<string> GrupaLista {
            get {
                return _GrupaLista;
            }

            // The setter accepts null; after that, readers get null instead of the empty list the
            // constructor made.
            set {
                _GrupaLista = value;
            }
        }

        public string Id {
            get {
                return _Id;
            }

            set {
                _Id = value;
            }
        }

        public Enums.YapDeviceInterfaceType Interface {
            get {
                return _Interface;
            }

            set {
                _Interface = value;
            }
        }

        public string KlawiaturaPlik {
            get {
                return _KlawiaturaPlik;
            }

            set {
                _KlawiaturaPlik = value;
            }
        }

        public string Model {
            get {
                return _Model;
            }

            set {
                _Model = value;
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

        public bool OnLine {
            get {
                return _OnLine;
            }

            set {
                _OnLine = value;
            }
        }

        public string TCPPort {
            get {
                return _TCPPort;
            }

            set {
                _TCPPort = value;
            }
        }

        /// <summary>
        /// Stored as given; the constructor's 0 and negative values are both accepted without
        /// checks.
        /// </summary>
        public int Etykieta1SkladnikiLinieMax {
            get {
                return _Etykieta1SkladnikiLinieMax;
            }

            set {
                _Etykieta1SkladnikiLinieMax = value;
            }
        }

        /// <summary>
        /// These four fields are declared apart from the others but behave the same: plain storage,
        /// set first in the constructor and then by callers.
        /// </summary>
        private string _DeviceID;
        private string _DeviceTypeID;
        private string _DepartmentID;
        private Enums.YapDeviceLabelTypes _LabelsType;
        public string DeviceID {
            get {
                return _DeviceID;
            }

            set {
                _DeviceID = value;
            }
        }

        public string DeviceTypeID {
            get {
                return _DeviceTypeID;
            }

            set {
                _DeviceTypeID = value;
            }
        }

        public string DepartmentID {
            get {
                return _DepartmentID;
            }

            set {
                _DepartmentID = value;
            }
        }

        public Enums.YapDeviceLabelTypes LabelsType {
            get {
                return _LabelsType;
            }

            set {
                _LabelsType = value;
            }
        }
    }
}
