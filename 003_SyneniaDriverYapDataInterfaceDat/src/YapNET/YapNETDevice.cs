/*
 * Holds the connection and transfer settings of one device as plain properties: an address and
 * ports kept as strings, FTP active-mode options, identity fields and three timeouts. The
 * constructor gives most strings an empty value, but GUID, Manufacturer and Name stay null and DPI
 * stays 0. Each property reads and writes its own backing field with no checks. The one exception
 * is the three timeouts, which are stored internally at 1000 times the value seen through the
 * property.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET {
    internal class YapNETDevice : IYapNETDevice {
        public YapNETDevice() {
            _Firmware = string.Empty ;
            _Interface = string.Empty ;
            _IP = string.Empty ;
            _Model = string.Empty ;
            _TCPPort = string.Empty ;
            _DeleteBlankLine = false ;
            _FTPCommandPort = string.Empty ;
            _FTPDataPortMIN = string.Empty ;
            _FTPDataPortMAX = string.Empty ;
            _FtpActiveModeGetExternalIPAddressUrl = string.Empty ;
            _FtpActiveModeIPAddress = string.Empty ;
            _FtpActiveModeIPAddressAutoMode = false ;
            _DeviceID = string.Empty ;
            // 60 * 1000 * 1000 stores 60,000,000, which the ReadTimeout getter turns back into
            // 60000. The write and connection timeouts get the same default below.
            _ReadTimeout = 60 * 1000 * 1000 ;
            _WriteTimeout = 60 * 1000 * 1000 ;
            _ConnectionTimeout = 60 * 1000 * 1000 ;
        }

        private bool _DeleteBlankLine ;

        private string _Firmware ;

        private string _FtpActiveModeGetExternalIPAddressUrl ;

        private string _FtpActiveModeIPAddress ;

        private bool _FtpActiveModeIPAddressAutoMode ;

        private string _FTPCommandPort ;

        private string _FTPDataPortMAX ;

        private string _FTPDataPortMIN ;

        private string _GUID ;

        private int _DPI ;

        private string _Interface ;

        private string _IP ;

        private string _Manufacturer ;

        private string _Model ;

        private string _Name ;

        private string _TCPPort ;

        /// <summary>
        /// The initializer runs before the constructor body, which sets the same empty value again,
        /// so DeviceID starts empty either way.
        /// </summary>
        private string _DeviceID = "" ;

        private int _ReadTimeout ;

        private int _WriteTimeout ;

        private int _ConnectionTimeout ;

        public bool DeleteBlankLine {
            get => _DeleteBlankLine ;
            set => _DeleteBlankLine = value ;
        }

        public int DPI {
            get => _DPI ;
            set => _DPI = value ;
        }

        public string Firmware {
            get => _Firmware ;
            set => _Firmware = value ;
        }

        public string FtpActiveModeGetExternalIPAddressUrl {
            get => _FtpActiveModeGetExternalIPAddressUrl ;
            set => _FtpActiveModeGetExternalIPAddressUrl = value ;
        }

        public string FtpActiveModeIPAddress {
            get => _FtpActiveModeIPAddress ;
            set => _FtpActiveModeIPAddress = value ;
        }

        public bool FtpActiveModeIPAddressAutoMode {
            get => _FtpActiveModeIPAddressAutoMode ;
            set => _FtpActiveModeIPAddressAutoMode = value ;
        }

        /// <summary>
        /// Ports are kept as strings and are not parsed or range-checked here, so any text set is
        /// returned as is. FTPDataPortMIN and FTPDataPortMAX are not compared with each other
        /// either.
        /// </summary>
        public string FTPCommandPort {
            get => _FTPCommandPort ;
            set => _FTPCommandPort = value ;
        }

        public string FTPDataPortMAX {
            get => _FTPDataPortMAX ;
            set => _FTPDataPortMAX = value ;
        }

        public string FTPDataPortMIN {
            get => _FTPDataPortMIN ;
            set => _FTPDataPortMIN = value ;
        }

        public string GUID {
            get => _GUID ;
            set => _GUID = value ;
        }

        public string Interface {
            get => _Interface ;
            set => _Interface = value ;
        }

        public string IP {
            get => _IP ;
            set => _IP = value ;
        }

        public string Manufacturer {
            get => _Manufacturer ;
            set => _Manufacturer = value ;
        }

        public string Model {
            get => _Model ;
            set => _Model = value ;
        }

        public string Name {
            get => _Name ;
            set => _Name = value ;
        }

        public string TCPPort {
            get => _TCPPort ;
            set => _TCPPort = value ;
        }

        public string DeviceID {
            get => _DeviceID ;
            set => _DeviceID = value ;
        }

        /// <summary>
        /// Setting stores value * 1000 and getting divides by 1000, so setting 30 stores 30000 and
        /// reads back 30. A value above 2,147,483 overflows int in the multiply, and in an
        /// unchecked context the stored number wraps.
        /// </summary>
        public int ReadTimeout {
            get => _ReadTimeout / 1000 ;
            set => _ReadTimeout = value * 1000 ;
        }

        /// <summary>
        /// Uses the same scaling as ReadTimeout, with the same 2,147,483 limit before the multiply
        /// overflows.
        /// </summary>
        public int WriteTimeout {
            get => _WriteTimeout / 1000 ;
            set => _WriteTimeout = value * 1000 ;
        }

        /// <summary>
        /// Uses the same scaling and limit as ReadTimeout, so the constructor default reads back as
        /// 60000.
        /// </summary>
        public int ConnectionTimeout {
            get => _ConnectionTimeout / 1000 ;
            set => _ConnectionTimeout = value * 1000 ;
        }
    }
}
