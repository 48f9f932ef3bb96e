using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    /// <summary>
    /// Base of the jobs that write a record into a TCP request.
    /// </summary>
    public abstract class YapDigiSMTCPAbstractEncodeJob : DigiEncodeJob
    {
        /// <summary>
        /// YapDigiSMTCPAbstractEncodeJob constructor
        /// </summary>
        /// <param name="device">Device the record goes to</param>
        protected YapDigiSMTCPAbstractEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }
    }
}
