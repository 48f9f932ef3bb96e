namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Wynik odtwarzania pozycji playlisty (w raporcie po nazwie).
    /// </summary>
    public enum YapPlaylistLogStatusResultTypes
    {
        Unknown = 0
    }
}
