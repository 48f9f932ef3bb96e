using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// The device reported that a record could not be read.
    /// </summary>
    public class YapDeviceReadErrorException : Exception
    {
        /// <summary>
        /// YapDeviceReadErrorException constructor
        /// </summary>
        /// <param name="deviceName">Device name</param>
        /// <param name="fileType">File type</param>
        /// <param name="recordNumber">Record number</param>
        public YapDeviceReadErrorException(string deviceName, string fileType, int recordNumber)
            : base(string.Format("{0}: read error ({1}, record {2})", deviceName, fileType, recordNumber))
        {
        }

        /// <summary>
        /// YapDeviceReadErrorException constructor
        /// </summary>
        /// <param name="deviceName">Device name</param>
        /// <param name="fileType">File type</param>
        public YapDeviceReadErrorException(string deviceName, string fileType)
            : base(string.Format("{0}: read error ({1})", deviceName, fileType))
        {
        }
    }
}
