namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Typ klawisza szybkiego wyboru (w pliku jako liczba).
    /// </summary>
    public enum YapDataKeyboardTypeTypes
    {
        Normal = 0,
        Additional = 1,
        Mechanical = 2
    }
}
