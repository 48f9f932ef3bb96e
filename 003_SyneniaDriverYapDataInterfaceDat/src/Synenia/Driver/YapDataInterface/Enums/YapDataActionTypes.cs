namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Polecenie dla danych.
    /// </summary>
    public enum YapDataActionTypes
    {
        Unknown = 0,
        Read,
        Write
    }
}
