namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// A PLU (article) record; its record number is the PLU number.
    /// </summary>
    public class YapDigiPluFile : YapDigiAbstractFile
    {
        /// <summary>
        /// PLU number
        /// </summary>
        public int PLUNumber { get; set; }

        /// <summary>
        /// Number of the record in its file: the PLU number
        /// </summary>
        public override int RecordNumber
        {
            get { return PLUNumber; }
        }
    }
}
