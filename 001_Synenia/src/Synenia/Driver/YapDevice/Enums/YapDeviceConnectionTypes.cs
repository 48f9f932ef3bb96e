namespace Synenia.Driver.YapDevice.Enums
{
    /// <summary>
    /// How the driver reaches a device.
    /// </summary>
    public enum YapDeviceConnectionTypes
    {
        Unknown,
        TCP
    }
}
