/*
 * Builds one PLU record into the TCP send buffer. The device's SendRecord has already written the
 * command header into that buffer at index i. The record body comes from the FTP CSV encoder that
 * the resolver picks. ProcessJob then writes a 4-byte BCD PLU number, a two-byte length slot, the
 * body and CR LF, and fills in the length last.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Enums;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSM120TCPDevice.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDevice.Exceptions;

namespace Synenia.Driver.YapDigiSM120TCPDevice.Jobs
{
    /// <summary>
    /// YapDigiSm120TcpEncodePluTcpJob for encoding the Plu file for the Yapdigi SM 120 device
    /// </summary>
    sealed class YapDigiSm120TcpEncodePluTcpJob : YapDigiSMTCPAbstractEncodeJob
    {
        private readonly YapDigiAbstractDevice _device;

        private YapDigiSM120FileTypeResolve _fileTypeResolver = new YapDigiSM120FileTypeResolve();

        /// <summary>
        /// YapDigiSm120TcpEncodePluTcpJob constructor
        /// </summary>
        /// <param name="device">YapDigiSM120TCPDevice object</param>
        public YapDigiSm120TcpEncodePluTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
            _device = device;
        }

        /// <summary>
        /// Processes the Plu file slot according to the YapDigiSmXXX specification
        /// </summary>
        /// <param name="supportedFile">Plu file</param>
        /// <param name="buffer">Buffer</param>
        /// <param name="i">Current index for buffer</param>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            // supportedFile must be a YapDigiPluFile; otherwise pluFile is null and reading
            // PLUNumber throws.
            YapDigiPluFile pluFile = supportedFile as YapDigiPluFile;

            // index marks where this record starts. The length therefore covers the PLU number,
            // the length field, the body and the terminator, but not the command header.
            int index = i;
            int pluNr = pluFile.PLUNumber;

            // Datasize according to specification
            byte[] pluData = EncodeHelper.StringToHexBigEndian(GetEncodeData(supportedFile));
            // Parses "0D0A" into the bytes 0x0D and 0x0A, which form the CR LF terminator.
            byte[] terminator = YapDigiSm120TcpEncodePluTcpJob.ToByte("0D0A", 2);

            // PLU number
            byte[] pluNumber = EncodeHelper.IntToBCD(pluNr, 4);
            buffer[i++] = pluNumber[0];
            buffer[i++] = pluNumber[1];
            buffer[i++] = pluNumber[2];
            buffer[i++] = pluNumber[3];

            // Data length
            int sizeIndex = i;
            // These two bytes are skipped for now because the total length is only known after the
            // body and terminator are written.
            i++;
            i++;
            
            // Hex inclusive encoding characters
            for (int j = 0; j < pluData.Length; j++)
                buffer[i++] = pluData[j];

            // Terminator
            buffer[i++] = terminator[0];
            buffer[i++] = terminator[1];

            // Set the size encoding
            byte[] dataLength = EncodeHelper.IntToHexBigEndian(i - index, 2);
            buffer[sizeIndex++] = dataLength[0];
            buffer[sizeIndex] = dataLength[1];
        }


        /// <summary>
        /// Reads each pair of hex digits as one byte. data needs at least 2 × length characters,
        /// and a non-hex digit makes Convert.ToByte throw.
        /// </summary>
        public static byte[] ToByte(string data, int length)
        {
            byte[] bytes = new byte[length];
            for (int i = 0, j = 0; i < length; i++, j = j + 2)
                bytes[i] = Convert.ToByte(data[j].ToString() + data[j + 1].ToString(), 16);
            return bytes;
        }

        public string GetEncodeData(YapDigiAbstractFile supportedFile)
        {
            var ms = new System.IO.MemoryStream();
            YapDeviceSupportedFileTypes ydsFileType = _fileTypeResolver.GetFileType(supportedFile);
            YapDigiSm120TcpSupportedFileTypes ysFileType = _fileTypeResolver.Resolve(ydsFileType);
            DigiEncodeJob encodeJob = _fileTypeResolver.GetEncodeFtpJob(this._device as YapDigiSM120TCPDevice, ysFileType);
            encodeJob.ProcessJob(supportedFile, ms);
            // The CSV bytes are turned back into text with the FTP encoder's own
            // CharacterEncoding. ProcessJob then converts that text to bytes with
            // StringToHexBigEndian.
            return encodeJob.CharacterEncoding.GetString(ms.ToArray());
        }
    }
}
