/*
 * Declares one YapNET device with identity, connection and FTP settings. Ports, IP and interface
 * are strings, while DPI and the three timeouts are ints.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Interfejs klasy YapNETDevice
    /// </summary>
    public interface IYapNETDevice
    {
        bool DeleteBlankLine { get; set; }
        int DPI { get; set; }
        string Firmware { get; set; }
        string FtpActiveModeGetExternalIPAddressUrl { get; set; }
        string FtpActiveModeIPAddress { get; set; }
        bool FtpActiveModeIPAddressAutoMode { get; set; }
        /// <summary>
        /// The command port and the bounds of the data port range are strings. Nothing in the
        /// interface checks that they hold numbers or that MIN does not exceed MAX.
        /// </summary>
        string FTPCommandPort { get; set; }
        string FTPDataPortMAX { get; set; }
        string FTPDataPortMIN { get; set; }
        string GUID { get; set; }
        string Interface { get; set; }
        string IP { get; set; }
        string Manufacturer { get; set; }
        string Model { get; set; }
        string Name { get; set; }
        string TCPPort { get; set; }
        string DeviceID { get; set; }
        /// <summary>
        /// The three timeouts are plain ints, and the interface states no unit for them.
        /// </summary>
        int ReadTimeout { get; set; }
        int WriteTimeout { get; set; }
        int ConnectionTimeout { get; set; }
    }
}
