/*
 * Finds a host's MAC address either by parsing the output of arp.exe or by calling SendARP from
 * iphlpapi.dll. It also reads the external IP from a web page and checks whether a host answers a
 * ping. Both MAC lookups first ping the host through IsHostAccessible with a 1000 ms timeout,
 * while Ping waits 120 ms. GetMacAddress returns uppercase text and GetMACAddressFromARP
 * lowercase, so the two results differ in case for the same host.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace Synenia.YapTools.NET
{
    internal sealed class YapNetKontroler : IYapNetKontroler
    {
        #region -=[ SendARP ]=-

        private const int _PingTimeOut = 1000;

        [DllImport("iphlpapi.dll", ExactSpelling = true)]
        private static extern int SendARP(
                                            Int32 DestIP,
                                            Int32 SrcIP,
                                            byte[] pMacAddr,
                                            ref UInt32 PhyAddrLen);

        /// <summary>
        /// Each pattern matches a whole word of exactly six two-digit hex groups. This one uses
        /// colons as separators, and the next one uses hyphens.
        /// </summary>
        string _MacF1RegEx = "^[0-9a-fA-F][0-9a-fA-F]:[0-9a-fA-F][0-9a-fA-F]:[0-9a-fA-F][0-9a-fA-F]:[0-9a-fA-F][0-9a-fA-F]:[0-9a-fA-F][0-9a-fA-F]:[0-9a-fA-F][0-9a-fA-F]$";
        string _MacF2RegEx = "^[0-9a-fA-F][0-9a-fA-F]-[0-9a-fA-F][0-9a-fA-F]-[0-9a-fA-F][0-9a-fA-F]-[0-9a-fA-F][0-9a-fA-F]-[0-9a-fA-F][0-9a-fA-F]-[0-9a-fA-F][0-9a-fA-F]$";

        public string GetMacAddress(string IPAdres)
        {
            bool PingWyslany = false;
            string stdout = String.Empty;
            string MacAdres = String.Empty;

            IPAddress Adres;
            // Only a literal IP address is accepted. A host name returns null without running arp.
            if (!IPAddress.TryParse(IPAdres, out Adres)) return null;

            while (true)
            {
                try
                {
                    ProcessStartInfo start = new ProcessStartInfo();
                    start.FileName = "arp.exe";
                    start.RedirectStandardInput = false;
                    start.RedirectStandardOutput = true;
                    start.Arguments = "-a " + Adres.ToString();
                    start.UseShellExecute = false;

                    Process process = new Process();
                    process.StartInfo = start;
                    process.Start();
                    stdout = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    process.Close();

                    // The output is split into words on line breaks, spaces and tabs. The break
                    // below leaves only the word loop, so a match on a later line replaces an
                    // earlier one.
                    String[] Lines = stdout.Split(new char[] { '\n', '\r' });
                    foreach (String line in Lines)
                    {
                        String[] Words = line.Split(new char[] { ' ', '\t' });
                        foreach (String word in Words)
                        {
                            if (System.Text.RegularExpressions.Regex.IsMatch(word, _MacF1RegEx))
                            {
                                MacAdres = word;
                                break;
                            }
                            if (System.Text.RegularExpressions.Regex.IsMatch(word, _MacF2RegEx))
                            {
                                MacAdres = word;
                                break;
                            }
                        }
                    }

                    // When the ARP table has no entry, the host is pinged once to fill it, and arp
                    // runs again after 250 ms. An unreachable host gives null. A second miss
                    // leaves the loop and returns an empty string.
                    if ((PingWyslany == false) && (MacAdres == ""))
                    {
                        PingWyslany = true;
                        if (IsHostAccessible(IPAdres) == false) return null;
                        Thread.Sleep(250);
                        continue;
                    }
                }
                catch (Exception e)
                {
                    // Any failure, including one from starting arp.exe or from the ping, is
                    // rethrown with the full exception text in its message.
                    throw new Exception("Błąd: " + e.ToString());
                }
                break;
            }

            // Normalises both formats, so 00-1a-2b-3c-4d-5e becomes 00:1A:2B:3C:4D:5E.
            MacAdres = MacAdres.Replace('-', ':').ToUpper();

            return MacAdres;
        }
        /// <summary>
        /// Returns lowercase colon-separated hex such as "00:1a:2b:3c:4d:5e", or null when the host
        /// does not answer, has no IPv4 addresses, or SendARP returns a nonzero code.
        /// </summary>
        public string GetMACAddressFromARP(string hostNameOrAddress)
        {
            if (IsHostAccessible(hostNameOrAddress) == false) return null;

            IPHostEntry hostEntry = Dns.GetHostEntry(hostNameOrAddress);
            // ARP and IPAddress.Address are for IPv4 only, so IPv6 addresses are passed over.
            IPAddress[] addressList = Array.FindAll(hostEntry.AddressList, a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);

            if (addressList.Length == 0) return null;

            var macAddress = new byte[6];
            // SendARP takes the buffer length by reference and may change it, but the whole
            // six-byte buffer is printed regardless.
            uint macAddressLength = (uint)macAddress.Length;

            // Only the first IPv4 address is tried.
            if (SendARP((Int32)addressList[0].Address, 0, macAddress, ref macAddressLength) != 0)
            {
                return null;
            }

            var macAddressString = new StringBuilder();
            for (int i = 0; i < macAddress.Length; i++)
            {
                if (macAddressString.Length > 0)
                    macAddressString.Append(":");
                // Each byte becomes two lowercase hex digits, with a colon before every byte
                // except the first.
                macAddressString.AppendFormat("{0:x2}", macAddress[i]);
            }

            return macAddressString.ToString();
        }
        private static bool IsHostAccessible(string hostNameOrAddress)
        {
            using (var ping = new Ping())
            {
                // Any status other than Success counts as unreachable, including TimedOut after
                // 1000 ms.
                return ping.Send(hostNameOrAddress, _PingTimeOut).Status == IPStatus.Success;
            }
        }
        #endregion

        public string GetExternalIP(string URL)
        {
            try
            {
                string externalIP;
                using (WebClient webClient = new WebClient())
                {
                    externalIP = webClient.DownloadString(URL);
                }

                // Takes the first dotted quad in the page text. The octets are not range-checked,
                // so any one to three digits match.
                externalIP = (
                                new Regex(@"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}")
                             ).Matches(externalIP)[0].ToString();

                return (externalIP);
            }
            catch
            {
                // A download error gives an empty string. So does a page with no match, because
                // Matches()[0] then throws.
                return (string.Empty);
            }
        }
        public bool Ping(string IP)
        {
            bool Wynik = false;
            using (Ping ping = new Ping())
            {
                // Uses a 120 ms timeout, and exceptions from Send are not caught here.
                if (ping.Send(IP, 120).Status == IPStatus.Success)
                {
                    Wynik = true;
                }
            }
            return Wynik;
        }

    }
}
