namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Interfejs połączenia z urządzeniem; nazwy jak w YapDeviceConnectionTypes.
    /// </summary>
    public enum YapDeviceInterfaceType
    {
        Unknown = 0,
        TCP
    }
}
