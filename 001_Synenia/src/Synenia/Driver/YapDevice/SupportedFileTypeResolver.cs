using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDevice
{
    /// <summary>
    /// Tells the driver's file type of a record object.
    /// </summary>
    public class SupportedFileTypeResolver
    {
        /// <summary>
        /// Returns the file type of the record: PLU, Specification, or Unknown for any other class.
        /// </summary>
        /// <param name="supportedFile">Record</param>
        public YapDeviceSupportedFileTypes GetFileType(YapDigiAbstractFile supportedFile)
        {
            if (supportedFile is YapDigiPluFile)
                return YapDeviceSupportedFileTypes.PLU;

            if (supportedFile is YapDigiSpecificationFile)
                return YapDeviceSupportedFileTypes.Specification;

            return YapDeviceSupportedFileTypes.Unknown;
        }
    }
}
