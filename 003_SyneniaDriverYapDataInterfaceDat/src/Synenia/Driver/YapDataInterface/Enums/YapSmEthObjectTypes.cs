namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Obiekty tworzone przez YapSMEthController.GenerujObiekt.
    /// </summary>
    public enum YapSmEthObjectTypes
    {
        Device,
        ConfigFile,
        File,
        PLU
    }
}
