using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    /// <summary>
    /// Base of the jobs that read a record from a TCP reply.
    /// </summary>
    public abstract class YapDigiSMTCPAbstractDecodeJob : DigiDecodeJob
    {
        /// <summary>
        /// YapDigiSMTCPAbstractDecodeJob constructor
        /// </summary>
        /// <param name="device">Device the record comes from</param>
        protected YapDigiSMTCPAbstractDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }
    }
}
