namespace Synenia.Driver.YapDigiDevice.Enums
{
    /// <summary>
    /// Character set of the text in a device's records.
    /// </summary>
    public enum YapEncodingTypes
    {
        /// <summary>
        /// Single-byte Latin character set, read and written as ISO-8859-1.
        /// </summary>
        ENG113
    }
}
