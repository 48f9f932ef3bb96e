using System;
using System.Collections.Generic;
using System.Text;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiDevice.Enums;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDevice
{
    /// <summary>
    /// Base of every Yapdigi device: the record operations a device offers, its print geometry and
    /// character set, and the jobs that encode and decode its records.
    /// </summary>
    public abstract class YapDigiAbstractDevice
    {
        /// <summary>
        /// YapDigiAbstractDevice constructor; the device name defaults to the class name.
        /// </summary>
        protected YapDigiAbstractDevice()
        {
            DeviceName = GetType().Name;
        }

        /// <summary>
        /// Raised when the device has connected.
        /// </summary>
        public event EventHandler Connected;

        /// <summary>
        /// Name used in the device's exception messages
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// Print dots per millimetre, X-axis
        /// </summary>
        public double DotsHorizontal { get; protected set; }

        /// <summary>
        /// Print dots per millimetre, Y-axis
        /// </summary>
        public double DotsVertical { get; protected set; }

        /// <summary>
        /// Print offset in dots, X-axis
        /// </summary>
        public int OffsetDotsHorizontal { get; protected set; }

        /// <summary>
        /// Print offset in dots, Y-axis
        /// </summary>
        public int OffsetDotsVertical { get; protected set; }

        /// <summary>
        /// Character set of the text in the device's records
        /// </summary>
        public YapEncodingTypes EncodingCharacters { get; protected set; }

        /// <summary>
        /// Job that encoded the last record sent
        /// </summary>
        public DigiEncodeJob EncodeJob { get; protected set; }

        /// <summary>
        /// Job that decodes the records being read
        /// </summary>
        public DigiDecodeJob DecodeJob { get; protected set; }

        /// <summary>
        /// The .NET encoding of EncodingCharacters.
        /// </summary>
        internal Encoding GetCharacterEncoding()
        {
            switch (EncodingCharacters)
            {
                case YapEncodingTypes.ENG113:
                    return Encoding.GetEncoding(28591);

                default:
                    throw new NotSupportedException(EncodingCharacters.ToString());
            }
        }

        /// <summary>
        /// Raises Connected.
        /// </summary>
        protected void OnConnected()
        {
            EventHandler handler = Connected;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Connects with the device
        /// </summary>
        public abstract void Connect();

        /// <summary>
        /// Writes one record to the device
        /// </summary>
        public abstract void SendRecord(YapDigiAbstractFile supportedFile);

        /// <summary>
        /// Writes all the records to the device
        /// </summary>
        public abstract void SendAllRecords(List<YapDigiAbstractFile> supportedFileList);

        /// <summary>
        /// Deletes one record of the file type
        /// </summary>
        public abstract void DeleteRecord(int recordNumber, YapDeviceSupportedFileTypes supportedFileType);

        /// <summary>
        /// Deletes all records of the file type
        /// </summary>
        public abstract void DeleteAllRecords(YapDeviceSupportedFileTypes supportedFileType);

        /// <summary>
        /// Reads one record of the file type
        /// </summary>
        public abstract YapDigiAbstractFile GetRecord(int recordNumber, YapDeviceSupportedFileTypes supportedFileType);

        /// <summary>
        /// Reads all records of the file type
        /// </summary>
        public abstract List<YapDigiAbstractFile> GetAllRecords(YapDeviceSupportedFileTypes supportedFileType);
    }
}
