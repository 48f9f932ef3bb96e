using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// The device reported that a record or file could not be deleted.
    /// </summary>
    public class YapDeviceDeleteErrorException : Exception
    {
        /// <summary>
        /// YapDeviceDeleteErrorException constructor
        /// </summary>
        /// <param name="deviceName">Device name</param>
        /// <param name="fileType">File type</param>
        /// <param name="recordNumber">Record number</param>
        public YapDeviceDeleteErrorException(string deviceName, string fileType, int recordNumber)
            : base(string.Format("{0}: delete error ({1}, record {2})", deviceName, fileType, recordNumber))
        {
        }

        /// <summary>
        /// YapDeviceDeleteErrorException constructor
        /// </summary>
        /// <param name="deviceName">Device name</param>
        /// <param name="fileType">File type</param>
        public YapDeviceDeleteErrorException(string deviceName, string fileType)
            : base(string.Format("{0}: delete error ({1})", deviceName, fileType))
        {
        }
    }
}
