namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// One record of a device file.
    /// </summary>
    public abstract class YapDigiAbstractFile
    {
        /// <summary>
        /// Number of the record in its file
        /// </summary>
        public abstract int RecordNumber { get; }

        /// <summary>
        /// Set when the record could not be decoded completely
        /// </summary>
        public bool IsCorrupted { get; set; }

        /// <summary>
        /// Where and why decoding failed
        /// </summary>
        public string CorruptedInfo { get; set; }
    }
}
