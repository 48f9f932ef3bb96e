/*
 * Runs SM_ETH imports through YapDataInterfaceController with arguments W=, I= and T=. T picks the
 * input: PLU layouts 1 and 6 here, 98 for flexibarcode XML and 99 for a play list. Each test
 * writes Wagi.ini, Sm_Eth.ini and sometimes Wagi_Parametry.ini beside the controller assembly, and
 * the input file in its own data folder. The constructor snapshots those files so Dispose can undo
 * the changes. Linia builds fixed-width PLU lines whose length depends on the layout. The tests
 * check the parsed Dane, the report and signal files from LogStatusGeneruj, and the online check
 * lines in the log.
 */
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
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.YapTools;
using Xunit;

namespace Synenia.Tests
{
    /// <summary>
    /// SM_ETH jobs through YapDataInterfaceController. The controller reads its INI files beside the
    /// 003 assembly, so each test writes its own there; Dispose puts back the shipped Sm_Eth.ini and
    /// Wagi.ini, removes the optional files and the play-list backups (the tests run one at a time).
    /// </summary>
    public class SmEthTests : IDisposable
    {
        /// <summary>
        /// Directory of the controller assembly, where the INI files live. It is shared by every
        /// test.
        /// </summary>
        private static readonly string Katalog = Path.GetDirectoryName(typeof(YapDataInterfaceController).Assembly.Location);
        /// <summary>
        /// Holds the original file contents by name. Null marks a file that did not exist, which
        /// Dispose deletes instead of restoring.
        /// </summary>
        private readonly Dictionary<string, byte[]> _Dostarczone = new Dictionary<string, byte[]>();
        private readonly string _Dane = StubProces.NowyKatalog();

        public SmEthTests()
        {
            foreach (string Plik in new[] { "Sm_Eth.ini", "Wagi.ini", "Sm_Eth_Parametry.ini", "Wagi_Parametry.ini" })
                _Dostarczone[Plik] = File.Exists(Path.Combine(Katalog, Plik)) ? File.ReadAllBytes(Path.Combine(Katalog, Plik)) : null;
            // A default one-scale Wagi.ini that tests needing more scales overwrite.
            Ini("Wagi.ini", "[1]", "Adres=127.0.0.1", "Nazwa=Waga 1");
        }

        public void Dispose()
        {
            foreach (var Plik in _Dostarczone)
            {
                if (Plik.Value != null)
                    File.WriteAllBytes(Path.Combine(Katalog, Plik.Key), Plik.Value);
                else
                    File.Delete(Path.Combine(Katalog, Plik.Key));
            }
            // PlayListPluTmp is created by the T=99 import and holds the copies that a later PLU
            // import reads.
            if (Directory.Exists(Path.Combine(Katalog, "PlayListPluTmp")))
                Directory.Delete(Path.Combine(Katalog, "PlayListPluTmp"), true);
        }

        private static void Ini(string Nazwa, params string[] Linie)
        {
            // WriteAllLines ends each line with Environment.NewLine, unlike the CRLF input file
            // that Zbiory writes.
            File.WriteAllLines(Path.Combine(Katalog, Nazwa), Linie, Encoding.GetEncoding(1250));
        }

        /// <summary>Writes the input file (windows-1250, CRLF) and a Sm_Eth.ini naming it, the report and the signal file.</summary>
        private void Zbiory(string Nazwa, params string[] Linie)
        {
            File.WriteAllText(Path.Combine(_Dane, Nazwa), string.Join("\r\n", Linie) + "\r\n", Encoding.GetEncoding(1250));
            Ini("Sm_Eth.ini", "[Zbiory]", "DaneWej=" + Path.Combine(_Dane, Nazwa), "DaneWyj=" + Path.Combine(_Dane, "raport.txt"), "SemaforWyj=" + Path.Combine(_Dane, "raport.sem"));
        }

        private static YapDataInterfaceController Import(params string[] Args)
        {
            var Kontroler = new YapDataInterfaceController(new YapArgs { DaneTyp = "SM_ETH", ARGS = Args });
            Kontroler.Import();
            return Kontroler;
        }

        /// <summary>A PLU line of layout T; Wazony "1" (not weighed) also sets the three print flags.</summary>
        private static string Linia(int T, int Numer, string Nazwa, int Cena, string Wazony)
        {
            // Layout 1 is 185 characters: "0", the 8-digit number, "M", the 29-character name, 90
            // blanks, the 8-digit price, then the flag groups, ending in "k". A name over 29
            // characters would shift every later field.
            string L = "0" + Numer.ToString("D8") + "M" + Nazwa.PadRight(29) + new string(' ', 90) + Cena.ToString("D8") + Wazony
                + "0113" + "20000000000000" + "0001" + Wazony + "003" + "1430" + Wazony + "005" + Wazony + "000" + "0800" + "0000" + "k";
            // Layouts 2 and up add an 809-character block, bringing the line to 994. The block
            // starts with a 50-character ingredient field.
            if (T >= 2)
                L += "MSkładnik".PadRight(50) + new string(' ', 700) + "000" + new string(' ', 8) + "0000" + new string(' ', 8) + "0000" + new string('0', 32);
            // Layout 3 adds four characters, for 998; layout 4 adds two more, for 1000.
            if (T >= 3)
                L += "0012";
            if (T >= 4)
                L += "07";
            // Layout 6 appends 1150 blanks and a second 50-character ingredient field, reaching
            // 2200.
            if (T == 6)
                L += new string(' ', 1150) + "MDodatek".PadRight(50);
            return L;
        }

        [Theory]
        [InlineData(1, 185)]
        [InlineData(6, 2200)]
        public void Import_PLU_czyta_numer_nazwe_cene_i_flagi(int T, int Dlugosc)
        {
            Zbiory("plu.txt", Linia(T, 12, "Ser żółty", 2590, "0"), Linia(T, 13, "Szynka", 1999, "1"));

            var Kontroler = Import("W=0", "I=0", "T=" + T);

            var Plu = ((IYapSmEth_File)Kontroler.Dane).PluList;
            // Pins the helper's own lengths, 185 for T=1 and 2200 for T=6, so Linia stays in step
            // with the layouts the import expects.
            Assert.Equal(Dlugosc, Linia(T, 1, "", 0, "0").Length);
            Assert.Equal(new[] { 12, 13 }, Plu.Select(p => p.NumerPlu));
            Assert.Equal(new[] { "Ser żółty", "Szynka" }, Plu.Select(p => p.NazwaLista.Single().Text));
            Assert.Equal(new[] { 2590, 1999 }, Plu.Select(p => p.CenaJednostkowa));
            // Wazony "0" reads as weighed and "1" as not weighed. "1" also turns on all three
            // print flags.
            Assert.Equal(new[] { true, false }, Plu.Select(p => p.CzyWazony));
            Assert.Equal(new[] { false, true }, Plu.Select(p => p.CzyDrukowacSprzedazDoDnia && p.CzyDrukowacSpozycDoDnia && p.CzyDrukowacPakowanoDnia));
            // The first ingredient comes back trimmed. The second keeps its padding: "MDodatek"
            // padded to 50 loses its M and stays at 49 characters.
            Assert.Equal(T == 6 ? new[] { "Składnik", "Dodatek".PadRight(49) } : new string[0], Plu[0].SkladnikiLista.Select(s => s.Text));
            // The "07" added for layouts 4 and up gives picture number 7; layout 1 leaves 0.
            Assert.Equal(T == 6 ? 7 : 0, Plu[0].NumerRysunku1);
        }

        [Fact]
        public void Import_PLU_odrzuca_za_krotka_linie()
        {
            // One character short of the 185 that Linia builds for layout 1.
            string Krotka = Linia(1, 14, "Chleb", 450, "1").Substring(0, 184);
            Zbiory("plu.txt", Linia(1, 12, "Ser", 2590, "0"), Krotka);

            // Unlike the PelroRo import, one bad line here makes the whole import throw, and the
            // message ends with that line.
            Exception Blad = Assert.Throws<Exception>(() => Import("W=0", "I=0"));

            Assert.StartsWith("Błąd importu pliku: Błąd importu: ", Blad.Message);
            Assert.EndsWith("Linia: " + Krotka, Blad.Message);
        }

        [Fact]
        public void Import_flexibarcode_T98()
        {
            Zbiory("flexi.xml", "<File><Type>FlexiBarcode</Type><CheckSum/><Devices/><Data><Item><BarcodeNumber>3</BarcodeNumber><FlagType>28</FlagType>"
                + "<ItemCodeDigitNumber>5</ItemCodeDigitNumber><ProgramData1DigitNumber>5</ProgramData1DigitNumber><ProgramData2DigitNumber>0</ProgramData2DigitNumber>"
                + "<ProgramData1>P</ProgramData1><ProgramData2>N</ProgramData2><FlexiBarcodeDigitNumber>13</FlexiBarcodeDigitNumber><CheckDigit>1</CheckDigit>"
                + "<ProgramData1Shift>0</ProgramData1Shift><ProgramData2Shift>0</ProgramData2Shift></Item></Data></File>");

            var Kontroler = Import("W=0", "I=0", "T=98");

            var Flexi = ((IYapSmEth_File)Kontroler.Dane).FlexiBarcodeList.Single();
            Assert.Equal(YapDataTypes.FlexiBarcode, Kontroler.Dane.Type);
            Assert.Equal(new object[] { 3, "28", 5, "P", 13 }, new object[] { Flexi.BarcodeNumber, Flexi.FlagType, Flexi.ItemCodeDigitNumber, Flexi.ProgramData1, Flexi.FlexiBarcodeDigitNumber });
        }

        [Fact]
        public void Import_playlisty_T99_robi_kopie_a_import_PLU_ja_odtwarza_dla_MovieID()
        {
            Ini("Wagi_Parametry.ini", "[127.0.0.1]", "MovieID=5");
            File.WriteAllText(Path.Combine(_Dane, "film.mp4"), "film");
            Zbiory("playlista.xml", "<File><Type>PlayList</Type><Data>"
                + "<Item><Name>FullScreenPlayList</Name><Items><Item><StartDateTime>2024-01-01T08:00:00</StartDateTime><EndDateTime>2024-12-31T20:00:00</EndDateTime>"
                + "<FileNumber>1</FileNumber><HtmlFile></HtmlFile><VideoFile>" + Path.Combine(_Dane, "film.mp4") + "</VideoFile><Delay>5</Delay></Item></Items></Item>"
                + "<Item><Name>PluPlayList</Name><Items><Item><HtmlFile></HtmlFile><VideoFile>" + Path.Combine(_Dane, "film.mp4") + "</VideoFile>"
                + "<PluList><Item><PLU>00012</PLU></Item><Item><PLU>13</PLU></Item></PluList></Item></Items></Item></Data></File>");

            var PlayLista = ((IYapSmEth_File)Import("W=1", "I=0", "T=99").Dane).PlayList;

            Assert.Equal("5", PlayLista.DeviceID);
            Assert.Equal(new DateTime(2024, 12, 31, 20, 0, 0), PlayLista.FullScreenPlayList.Single().EndDateTime);
            // The video is copied to PlayListPluTmp, then the MovieID folder, then PLU, next to a
            // PluPlayList.tmp file.
            Assert.Equal("film", File.ReadAllText(Path.Combine(Katalog, "PlayListPluTmp", "5", "PLU", "film.mp4")));
            Assert.True(File.Exists(Path.Combine(Katalog, "PlayListPluTmp", "5", "PLU", "PluPlayList.tmp")));

            Zbiory("plu.txt", Linia(1, 12, "Ser", 2590, "0"));
            // A later T=1 import, with Sm_Eth.ini now naming plu.txt, restores the PLU play list
            // from that folder, keyed by MovieID.
            Hashtable Odtworzona = (Hashtable)((IYapSmEth_File)Import("W=0", "I=0", "T=1").Dane).PlayListForPlu["5"];

            // Keys drop leading zeros, so 00012 becomes 12, while the item keeps its PLU as
            // written.
            Assert.Equal(new[] { "12", "13" }, Odtworzona.Keys.Cast<string>().OrderBy(k => k));
            var Pozycja = (IYapSmEth_PlayListPLUItem)Odtworzona["12"];
            Assert.Equal("00012", Pozycja.PluList.Single().PLU);
            // VideoFile points to a readable copy that holds the original contents.
            Assert.Equal("film", File.ReadAllText(Pozycja.VideoFile));
        }

        [Fact]
        public void LogStatusGeneruj_pisze_linie_dla_znanych_wag_i_plik_semafora()
        {
            Zbiory("plu.txt", Linia(1, 12, "Ser", 2590, "0"));
            var Kontroler = Import("W=0", "I=0");
            var Statusy = new List<IYapLogStatus>();
            foreach (string Adres in new[] { "127.0.0.1", "127.0.0.9" })
            {
                var Status = (IYapLogStatus)Kontroler.GenerujObiekt(YapDataInterfaceObjectTypes.LogStatus);
                Status.UrzadzenieID = Adres;
                Status.UrzadzenieNazwa = "Waga 1";
                Status.Pozycja = 12;
                Status.BladID = 312;
                Status.BladOpis = "Brak\r\nodpowiedzi wagi ł";
                Statusy.Add(Status);
            }

            Kontroler.LogStatusGeneruj(Statusy);

            // Only the scale known from Wagi.ini gets a line. The CR LF in BladOpis is dropped
            // with no space left, and ł survives in the ISO-8859-2 report.
            Assert.Equal("Waga 1\t127.0.0.1\t12\t12\t3\tBrakodpowiedzi wagi ł" + Environment.NewLine, File.ReadAllText(Path.Combine(_Dane, "raport.txt"), Encoding.GetEncoding("iso-8859-2")));
            Assert.True(File.Exists(Path.Combine(_Dane, "raport.sem")));
        }

        [Fact]
        public void DeviceOnLineCheck_loguje_ONLINE_i_OFFLINE_dla_wag_z_Wagi_ini()
        {
            // 240.0.0.1 lies in the reserved class E range, which no host answers.
            Ini("Wagi.ini", "[1]", "Adres=127.0.0.1", "Nazwa=Waga 1", "[2]", "Adres=240.0.0.1", "Nazwa=Waga 2");
            Zbiory("plu.txt", Linia(1, 12, "Ser", 2590, "0"));
            var Kontroler = Import("W=0", "I=0");

            var Linie = YapNETTests.NoweLinieLogu(Kontroler.DeviceOnLineCheck);

            Assert.Contains(Linie, l => l.Contains("127.0.0.1\tWaga 1\tSprawdzenie status online: ONLINE"));
            Assert.Contains(Linie, l => l.Contains("240.0.0.1\tWaga 2\tSprawdzenie status online: OFFLINE"));
        }

        [Fact]
        public void Wagi_Parametry_nadpisuje_wage_a_brak_Sm_Eth_ini_zatrzymuje_kontroler()
        {
            // Scale 2 has address 0 and no name, and it is left out of DeviceList.
            Ini("Wagi.ini", "[1]", "Adres=127.0.0.1", "Nazwa=Waga 1", "[2]", "Adres=0", "[3]", "Adres=127.0.0.3", "Nazwa=Waga 3");
            Ini("Wagi_Parametry.ini", "[127.0.0.3]", "Nazwa=Waga zaplecze", "DeleteBlankLine=True", "TCPPort=2001", "MovieID=7", "Adres=127.0.0.4");
            Zbiory("plu.txt", Linia(1, 12, "Ser", 2590, "0"));

            var Wagi = ((IYapSmEth_File)Import("W=0", "I=0").Dane).DeviceList;

            // Without overrides, scale 1 keeps DeleteBlankLine False, prints no TCPPort and has
            // MovieID -1.
            Assert.Equal(new[] { "1 127.0.0.1 Waga 1 False  -1", "3 127.0.0.4 Waga zaplecze True 2001 7" },
                Wagi.Select(w => w.ID + " " + w.Adres + " " + w.Nazwa + " " + w.DeleteBlankLine + " " + w.TCPPort + " " + w.MovieID));

            // Dispose later restores or removes Sm_Eth.ini according to _Dostarczone.
            File.Delete(Path.Combine(Katalog, "Sm_Eth.ini"));
            Exception Blad = Assert.Throws<Exception>(() => Import("W=0", "I=0"));
            // The expected path joins Katalog and Sm_Eth.ini with a backslash, on every platform.
            Assert.Equal("Brak wymaganego pliku: " + Katalog + @"\Sm_Eth.ini", Blad.Message);
        }
    }
}
