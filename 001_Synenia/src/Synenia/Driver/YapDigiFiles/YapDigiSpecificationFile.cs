namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// A specification record: its number and its text.
    /// </summary>
    public class YapDigiSpecificationFile : YapDigiAbstractFile
    {
        private readonly int _recordNumber;

        /// <summary>
        /// YapDigiSpecificationFile constructor
        /// </summary>
        /// <param name="recordNumber">Specification number</param>
        /// <param name="text">Specification text</param>
        public YapDigiSpecificationFile(int recordNumber, string text)
        {
            _recordNumber = recordNumber;
            Text = text;
        }

        /// <summary>
        /// Specification number
        /// </summary>
        public override int RecordNumber
        {
            get { return _recordNumber; }
        }

        /// <summary>
        /// Specification text
        /// </summary>
        public string Text { get; private set; }
    }
}
