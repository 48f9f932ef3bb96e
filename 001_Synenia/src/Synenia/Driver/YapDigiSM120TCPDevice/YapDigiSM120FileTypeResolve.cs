using Synenia.Driver.YapDigiDevice.Enums;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiSM120TCPDevice.Enums;
using Synenia.Driver.YapDigiSM120TCPDevice.Jobs;
using YapDigiSM120TCPDevice.Jobs.Specification;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDevice.Exceptions;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;

namespace Synenia.Driver.YapDigiSM120TCPDevice
{
    /// <summary>
    /// Maps the driver's generic file types to SM120 file-type bytes and picks the TCP or FTP (CSV)
    /// job that handles each one.
    /// </summary>
    public class YapDigiSM120FileTypeResolve : SupportedFileTypeResolver
    {
        /// <summary>
        /// Resolves the YapDevice supported file type to the SM120 described file type
        /// </summary>
        /// <param name="supportedFileType">Fileformat as used throughout the Synenia.Driver</param>
        /// <returns>SM120 defined filetypes</returns>
        public YapDigiSm120TcpSupportedFileTypes Resolve(YapDeviceSupportedFileTypes supportedFileType)
        {
            // Only PLU, Diagnostic and Specification are mapped; every other type becomes Unknown,
            // and the Get*Job methods then throw for it.
            switch (supportedFileType)
            {
                case YapDeviceSupportedFileTypes.PLU:
                    return YapDigiSm120TcpSupportedFileTypes.PLUFile;

                case YapDeviceSupportedFileTypes.Diagnostic:
                    return YapDigiSm120TcpSupportedFileTypes.DiagnosticFile;

                case YapDeviceSupportedFileTypes.Specification:
                    return YapDigiSm120TcpSupportedFileTypes.SpecificationFile;

                default:
                    return YapDigiSm120TcpSupportedFileTypes.Unknown;
            }
        }

        /// <summary>
        /// Returns the encoding job for a specific file type.
        /// </summary>
        /// <param name="device">YapDigiSM120TCPDevice object</param>
        /// <param name="smSupportedFileType">YapDigiSm120TcpSupportedFileTypes that needs to be resolved to a job</param>
        /// <returns>DigiEncodeJob</returns>
        public DigiEncodeJob GetEncodeJob(YapDigiSM120TCPDevice device, YapDigiSm120TcpSupportedFileTypes smSupportedFileType)
        {
            switch (smSupportedFileType)
            {
                case YapDigiSm120TcpSupportedFileTypes.PLUFile:
                    return new YapDigiSm120TcpEncodePluTcpJob(device);

                default:
                    throw new YapDeviceFileNotSupportedException(smSupportedFileType.ToString());
            }                 
        }

        /// <summary>
        /// Returns the decoding job for a specific file type.
        /// </summary>
        /// <param name="device">YapDigiSM120TCPDevice object</param>
        /// <param name="smSupportedFileType">YapDigiSm120TcpSupportedFileTypes that needs to be resolved to a job</param>
        /// <returns>DigiDecodeJob</returns>
        public DigiDecodeJob GetDecodeJob(YapDigiSM120TCPDevice device, YapDigiSm120TcpSupportedFileTypes smSupportedFileType)
        {
            switch (smSupportedFileType)
            {
                case YapDigiSm120TcpSupportedFileTypes.PLUFile:
                    return new YapDigiSm120TcpDecodePluTcpJob(device);

                case YapDigiSm120TcpSupportedFileTypes.SpecificationFile:
                    return new YapDigiSm120TcpDecodeSpecificationTcpJob(device);

                default:
                    throw new YapDeviceFileNotSupportedException(smSupportedFileType.ToString());
            }
        }

        /// <summary>
        /// Returns the encoding job for a specific file type. (for FTP)
        /// </summary>
        /// <param name="device">YapDigiSM120TCPDevice object</param>
        /// <param name="smSupportedFileType">YapDigiSm120TcpSupportedFileTypes that needs to be resolved to a job</param>
        /// <returns>DigiEncodeJob</returns>
        public DigiEncodeJob GetEncodeFtpJob(YapDigiSM120TCPDevice device, YapDigiSm120TcpSupportedFileTypes smSupportedFileType)
        {
            switch (smSupportedFileType)
            {
                case YapDigiSm120TcpSupportedFileTypes.PLUFile:
                    // The FTP CSV encoder is used by the TCP PLU encoder to build the record body,
                    // so both paths share one field layout.
                    return new YapDigiSMFTPEncodePlucsvJob(device);

                default:
                    throw new YapDeviceFileNotSupportedException(smSupportedFileType.ToString());
            }
        }

        /// <summary>
        /// Returns the decoding job for a specific file type. (for FTP)
        /// </summary>
        /// <param name="device">YapDigiSM120TCPDevice object</param>
        /// <param name="smSupportedFileType">YapDigiSm120TcpSupportedFileTypes that needs to be resolved to a job</param>
        /// <returns>DigiDecodeJob</returns>
        public DigiDecodeJob GetDecodeFtpJob(YapDigiSM120TCPDevice device, YapDigiSm120TcpSupportedFileTypes smSupportedFileType)
        {
            switch (smSupportedFileType)
            {
                case YapDigiSm120TcpSupportedFileTypes.PLUFile:
                    return new YapDigiSMFTPDecodePlucsvJob(device);

                default:
                    throw new YapDeviceFileNotSupportedException(smSupportedFileType.ToString());
            }
        }
    }
}
