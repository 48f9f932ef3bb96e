/*
 * Declares one YapNET playlist entry. Unlike the screen items, StartDateTime and EndDateTime are
 * strings here, so parsing falls to the caller.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Interfejs klasy YapNETPlayList
    /// </summary>
    public interface IYapNETPlayList
    {
        int PlaylistNumber { get; set; }
        int FileNumber { get; set; }
        string VideoFile { get; set; }
        string HtmlFile { get; set; }
        string EndDateTime { get; set; }
        string StartDateTime { get; set; }
        int Delay { get; set; }
        string Name { get; set; }
    }
}
