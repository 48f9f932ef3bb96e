using System;

namespace Synenia.Driver.YapDevice.Exceptions
{
    /// <summary>
    /// The device holds no record under the asked number.
    /// </summary>
    public class YapDeviceNoDataException : Exception
    {
        /// <summary>
        /// YapDeviceNoDataException constructor
        /// </summary>
        /// <param name="deviceName">Device name</param>
        /// <param name="fileType">File type</param>
        /// <param name="recordNumber">Record number</param>
        public YapDeviceNoDataException(string deviceName, string fileType, int recordNumber)
            : base(string.Format("{0}: no data ({1}, record {2})", deviceName, fileType, recordNumber))
        {
        }
    }
}
