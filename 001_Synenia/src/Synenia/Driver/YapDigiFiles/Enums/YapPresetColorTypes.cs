namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Kolor klawisza szybkiego wyboru (w pliku jako liczba).
    /// </summary>
    public enum YapPresetColorTypes
    {
        Normal = 0
    }
}
