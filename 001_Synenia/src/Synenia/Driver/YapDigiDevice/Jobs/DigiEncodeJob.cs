using System;
using System.IO;
using System.Text;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDevice.Jobs
{
    /// <summary>
    /// Turns a record into the bytes a device takes; a job overrides the form its transfer uses.
    /// </summary>
    public abstract class DigiEncodeJob
    {
        /// <summary>
        /// DigiEncodeJob constructor; the character encoding is the device's.
        /// </summary>
        /// <param name="device">Device the record goes to</param>
        protected DigiEncodeJob(YapDigiAbstractDevice device)
        {
            CharacterEncoding = device.GetCharacterEncoding();
        }

        /// <summary>
        /// Encoding of the text in the record
        /// </summary>
        public Encoding CharacterEncoding { get; private set; }

        /// <summary>
        /// Writes the record into buffer from index i on and leaves i just past it.
        /// </summary>
        public virtual void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            throw new NotSupportedException(GetType().Name);
        }

        /// <summary>
        /// Writes the record into the stream.
        /// </summary>
        public virtual void ProcessJob(YapDigiAbstractFile supportedFile, MemoryStream stream)
        {
            throw new NotSupportedException(GetType().Name);
        }
    }
}
