namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Obiekty tworzone przez YapLanvovoControler.GenerujObiekt.
    /// </summary>
    public enum YapLanvovoObjectTypes
    {
        Device,
        File,
        Group,
        PLU_DigiScales,
        PLU_InSklad
    }
}
