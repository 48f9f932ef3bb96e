using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Enums;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiSM120TCPDevice.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;

namespace Synenia.Driver.YapDigiSM120TCPDevice.Jobs
{
    /// <summary>
    /// YapDigiSm120TcpDecodePluTcpJob for decoding the Plu file for the Yapdigi SM 120 device
    /// </summary>
    sealed class YapDigiSm120TcpDecodePluTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        private YapDigiSM120FileTypeResolve _fileTypeResolver = new YapDigiSM120FileTypeResolve();
        private readonly YapDigiAbstractDevice _device;

        /// <summary>
        /// YapDigiSm120TcpDecodePluTcpJob constructor
        /// </summary>
        /// <param name="device">YapDigiSM120TCPDevice object</param>
        public YapDigiSm120TcpDecodePluTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
            _device = device;
        }

        /// <summary>
        /// Processes the Plu file according to the YapDigiSmXXX specification
        /// </summary>
        /// <param name="bytes">Array of bytes containing the raw Plu record data</param>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {            
            YapDigiPluFile supportedFile = new YapDigiPluFile();

            int i = 0;

            try
            {
                // Bytes 0 to 3 are the PLU number in BCD, the same layout the encoder writes.
                int pluNr = EncodeHelper.BCDToInt(new[] { bytes[i++], bytes[i++], bytes[i++], bytes[i++] });

                //Bail out if this is an invalid PLU number (or EOF, e.g. FFFFFFFF) indicator
                if (pluNr > 999996) 
                    return null;

                supportedFile.PLUNumber = pluNr;
                // These are the two length bytes the encoder writes after the PLU number; they are
                // read only to skip them.
                byte b5 = bytes[i++];
                byte b6 = bytes[i++];

                byte[] str = new byte[bytes.Length - i];
                Buffer.BlockCopy(bytes, i, str, 0, bytes.Length - i);
                // The last two characters, the CR LF terminator, are cut off before the CSV body
                // is parsed; fewer than two characters make Substring throw, and that goes to the
                // catch.
                var text = EncodeHelper.BytesToString(str, CharacterEncoding);
                var ftpData = text.Substring(0, text.Length - 2);
                return GetDecodeData(supportedFile, ftpData) as YapDigiPluFile;
            }
            catch (Exception e)
            {
                // On any parse failure a partly filled record is returned with the byte offset
                // reached and the exception text, rather than throwing.
                supportedFile.IsCorrupted = true;
                supportedFile.CorruptedInfo = "i: " + i +" - "+ e.ToString();

                return supportedFile;
            }
        }

        /// <summary>
        /// Parses the CSV body with the FTP PLU decoder, so the TCP and FTP paths share one parser.
        /// </summary>
        public YapDigiAbstractFile GetDecodeData(YapDigiAbstractFile supportedFile, string data)
        {
            YapDeviceSupportedFileTypes ydsFileType = _fileTypeResolver.GetFileType(supportedFile);
            YapDigiSm120TcpSupportedFileTypes ysFileType = _fileTypeResolver.Resolve(ydsFileType);            
            DigiDecodeJob decodeJob = _fileTypeResolver.GetDecodeFtpJob(this._device as YapDigiSM120TCPDevice, ysFileType);

            return decodeJob.ProcessJob(data);
        }
    }
}
