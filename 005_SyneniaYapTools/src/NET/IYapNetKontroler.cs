/*
 * Contract for two MAC address lookups, an external IP lookup and a ping check.
 */
namespace Synenia.YapTools.NET
{
    public interface IYapNetKontroler
    {
        string GetMacAddress(string ipAddress);

        string GetMACAddressFromARP(string hostNameOrAddress);

        string GetExternalIP(string URL);

        bool Ping(string IP);
    }
}
