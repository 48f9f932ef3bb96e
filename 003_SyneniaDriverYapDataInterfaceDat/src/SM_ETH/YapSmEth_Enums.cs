namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
    /// <summary>
    /// Typ kodu EAN PLU (kod liczbowy z pliku SM_ETH).
    /// </summary>
    internal enum YapSmEth_EanTypes
    {
    }

    /// <summary>
    /// Format etykiety PLU (kod liczbowy z pliku SM_ETH).
    /// </summary>
    internal enum YapSmEth_LabelFormatTypes
    {
    }

    /// <summary>
    /// Typ rabatu PLU (kod liczbowy z pliku SM_ETH).
    /// </summary>
    internal enum YapSmEth_RabatTypes
    {
    }

    /// <summary>
    /// Przekreślenie ceny przy rabacie (kod liczbowy z pliku SM_ETH).
    /// </summary>
    internal enum YapSmEth_RabatPrzekreslenieTypes
    {
    }
}
