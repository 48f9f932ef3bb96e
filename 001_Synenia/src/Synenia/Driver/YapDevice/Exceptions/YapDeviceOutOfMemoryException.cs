using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// The device has no room left for the record.
    /// </summary>
    public class YapDeviceOutOfMemoryException : Exception
    {
        /// <summary>
        /// YapDeviceOutOfMemoryException constructor
        /// </summary>
        /// <param name="deviceName">Device name</param>
        /// <param name="fileType">File type</param>
        /// <param name="recordNumber">Record number</param>
        public YapDeviceOutOfMemoryException(string deviceName, string fileType, int recordNumber)
            : base(string.Format("{0}: out of memory ({1}, record {2})", deviceName, fileType, recordNumber))
        {
        }
    }
}
