using System.Globalization;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    /// <summary>
    /// Writes a PLU record as one CSV line (PLU number first), without a line end.
    /// </summary>
    public class YapDigiSMFTPEncodePlucsvJob : DigiEncodeJob
    {
        /// <summary>
        /// YapDigiSMFTPEncodePlucsvJob constructor
        /// </summary>
        /// <param name="device">Device the record goes to</param>
        public YapDigiSMFTPEncodePlucsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Writes the CSV line of the PLU record into the stream.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, MemoryStream stream)
        {
            YapDigiPluFile pluFile = (YapDigiPluFile)supportedFile;
            byte[] line = CharacterEncoding.GetBytes(pluFile.PLUNumber.ToString(CultureInfo.InvariantCulture));
            stream.Write(line, 0, line.Length);
        }
    }
}
