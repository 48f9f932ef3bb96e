namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Stan ekranu dla pozycji playlisty (w raporcie po nazwie).
    /// </summary>
    public enum YapPlaylistLogStatusScreenTypes
    {
        WaitingInPlay = 0
    }
}
