namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Rodzaj błędu w raporcie SM_ETH: pierwsza cyfra BladID; w raporcie nazwa bez "X_".
    /// </summary>
    public enum YapSmEth_BledyTypes
    {
        unknown = -1,
        X_0 = 0,
        X_1 = 1,
        X_2 = 2,
        X_3 = 3,
        X_4 = 4,
        X_5 = 5,
        X_6 = 6,
        X_7 = 7,
        X_8 = 8,
        X_9 = 9
    }
}
