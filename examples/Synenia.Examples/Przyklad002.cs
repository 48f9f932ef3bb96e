using System;
using System.Collections.Generic;
using Synenia.Net.Plugins.SmEth.Api.Client;
using Synenia.Net.Plugins.SmEth.Api.Models;

namespace Synenia.Examples
{
    /// <summary>
    /// 002 URL: posts an SmEthUpdateRequest with two PLUs to the SmEth service at URL.
    /// </summary>
    internal static class Przyklad002
    {
        public static void Uruchom(string[] args)
        {
            string Url = args.Length > 0 ? args[0] : "http://127.0.0.1:8080/";
            var Zadanie = new SmEthUpdateRequest
            {
                ShopNumber = 12,
                Plus = new List<SmEthPlu>
                {
                    new SmEthPlu { PluNumber = 101, PrintedName1Text = "Szynka", UnitPrice = "24.99", Ean = "2000101" },
                    new SmEthPlu { PluNumber = 102, PrintedName1Text = "Ser żółty", UnitPrice = "19.50", Ean = "2000102" },
                }
            };
            new SmEthSyneniaNetClient(Url).Send(Zadanie);
            Console.WriteLine("Wysłano sklep " + Zadanie.ShopNumber + " z " + Zadanie.Plus.Count + " PLU do " + Url);
        }
    }
}
