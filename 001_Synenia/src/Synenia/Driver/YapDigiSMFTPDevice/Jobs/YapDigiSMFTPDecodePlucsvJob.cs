using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    /// <summary>
    /// Reads a PLU record from one CSV line (PLU number first).
    /// </summary>
    public class YapDigiSMFTPDecodePlucsvJob : DigiDecodeJob
    {
        /// <summary>
        /// YapDigiSMFTPDecodePlucsvJob constructor
        /// </summary>
        /// <param name="device">Device the record comes from</param>
        public YapDigiSMFTPDecodePlucsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Returns a new PLU record from the CSV line; a first field that is not a number throws.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(string data)
        {
            string[] fields = data.Split(',');
            YapDigiPluFile pluFile = new YapDigiPluFile();
            pluFile.PLUNumber = int.Parse(fields[0], NumberStyles.None, CultureInfo.InvariantCulture);
            return pluFile;
        }
    }
}
