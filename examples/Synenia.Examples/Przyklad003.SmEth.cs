using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.YapTools;

namespace Synenia.Examples
{
    /// <summary>
    /// 003 SM_ETH wzory DIR: writes sample inputs to DIR: plu_t1/2/3/4/6.txt (two PLUs each),
    /// flexi.xml, and playlista.xml with the film it names.
    /// 003 SM_ETH FILE W=n I=n [T=n]: writes Sm_Eth.ini beside the 003 assembly (input FILE, report
    /// FILE.raport, signal FILE.sem) and Wagi_Parametry.ini (MovieID 1 for the shipped scale
    /// 127.0.0.1), imports FILE with those ARGS, prints what it read, pings the scales of Wagi.ini and
    /// prints the log lines, writes the report for a status of that scale and one of an unknown scale
    /// and prints it; then puts the INI files back.
    /// </summary>
    internal static partial class Przyklad003
    {
        private static void SmEth(string[] args)
        {
            if (args[0] == "wzory")
            {
                SmEthWzory(args[1]);
                return;
            }
            string Katalog = Path.GetDirectoryName(typeof(YapDataInterfaceController).Assembly.Location);
            string Plik = Path.GetFullPath(args[0]);
            var Zachowane = new[] { "Sm_Eth.ini", "Wagi_Parametry.ini" }.ToDictionary(n => Path.Combine(Katalog, n), n => File.Exists(Path.Combine(Katalog, n)) ? File.ReadAllBytes(Path.Combine(Katalog, n)) : null);
            File.WriteAllLines(Path.Combine(Katalog, "Sm_Eth.ini"), new[] { "[Zbiory]", "DaneWej=" + Plik, "DaneWyj=" + Plik + ".raport", "SemaforWyj=" + Plik + ".sem" }, Encoding.GetEncoding(1250));
            File.WriteAllLines(Path.Combine(Katalog, "Wagi_Parametry.ini"), new[] { "[127.0.0.1]", "MovieID=1" }, Encoding.GetEncoding(1250));
            try
            {
                var Kontroler = new YapDataInterfaceController(new YapArgs { DaneTyp = "SM_ETH", ARGS = args.Skip(1).ToArray() });
                Kontroler.Import();
                var Dane = (IYapSmEth_File)Kontroler.Dane;
                Console.WriteLine("Typ: " + Dane.Type + ", wagi: " + string.Join(", ", Dane.DeviceList.Select(w => w.ID + " " + w.Nazwa + " " + w.Adres + " (MovieID " + w.MovieID + ")")));
                foreach (var Plu in Dane.PluList)
                {
                    Console.WriteLine("PLU " + Plu.NumerPlu + ": " + string.Join(" / ", Plu.NazwaLista.Select(n => n.Text)) + ", cena " + Plu.CenaJednostkowa
                        + ", ważony " + Plu.CzyWazony + ", składniki " + Plu.SkladnikiLista.Count + ", rysunek " + Plu.NumerRysunku1);
                    foreach (DictionaryEntry Lista in Dane.PlayListForPlu)
                        if (((Hashtable)Lista.Value).ContainsKey(Plu.NumerPlu.ToString()))
                            Console.WriteLine("  film z play listy " + Lista.Key + ": " + ((IYapSmEth_PlayListPLUItem)((Hashtable)Lista.Value)[Plu.NumerPlu.ToString()]).VideoFile);
                }
                if (Dane.Type == YapDataTypes.PlayList)
                {
                    Console.WriteLine("Play lista dla MovieID " + Dane.PlayList.DeviceID + ": FullScreen " + Dane.PlayList.FullScreenPlayList.Count + ", ContextScreen " + Dane.PlayList.ContextScreenPlayList.Count);
                    foreach (var Pozycja in Dane.PlayList.PluPlayListList)
                        Console.WriteLine("  " + Pozycja.VideoFile + ": PLU " + string.Join(", ", Pozycja.PluList.Select(p => p.PLU)));
                }
                foreach (var Flexi in Dane.FlexiBarcodeList ?? Enumerable.Empty<IYapNETFlexiBarcode>())
                    Console.WriteLine("Flexi barcode " + Flexi.BarcodeNumber + ": flaga " + Flexi.FlagType + ", " + Flexi.FlexiBarcodeDigitNumber + " cyfr");
                foreach (string Linia in YapNETNoweLinieLogu(Kontroler.DeviceOnLineCheck))
                    Console.WriteLine(Linia);

                var Statusy = new List<IYapLogStatus>();
                foreach (string Adres in new[] { "127.0.0.1", "127.0.0.9" })
                {
                    var Status = (IYapLogStatus)Kontroler.GenerujObiekt(YapDataInterfaceObjectTypes.LogStatus);
                    Status.UrzadzenieID = Adres;
                    Status.UrzadzenieNazwa = "Waga " + Adres;
                    Status.Pozycja = 1;
                    Status.BladID = 100;
                    Status.BladOpis = "Przykładowy błąd transmisji";
                    Statusy.Add(Status);
                }
                Kontroler.LogStatusGeneruj(Statusy);
                Console.WriteLine(Plik + ".raport (semafor: " + File.Exists(Plik + ".sem") + "):" + Environment.NewLine + File.ReadAllText(Plik + ".raport", Encoding.GetEncoding("iso-8859-2")));
            }
            finally
            {
                foreach (var Ini in Zachowane)
                {
                    if (Ini.Value != null)
                        File.WriteAllBytes(Ini.Key, Ini.Value);
                    else
                        File.Delete(Ini.Key);
                }
            }
        }

        /// <summary>A PLU line of layout T (185, 994, 998, 1000 or 2200 characters).</summary>
        private static string SmEthLinia(int T, int Numer, string Nazwa, int Cena)
        {
            string L = "0" + Numer.ToString("D8") + "M" + Nazwa.PadRight(29) + new string(' ', 90) + Cena.ToString("D8") + "0"
                + "0113" + "20000000000000" + "0001" + "1" + "003" + "1430" + "0" + "005" + "0" + "000" + "0800" + "0000" + "k";
            if (T >= 2)
                L += "MMąka, sól".PadRight(50) + new string(' ', 700) + "000" + new string(' ', 8) + "0000" + new string(' ', 8) + "0000" + new string('0', 32);
            if (T >= 3)
                L += "0012";
            if (T >= 4)
                L += "07";
            if (T == 6)
                L += "MWyprodukowano w Polsce".PadRight(50) + new string(' ', 1150);
            return L;
        }

        private static void SmEthWzory(string Katalog)
        {
            Directory.CreateDirectory(Katalog);
            foreach (int T in new[] { 1, 2, 3, 4, 6 })
                File.WriteAllText(Path.Combine(Katalog, "plu_t" + T + ".txt"), SmEthLinia(T, 12, "Ser żółty", 2590) + "\r\n" + SmEthLinia(T, 13, "Szynka", 1999) + "\r\n", Encoding.GetEncoding(1250));
            File.WriteAllText(Path.Combine(Katalog, "flexi.xml"), "<File><Type>FlexiBarcode</Type><CheckSum/><Devices/><Data><Item><BarcodeNumber>3</BarcodeNumber><FlagType>28</FlagType>"
                + "<ItemCodeDigitNumber>5</ItemCodeDigitNumber><ProgramData1DigitNumber>5</ProgramData1DigitNumber><ProgramData2DigitNumber>0</ProgramData2DigitNumber>"
                + "<ProgramData1>P</ProgramData1><ProgramData2>N</ProgramData2><FlexiBarcodeDigitNumber>13</FlexiBarcodeDigitNumber><CheckDigit>1</CheckDigit>"
                + "<ProgramData1Shift>0</ProgramData1Shift><ProgramData2Shift>0</ProgramData2Shift></Item></Data></File>");
            string Film = Path.Combine(Path.GetFullPath(Katalog), "film.mp4");
            File.WriteAllText(Film, "film");
            File.WriteAllText(Path.Combine(Katalog, "playlista.xml"), "<File><Type>PlayList</Type><Data>"
                + "<Item><Name>FullScreenPlayList</Name><Items><Item><StartDateTime>2024-01-01T08:00:00</StartDateTime><EndDateTime>2030-12-31T20:00:00</EndDateTime>"
                + "<FileNumber>1</FileNumber><HtmlFile></HtmlFile><VideoFile>" + Film + "</VideoFile><Delay>5</Delay></Item></Items></Item>"
                + "<Item><Name>PluPlayList</Name><Items><Item><HtmlFile></HtmlFile><VideoFile>" + Film + "</VideoFile>"
                + "<PluList><Item><PLU>12</PLU></Item><Item><PLU>13</PLU></Item></PluList></Item></Items></Item></Data></File>");
            Console.WriteLine("Zapisano wzory SM_ETH w " + Katalog);
        }
    }
}
