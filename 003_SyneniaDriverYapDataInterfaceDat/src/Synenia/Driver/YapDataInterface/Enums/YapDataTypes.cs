namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Typ danych w pliku (element Type); pliki niosą nazwę członka.
    /// </summary>
    public enum YapDataTypes
    {
        Unknown = 0,
        PLU,
        PLUTexts,
        PresetKeys,
        Label,
        ConfigPrams,
        Traceability,
        PlayList,
        AiCode,
        BarcodeFormat,
        Clear,
        FlexiBarcode,
        MultiBarcode,
        Advertisement,
        RTReceipt,
        RTPlayList,
        Image,
        KeyboardImages,
        Text
    }
}
