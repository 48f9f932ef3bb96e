namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Interfejs klasy YapNETAiCodeItem
    /// </summary>
    public interface IYapNETAiCodeItem
    {
        int DataDigits { get; set; }
        int DataFlag { get; set; }
        string DataSource { get; set; }
        string DataType { get; set; }
        string DataPreset { get; set; }
        string DataSize { get; set; }
    }
}
