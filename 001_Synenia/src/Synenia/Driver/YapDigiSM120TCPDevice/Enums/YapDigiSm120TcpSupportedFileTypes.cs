/*
 * Defines the single-byte codes that identify SM120 file types when they are sent over TCP.
 * YapDigiSM120FileTypeResolve maps the driver-wide file types onto these codes. The device passes
 * the resolved value into the command header. Resolve maps only PLU, Diagnostic and Specification;
 * it returns Unknown for every other type.
 */
namespace Synenia.Driver.YapDigiSM120TCPDevice.Enums
{
    public enum YapDigiSm120TcpSupportedFileTypes
    {
        /// <summary>
        /// GetEncodeJob and GetDecodeJob throw YapDeviceFileNotSupportedException for Unknown.
        /// </summary>
        Unknown = 000,
        DepartmentFile = 0x20,
        ProductionPlaceFile = 0x39,
        ShopNameFile = 0x3D,
        ScrollingMessageFile = 0x3F,
        TextFile = 0x38,
        PresetKeyFile = 0x41,
        PLUFile = 0x25,
        MainGroupFile = 0x23,
        IngredientFile = 0x3A,
        SpecialMessageFile = 0x3B,
        AdvertisementFile = 0x3C,
        LogoFile = 0x36,
        ImageFile = 0x37,
        ScrollSequenceFile = 0x40,
        PrintFormatFile = 0x34,
        ScaleDataFile = 0x4F,
        SpecificationFile = 0x2D,
        PasswordFile = 0x4D,
        AllergenFile = 0xCB,
        ClerkFile = 0x44,
        SlaughterhouseFile = 0x54,
        CountryFile = 0x55,
        CuttingHallFile = 0x56,
        TraceabilityFile = 0x57,
        TraceabilityKindFile = 0x10,
        TraceabilityCategoryFile = 0x11,
        TraceabilityBreedFile = 0x12,
        TrayFile = 0x09,
        PLUTransactionFile = 0x2E,
        SystemFile = 0x4E,
        DiagnosticFile = 0xE9,
        PLUTotalFile = 0x26,
        ClerkTotalFile = 0x45,
        DepartmentTotalFile = 0x21,
        MainGroupTotalFile = 0x24,
        TotalReceiptBufferFile = 0x2B, 
        FlexiBarcodeFile = 0x14,
        TaxFile = 0x4A
    }
}
