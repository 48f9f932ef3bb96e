/*
 * Declares configuration values: a flag, two shop name lines as text and font pairs, and five
 * password strings.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Interfejs parametrów konfiguracyjnych wagi
    /// </summary>
    public interface IYapNETConfigParams
    {
        /// <summary>
        /// This DateTime is a bool property, not the System.DateTime type.
        /// </summary>
        bool DateTime { get; set; }
        IYapDataTextAndFont ShopNameLine1 { get; set; }
        IYapDataTextAndFont ShopNameLine2 { get; set; }
        string Password { get; set; }
        string SModePassword { get; set; }
        string XModePassword { get; set; }
        string ZModePassword { get; set; }
        string PModePassword { get; set; }
    }
}
