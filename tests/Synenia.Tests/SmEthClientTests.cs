/*
 * Sends one SmEthUpdateRequest through SmEthSyneniaNetClient to an HTTP StubProces. A normal
 * answer must deliver the shop number and each PLU number, which the stub writes to received.txt.
 * A --status 500 answer must surface as WebException.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using Synenia.Net.Plugins.SmEth.Api.Client;
using Synenia.Net.Plugins.SmEth.Api.Models;
using Xunit;

namespace Synenia.Tests
{
    public class SmEthClientTests
    {
        private static SmEthUpdateRequest Zadanie()
        {
            return new SmEthUpdateRequest
            {
                ShopNumber = 12,
                Plus = new List<SmEthPlu> { new SmEthPlu { PluNumber = 101 }, new SmEthPlu { PluNumber = 102, PackedTime = 830 } }
            };
        }

        [Fact]
        public void Send_dostarcza_sklep_i_kazde_PLU()
        {
            string Katalog = StubProces.NowyKatalog();
            using (var Serwis = new StubProces("smeth_http.py", "--out", Katalog))
            {
                new SmEthSyneniaNetClient("http://127.0.0.1:" + Serwis.Port + "/").Send(Zadanie());
            }
            // The file is read after the using block has disposed the stub. PackedTime is not part
            // of the expected text.
            Assert.Equal("ShopNumber=12 Plus=101,102", File.ReadAllText(Path.Combine(Katalog, "received.txt")).Trim());
        }

        [Fact]
        public void Send_status_bledu_rzuca_WebException()
        {
            using (var Serwis = new StubProces("smeth_http.py", "--out", StubProces.NowyKatalog(), "--status", "500"))
            {
                var Klient = new SmEthSyneniaNetClient("http://127.0.0.1:" + Serwis.Port + "/");
                Assert.Throws<WebException>(() => Klient.Send(Zadanie()));
            }
        }
    }
}
