namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Interfejs parametrów konfiguracyjnych wagi
    /// </summary>
    public interface IYapNETConfigParams
    {
        bool DateTime { get; set; }
        IYapDataTextAndFont ShopNameLine1 { get; set; }
        IYapDataTextAndFont ShopNameLine2 { get; set; }
        string Password { get; set; }
        string SModePassword { get; set; }
        string XModePassword { get; set; }
        string ZModePassword { get; set; }
        string PModePassword { get; set; }
    }

    /// <summary>
    /// Parametry konfiguracyjne wagi (sekcja ConfigPrams): nazwa sklepu w dwóch liniach i hasła trybów.
    /// </summary>
    internal class YapNETConfigParams : IYapNETConfigParams
    {
        public YapNETConfigParams()
        {
            ShopNameLine1 = new YapDataTextAndFont();
            ShopNameLine2 = new YapDataTextAndFont();
            Password = "";
            SModePassword = "";
            XModePassword = "";
            ZModePassword = "";
            PModePassword = "";
        }

        public bool DateTime { get; set; }
        public IYapDataTextAndFont ShopNameLine1 { get; set; }
        public IYapDataTextAndFont ShopNameLine2 { get; set; }
        public string Password { get; set; }
        public string SModePassword { get; set; }
        public string XModePassword { get; set; }
        public string ZModePassword { get; set; }
        public string PModePassword { get; set; }
    }
}
