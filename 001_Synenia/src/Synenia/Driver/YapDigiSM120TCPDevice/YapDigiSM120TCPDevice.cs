using System;
using System.Collections.Generic;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDevice.Exceptions;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiSM120TCPDevice.Enums;
using Synenia.Driver.YapDigiSMTCPDevice;
using YapDigiSM120TCPDevice;
using System.Threading;
using Synenia.Driver.YapDigiDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSM120TCPDevice
{
    /// <summary>
    /// YapDigiSM120TCPDevice
    /// </summary>
    public class YapDigiSM120TCPDevice : YapDigiSMTCPDevice.YapDigiSMTCPDevice, IHasSpecifications
    {
        /// <summary>
        /// A per-device resolver; the jobs each create their own instance.
        /// </summary>
        private YapDigiSM120FileTypeResolve _fileTypeResolver = new YapDigiSM120FileTypeResolve();

        /// <summary>
        /// Header encoding
        /// </summary>
        private readonly YapDigiSm120TcpEncoder _digiSm120TcpEncoder = new YapDigiSm120TcpEncoder();

        /// <summary>
        /// YapDigiSM120TCPDevice constructor
        /// </summary>
        /// <param name="ipAddress">IP address</param>
        /// <param name="port">Port</param>
        /// <param name="connectionType">Connection type</param>
        /// <param name="ftpPort">FTP port</param>
        public YapDigiSM120TCPDevice(string ipAddress, int port, YapDeviceConnectionTypes connectionType, int ftpPort)
            :
            base(ipAddress, port, connectionType, ftpPort)
        {
            // X-axis
            DotsHorizontal = 7.416666666666667;
            // Y-axis
            DotsVertical = 7.408333333333333;
            OffsetDotsHorizontal = 0;
            OffsetDotsVertical = 0;
            EncodingCharacters = YapEncodingTypes.ENG113;
        }

        /// <summary>
        /// Connecting with the device
        /// </summary>
        public override void Connect()
        {
            // OnConnected is raised once the base connection is open.
            base.Connect();
            OnConnected();
        }
        
        /// <summary>
        /// Sets single Yapdigi Record
        /// </summary>
        public override void SendRecord(YapDigiAbstractFile supportedFile)
        {
            YapDeviceSupportedFileTypes ydsFileType = _fileTypeResolver.GetFileType(supportedFile);
            YapDigiSm120TcpSupportedFileTypes ysFileType = _fileTypeResolver.Resolve(ydsFileType);
            EncodeJob = _fileTypeResolver.GetEncodeJob(this, ysFileType);

            // The fixed 0x0A00 (2560) byte buffer limits the header plus one encoded record;
            // anything longer throws IndexOutOfRangeException while writing.
            byte[] buffer = new byte[0x0A00];
            int i = 0;

            // Encoding the command and filetype first
            _digiSm120TcpEncoder.EncodeCommandToBuffer(ref buffer, ref i, YapTcpCommandTypes.SendRecord, ysFileType);
            EncodeJob.ProcessJob(supportedFile, ref buffer, ref i);
                
            // Send data
            SendAndReceiveBytes(buffer, i);

            // Process result
            if (ReceivedBuffer[0] == 0xe1 || (ReceivedBuffer.Count == 1 && ReceivedBuffer[0] == 0x00))
                throw new YapDeviceWriteErrorException(DeviceName, supportedFile.GetType().Name, supportedFile.RecordNumber);

            if (ReceivedBuffer[0] == 0xe3)
                throw new YapDeviceOutOfMemoryException(DeviceName, supportedFile.GetType().Name, supportedFile.RecordNumber);
        }

        /// <summary>
        /// Sends all the Records to the device
        /// </summary>
        /// <param name="supportedFileList">All the records with YapDeviceSupportedFile interface</param>
        public override void SendAllRecords(List<YapDigiAbstractFile> supportedFileList)
        {
            // Records are sent one at a time, so the first failed record throws and the records
            // after it are not sent.
            foreach (YapDigiAbstractFile ysFile in supportedFileList)
                SendRecord(ysFile);
        }

        /// <summary>
        /// Deletes a single record with given fileype and recordnumber
        /// </summary>
        /// <param name="recordNumber">Recordnumber to be deleted</param>
        /// <param name="supportedFileType">Filetype to be deleted</param>
        public override void DeleteRecord(int recordNumber, YapDeviceSupportedFileTypes supportedFileType)
        {
            // recordNumber is an int widened to long for the four-byte BCD encoding.
            YapDigiSm120TcpSupportedFileTypes ysFileType = _fileTypeResolver.Resolve(supportedFileType);
            byte[] command = _digiSm120TcpEncoder.EncodeCommand(YapTcpCommandTypes.DeleteRecord, ysFileType, recordNumber);
            SendAndReceiveBytes(command, command.Length);

            // 0xe1 means the delete failed; 0xe2 or a single 0x00 byte means the record does not
            // exist.
            if (ReceivedBuffer[0] == 0xe1)
                throw new YapDeviceDeleteErrorException(DeviceName, supportedFileType.ToString(), recordNumber);

            if (ReceivedBuffer[0] == 0xe2 || (ReceivedBuffer.Count == 1 && ReceivedBuffer[0] == 0x00))
                throw new YapDeviceNoDataException(DeviceName, supportedFileType.ToString(), recordNumber);
        }

        /// <summary>
        /// Deletes a all records at once for the given filetype
        /// </summary>
        /// <param name="supportedFileType">Filetype to be deleted</param>
        public override void DeleteAllRecords(YapDeviceSupportedFileTypes supportedFileType)
        {
            YapDigiSm120TcpSupportedFileTypes ysFileType = _fileTypeResolver.Resolve(supportedFileType);
            byte[] command = _digiSm120TcpEncoder.EncodeCommand(YapTcpCommandTypes.DeleteAllRecords, ysFileType);
            SendAndReceiveBytes(command, command.Length);

            if (ReceivedBuffer[0] == 0xe1)
                throw new YapDeviceDeleteErrorException(DeviceName, supportedFileType.ToString());

            // For delete-all, an empty reply counts as success, so nothing is thrown.
            if (ReceivedBuffer[0] == 0xe2 || (ReceivedBuffer.Count == 1 && ReceivedBuffer[0] == 0x00))
                return;
        }

        /// <summary>
        /// Retrieves one file with given filetype and recordnumber
        /// </summary>
        /// <param name="recordNumber"></param>
        /// <param name="supportedFileType"></param>
        /// <returns></returns>
        public override YapDigiAbstractFile GetRecord(int recordNumber, YapDeviceSupportedFileTypes supportedFileType)
        {
            YapDigiSm120TcpSupportedFileTypes ysFileType = _fileTypeResolver.Resolve(supportedFileType);
            DecodeJob = _fileTypeResolver.GetDecodeJob(this, ysFileType);

            byte[] command = _digiSm120TcpEncoder.EncodeCommand(YapTcpCommandTypes.RetrieveRecord, ysFileType, recordNumber);
            SendAndReceiveBytes(command, command.Length);

            // The no-data check comes before the read-error check, so a lone 0x00 reply is
            // reported as missing data.
            if (ReceivedBuffer[0] == 0xe2 || (ReceivedBuffer.Count == 1 && ReceivedBuffer[0] == 0x00))
                throw new YapDeviceNoDataException(DeviceName, supportedFileType.ToString(), recordNumber);

            if (ReceivedBuffer[0] == 0xe0)
                throw new YapDeviceReadErrorException(DeviceName, supportedFileType.ToString(), recordNumber);
               
            // The decode job receives the whole reply, so the reply is expected to start with the
            // four BCD record-number bytes.
            return DecodeJob.ProcessJob(ReceivedBuffer.ToArray());
        }

        /// <summary>
        /// Retrieves all the records.
        /// </summary>
        /// <param name="supportedFileType">Filetype of the retrieved files</param>
        /// <returns>List that holds all the retrieved files</returns>
        public override List<YapDigiAbstractFile> GetAllRecords(YapDeviceSupportedFileTypes supportedFileType)
        {
            YapDigiSm120TcpSupportedFileTypes ysFileType = _fileTypeResolver.Resolve(supportedFileType);
            DecodeJob = _fileTypeResolver.GetDecodeJob(this, ysFileType);


            List <YapDigiAbstractFile> supportedFileList = new List<YapDigiAbstractFile>();
            // A seeded four-zero buffer makes the first request start from record 0; after that,
            // each reply's first four BCD bytes give the next index to ask for.
            ReceivedBuffer = new List<byte>() { 0x00, 0x00, 0x00, 0x00 };
            long nextrecordNumber = 0;

            do
            {
                Console.Out.WriteLine(nextrecordNumber);
                // A reply shorter than four bytes cannot hold a next-record number, so the loop
                // stops and returns what it has so far.
                if (ReceivedBuffer.Count < 4)
                {
                    // Bail out
                    Console.Out.WriteLine(String.Format("WARN: Device returned {0} bytes", ReceivedBuffer.Count));
                    break;
                }
                // First 4 bytes indicate the nextRecordNumber in BCD.
                nextrecordNumber = EncodeHelper.BCDToLong(ReceivedBuffer.ToArray(), 0, 4);
                // Encode Yapdigi request
                byte[] command = _digiSm120TcpEncoder.EncodeCommand(YapTcpCommandTypes.GetRecordsFromIndex, ysFileType, nextrecordNumber);
                SendAndReceiveBytes(command, command.Length);

                if (ReceivedBuffer[0] == 0xe0)
                    throw new YapDeviceReadErrorException(DeviceName, supportedFileType.ToString());

                if (ReceivedBuffer[0] != 0xe2 && (ReceivedBuffer.Count != 1 || ReceivedBuffer[0] != 0x00))
                {
                    // Decoders return null for end-of-data PLU numbers, and those results are
                    // skipped.
                    YapDigiAbstractFile outSupportedFile = DecodeJob.ProcessJob(ReceivedBuffer.ToArray());
                    if (outSupportedFile != null)
                        supportedFileList.Add(outSupportedFile);

                    // Diagnostic file returns \xe1 instead of \xe2, so we'll handle it this way
                    if (ysFileType == YapDigiSm120TcpSupportedFileTypes.DiagnosticFile)
                    {
                        // Diagnostic data comes as one reply, so the loop stops after decoding it.
                        break;
                    }
                }

                // Add sleep to give device some breathing space
                Thread.Sleep(10);
           } while (ReceivedBuffer[0] != 0xe2);

            return supportedFileList;
        }
    }
}
