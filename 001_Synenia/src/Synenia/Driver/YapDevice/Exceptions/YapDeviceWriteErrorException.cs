using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// The device reported that a record could not be written.
    /// </summary>
    public class YapDeviceWriteErrorException : Exception
    {
        /// <summary>
        /// YapDeviceWriteErrorException constructor
        /// </summary>
        /// <param name="deviceName">Device name</param>
        /// <param name="fileType">File type</param>
        /// <param name="recordNumber">Record number</param>
        public YapDeviceWriteErrorException(string deviceName, string fileType, int recordNumber)
            : base(string.Format("{0}: write error ({1}, record {2})", deviceName, fileType, recordNumber))
        {
        }
    }
}
