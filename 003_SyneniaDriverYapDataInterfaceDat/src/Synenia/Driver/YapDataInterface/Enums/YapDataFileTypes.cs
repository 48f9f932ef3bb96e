namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Format pliku danych (YapArgs.DaneTyp po nazwie). Unknown = 0 oznacza typ jeszcze nieustalony.
    /// </summary>
    public enum YapDataFileTypes
    {
        Unknown = 0,
        YapNET,
        SM_ETH,
        Brarito_DigiScales_V1,
        Brarito_DigiScales_V2,
        Brarito_InScalesInSklad_V1,
        PelroRo_V1
    }
}
