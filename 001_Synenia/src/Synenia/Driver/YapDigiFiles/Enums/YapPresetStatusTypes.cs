namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Status klawisza szybkiego wyboru (w pliku jako liczba).
    /// </summary>
    public enum YapPresetStatusTypes
    {
        Normal = 0
    }
}
