namespace Synenia.Driver.YapDevice.Enums
{
    /// <summary>
    /// File types as used throughout the Synenia.Driver; each device maps them to its own numbering.
    /// </summary>
    public enum YapDeviceSupportedFileTypes
    {
        Unknown,
        PLU,
        Diagnostic,
        Specification
    }
}
