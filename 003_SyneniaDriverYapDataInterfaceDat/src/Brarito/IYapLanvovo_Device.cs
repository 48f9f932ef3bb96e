/*
 * Contract for one device's settings record, made only of read-write properties and no methods.
 * YapLanvovo_Device implements it, and YapLanvovo_File keeps a list of such devices. Most values
 * are strings, including the TCP and FTP ports, so any numeric parsing or range check happens in
 * the code that reads them.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito {
    using System.Collections.Generic;

    /// <summary>
    /// Interfejs urządzenia
    /// </summary>
    public interface IYapLanvovo_Device {
        string Adres {
            get;
            set;
        }

        string EtykietyPlik {
            get;
            set;
        }

        string Firmware {
            get;
            set;
        }

        /// <summary>
        /// The setter can replace the whole list, so a caller holding an earlier reference may keep
        /// editing a list the device no longer holds.
        /// </summary>
        List<string> GrupaLista {
            get;
            set;
        }

        string Id {
            get;
            set;
        }

        Enums.YapDeviceInterfaceType Interface {
            get;
            set;
        }

        string KlawiaturaPlik {
            get;
            set;
        }

        string Model {
            get;
            set;
        }

        string Nazwa {
            get;
            set;
        }

        bool OnLine {
            get;
            set;
        }




        /// <summary>
        /// Etykieta 2 aktywna
        /// </summary>
        bool Etykieta2Aktywna
        {
            get;
            set;
        }

        int Etykieta1SkladnikiLinieMax {
            get;
            set;
        }

        bool DeleteBlankLine {
            get;
            set;
        }



        string TCPPort {
            get;
            set;
        }

        string FTPCommandPort
        {
            get;
            set;
        }

        string FTPDataPortMIN
        {
            get;
            set;
        }

        string FTPDataPortMAX
        {
            get;
            set;
        }

        /// <summary>
        /// The auto-mode flag and the fixed FtpActiveModeIPAddress are separate properties; nothing
        /// at this level makes one exclude the other.
        /// </summary>
        bool FtpActiveModeIPAddressAutoMode {
            get;
            set;
        }

        string FtpActiveModeIPAddress {
            get;
            set;
        }

        string FtpActiveModeGetExternalIPAddressUrl {
            get;
            set;
        }

        string DeviceID {
            get;
            set;
        }

        string DeviceTypeID {
            get;
            set;
        }

        string DepartmentID {
            get;
            set;
        }

        /// <summary>
        /// LabelsType and Interface are enums; the implementing class starts them at Standard and
        /// Unknown respectively.
        /// </summary>
        Enums.YapDeviceLabelTypes LabelsType {
            get;
            set;
        }

    }
}
