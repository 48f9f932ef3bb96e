namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items
{
    /// <summary>
    /// Interfejs klasy YapSMEth_PlayListPlu
    /// </summary>
    internal interface IYapSMEth_PlayListPlu
    {
        string PLU { get; set; }
    }
}
