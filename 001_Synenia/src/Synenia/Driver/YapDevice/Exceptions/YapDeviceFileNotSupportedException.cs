using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// The device has no job for the file type.
    /// </summary>
    public class YapDeviceFileNotSupportedException : Exception
    {
        /// <summary>
        /// YapDeviceFileNotSupportedException constructor
        /// </summary>
        /// <param name="fileType">File type</param>
        public YapDeviceFileNotSupportedException(string fileType)
            : base("File type not supported: " + fileType)
        {
        }
    }
}
