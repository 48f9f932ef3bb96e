/*
 * Declares a FlexiBarcode layout: a barcode number and flag type, digit counts for the item code,
 * the two program data fields and the whole code, the program data values and shifts, and a check
 * digit.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Interfejs klasy YapNETFlexiBarcode
    /// </summary>
    public interface IYapNETFlexiBarcode
    {
        int BarcodeNumber { get; set; }
        string FlagType { get; set; }
        int ItemCodeDigitNumber { get; set; }
        int ProgramData1DigitNumber { get; set; }
        int ProgramData2DigitNumber { get; set; }
        string ProgramData1 { get; set; }
        string ProgramData2 { get; set; }
        /// <summary>
        /// Digit counts are ints, while the data, shifts and check digit are strings.
        /// </summary>
        int FlexiBarcodeDigitNumber { get; set; }
        string CheckDigit { get; set; }
        string ProgramData1Shift { get; set; }
        string ProgramData2Shift { get; set; }
    }
}
