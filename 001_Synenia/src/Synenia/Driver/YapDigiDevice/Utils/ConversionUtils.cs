using System;

namespace Synenia.Driver.YapDigiDevice.Utils
{
    /// <summary>
    /// Conversions used while tracing raw device data.
    /// </summary>
    public static class ConversionUtils
    {
        /// <summary>
        /// Returns the bytes as hex pairs separated by '-' (an empty text for null); never throws.
        /// </summary>
        public static string ByteArrayToString(byte[] bytes)
        {
            return bytes == null ? string.Empty : BitConverter.ToString(bytes);
        }
    }
}
