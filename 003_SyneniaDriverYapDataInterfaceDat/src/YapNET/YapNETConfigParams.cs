namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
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
