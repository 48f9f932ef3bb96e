namespace Synenia.Driver.YapDevice
{
    /// <summary>
    /// Marks a device that keeps specification records.
    /// </summary>
    public interface IHasSpecifications
    {
    }
}
