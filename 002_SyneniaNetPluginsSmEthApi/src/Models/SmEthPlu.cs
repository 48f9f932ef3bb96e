/*
 * Defines the PLU record and its enums, whose shape becomes the XML that SmEthSyneniaNetClient
 * sends in SmEthUpdateRequest.Plus. Each public read/write property becomes a child element named
 * after it, so property names are part of the wire format. Enum properties are written by member
 * name, not number, so renaming a member changes the payload. Unset values fall back to zero for
 * ints, false for bools and the zero member of each enum.
 */
using System;

namespace Synenia.Net.Plugins.SmEth.Api.Models
{
    /// <summary>
    /// This is a plain data holder with no validation, so ranges and text lengths are not checked
    /// and whatever is set is serialized as is.
    /// </summary>
    public class SmEthPlu
    {
        public int T { get; set; }
        /// <summary>
        /// Defaults to Update because that is the enum's zero member, so a removal needs Delete set
        /// explicitly.
        /// </summary>
        public SmEthPluAction Action { get; set; }
        public int PluNumber { get; set; }
        /// <summary>
        /// There are four printed-name lines, each a font and a text; a null text produces no
        /// element, while an empty string produces an empty element.
        /// </summary>
        public SmEthFontSize PrintedName1Font { get; set; }
        public string PrintedName1Text { get; set; }
        public SmEthFontSize PrintedName2Font { get; set; }
        public string PrintedName2Text { get; set; }
        public SmEthFontSize PrintedName3Font { get; set; }
        public string PrintedName3Text { get; set; }
        public SmEthFontSize PrintedName4Font { get; set; }
        public string PrintedName4Text { get; set; }
        /// <summary>
        /// This is held as a string, so it is sent exactly as given, with no numeric formatting or
        /// culture conversion.
        /// </summary>
        public string UnitPrice { get; set; }
        public SmEthWeightingMode WeightingMode { get; set; }
        public int LabelFormat { get; set; }
        /// <summary>
        /// When left unset this is Unknown, the zero member, and not either NoBarcode member.
        /// </summary>
        public SmEthBarcodeFormat BarcodeFormat { get; set; }
        public string Ean { get; set; }
        public SmEthBarcodeRightSideData BarcodeRightSideData { get; set; }
        public int GroupNumber { get; set; }
        /// <summary>
        /// Each Print flag is a separate bool beside its value, so the date number is still
        /// serialized when its flag is false.
        /// </summary>
        public bool PrintSellByDate { get; set; }
        public int SellByDate { get; set; }
        public int SellByTime { get; set; }
        public bool PrintUseByDate { get; set; }
        public int UseByDate { get; set; }
        public bool PrintPackedDate { get; set; }
        public int PackedDate { get; set; }
        /// <summary>
        /// This is the only nullable field: when it is null, XmlSerializer writes an element marked
        /// xsi:nil instead of omitting it, whereas PackedDate and the other ints always carry a
        /// number, 0 when unset.
        /// </summary>
        public int? PackedTime { get; set; }
        public int Tare { get; set; }
        public SmEthUnit Unit { get; set; }
        /// <summary>
        /// Thirty-nine numbered ingredient lines follow the same font-and-text pairing as the
        /// printed names; there is no collection, so a fortieth line would need two new properties
        /// with the next number.
        /// </summary>
        public SmEthFontSize Ingredients1Font { get; set; }
        public string Ingredients1Text { get; set; }
        public SmEthFontSize Ingredients2Font { get; set; }
        public string Ingredients2Text { get; set; }
        public SmEthFontSize Ingredients3Font { get; set; }
        public string Ingredients3Text { get; set; }
        public SmEthFontSize Ingredients4Font { get; set; }
        public string Ingredients4Text { get; set; }
        public SmEthFontSize Ingredients5Font { get; set; }
        public string Ingredients5Text { get; set; }
        public SmEthFontSize Ingredients6Font { get; set; }
        public string Ingredients6Text { get; set; }
        public SmEthFontSize Ingredients7Font { get; set; }
        public string Ingredients7Text { get; set; }
        public SmEthFontSize Ingredients8Font { get; set; }
        public string Ingredients8Text { get; set; }
        public SmEthFontSize Ingredients9Font { get; set; }
        public string Ingredients9Text { get; set; }
        public SmEthFontSize Ingredients10Font { get; set; }
        public string Ingredients10Text { get; set; }
        public SmEthFontSize Ingredients11Font { get; set; }
        public string Ingredients11Text { get; set; }
        public SmEthFontSize Ingredients12Font { get; set; }
        public string Ingredients12Text { get; set; }
        public SmEthFontSize Ingredients13Font { get; set; }
        public string Ingredients13Text { get; set; }
        public SmEthFontSize Ingredients14Font { get; set; }
        public string Ingredients14Text { get; set; }
        public SmEthFontSize Ingredients15Font { get; set; }
        public string Ingredients15Text { get; set; }
        public SmEthFontSize Ingredients16Font { get; set; }
        public string Ingredients16Text { get; set; }
        public SmEthFontSize Ingredients17Font { get; set; }
        public string Ingredients17Text { get; set; }
        public SmEthFontSize Ingredients18Font { get; set; }
        public string Ingredients18Text { get; set; }
        public SmEthFontSize Ingredients19Font { get; set; }
        public string Ingredients19Text { get; set; }
        public SmEthFontSize Ingredients20Font { get; set; }
        public string Ingredients20Text { get; set; }
        public SmEthFontSize Ingredients21Font { get; set; }
        public string Ingredients21Text { get; set; }
        public SmEthFontSize Ingredients22Font { get; set; }
        public string Ingredients22Text { get; set; }
        public SmEthFontSize Ingredients23Font { get; set; }
        public string Ingredients23Text { get; set; }
        public SmEthFontSize Ingredients24Font { get; set; }
        public string Ingredients24Text { get; set; }
        public SmEthFontSize Ingredients25Font { get; set; }
        public string Ingredients25Text { get; set; }
        public SmEthFontSize Ingredients26Font { get; set; }
        public string Ingredients26Text { get; set; }
        public SmEthFontSize Ingredients27Font { get; set; }
        public string Ingredients27Text { get; set; }
        public SmEthFontSize Ingredients28Font { get; set; }
        public string Ingredients28Text { get; set; }
        public SmEthFontSize Ingredients29Font { get; set; }
        public string Ingredients29Text { get; set; }
        public SmEthFontSize Ingredients30Font { get; set; }
        public string Ingredients30Text { get; set; }
        public SmEthFontSize Ingredients31Font { get; set; }
        public string Ingredients31Text { get; set; }
        public SmEthFontSize Ingredients32Font { get; set; }
        public string Ingredients32Text { get; set; }
        public SmEthFontSize Ingredients33Font { get; set; }
        public string Ingredients33Text { get; set; }
        public SmEthFontSize Ingredients34Font { get; set; }
        public string Ingredients34Text { get; set; }
        public SmEthFontSize Ingredients35Font { get; set; }
        public string Ingredients35Text { get; set; }
        public SmEthFontSize Ingredients36Font { get; set; }
        public string Ingredients36Text { get; set; }
        public SmEthFontSize Ingredients37Font { get; set; }
        public string Ingredients37Text { get; set; }
        public SmEthFontSize Ingredients38Font { get; set; }
        public string Ingredients38Text { get; set; }
        public SmEthFontSize Ingredients39Font { get; set; }
        /// <summary>
        /// Unused ingredient lines can stay null so their text elements are left out, though each
        /// font property is still written, as S1 when unset.
        /// </summary>
        public string Ingredients39Text { get; set; }
    }
    
    /// <summary>
    /// The values skip 2, so Kg is 3; casting an unnamed number such as 2 into this enum makes
    /// XmlSerializer throw, because it can only write defined names.
    /// </summary>
    public enum SmEthUnit
    {
        NoSymbol = 0,
        Pcs = 1,
        Kg = 3
    }
    
    /// <summary>
    /// Member names are written verbatim into the XML, so renaming one changes the output; values
    /// run 0 to 21 with no gaps.
    /// </summary>
    public enum SmEthBarcodeFormat
    {
        Unknown = 0,
        F1F2_CCCCC_XCD_XXXX_CD = 1,
        F2_CCCCCC_XCD_XXXX_CD = 2,
        F1F2_CCCCC_0_XXXX_CD = 3,
        F1F2_CCCCCC_XXXX_CD = 4,
        F1F2_CCCCC_XXXXX_CD = 5,
        F2_CCCCCC_XXXXX_CD = 6,
        F2_CCCCC_XXXXXX_CD = 7,
        F1F2_CCCCCCCCCC_CD = 8,
        F1F2_CCCC_XXXXXX_CD = 9,
        F1F2_CCCCC_CD = 10,
        F2_CC_XXXX_CD = 11,
        NoBarcode = 12,
        F1_0_CCCCC_XCD_XXXX_CD = 13,
        F1_0_CCCCCC_XXXX_CD = 14,
        F1F2_CCCC_XCD_XXXXX_CD = 15,
        F2_CCCCC_XCD_XXXXX_CD = 16,
        F1F2_CCC_XXXXXXX_CD = 17,
        F1F2_CC_XXXXXXXX_CD = 18,
        CCC_WWWW_PPPPP_CD = 19,
        /// <summary>
        /// This is a separate member with value 20, and it serializes under its own name, not as
        /// NoBarcode.
        /// </summary>
        NoBarcode2 = 20,
        F1F2_CCCCC_PCD_XXXX_CD = 21
    }
    
    /// <summary>
    /// Weighted is the zero member, so an unset WeightingMode is sent as Weighted, just as an unset
    /// BarcodeRightSideData is sent as Price.
    /// </summary>
    public enum SmEthWeightingMode
    {
        Weighted = 0,
        NonWeighted = 1
    }
    
    public enum SmEthBarcodeRightSideData
    {
        Price = 0,
        Weight = 1,
        Quantity = 2
    }
    
    public enum SmEthPluAction
    {
        Update = 0,
        Delete = 1
    }
    
    /// <summary>
    /// There are ten sizes, S1 to S5 then M1 to M5, valued 0 to 9, and any font property left unset
    /// is S1.
    /// </summary>
    public enum SmEthFontSize
    {
        S1 = 0,
        S2 = 1,
        S3 = 2,
        S4 = 3,
        S5 = 4,
        M1 = 5,
        M2 = 6,
        M3 = 7,
        M4 = 8,
        M5 = 9
    }
}
