using System;
using System.Text;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDevice.Jobs
{
    /// <summary>
    /// Turns what a device returns into a record; a job overrides the form its transfer uses.
    /// </summary>
    public abstract class DigiDecodeJob
    {
        /// <summary>
        /// DigiDecodeJob constructor; the character encoding is the device's.
        /// </summary>
        /// <param name="device">Device the record comes from</param>
        protected DigiDecodeJob(YapDigiAbstractDevice device)
        {
            CharacterEncoding = device.GetCharacterEncoding();
        }

        /// <summary>
        /// Encoding of the text in the record
        /// </summary>
        public Encoding CharacterEncoding { get; private set; }

        /// <summary>
        /// Decodes a record from raw bytes.
        /// </summary>
        public virtual YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            throw new NotSupportedException(GetType().Name);
        }

        /// <summary>
        /// Decodes a record from text.
        /// </summary>
        public virtual YapDigiAbstractFile ProcessJob(string data)
        {
            throw new NotSupportedException(GetType().Name);
        }
    }
}
