namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Typ etykiet urządzenia (element LabelsType po nazwie).
    /// </summary>
    public enum YapDeviceLabelTypes
    {
        Standard = 0
    }
}
