/*
 * Runs PelroRo_V1 imports through YapDataInterfaceController, built by Import from file paths that
 * Plik writes in windows-1250 to a fresh folder per test. Urzadzenia, Flexi and PluPliki supply
 * the device list, a flexibarcode definition, and the reference and article files. The tests then
 * check the controller's Dane and the log lines from LogStatusGeneruj or DeviceOnLineCheck. For
 * e-mail, a copied program runs under mono with a .config that Config builds, and the test checks
 * what the SMTP StubProces wrote to disk. Bad lines and failed steps are logged, not thrown; a
 * wrong argument count throws.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;
using Synenia.Driver.YapDataInterface.DataObjects.PelroRo;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.YapTools;
using Xunit;

namespace Synenia.Tests
{
    /// <summary>
    /// PelroRo_V1 jobs through YapDataInterfaceController.
    /// </summary>
    public class PelroRoTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own data folder.
        /// </summary>
        private readonly string _Dane = StubProces.NowyKatalog();

        private string Plik(string Nazwa, string Tekst)
        {
            // PluPliki rewrites the same names on each call, so the two runs of the e-mail test
            // each get fresh copies.
            File.WriteAllText(Path.Combine(_Dane, Nazwa), Tekst, Encoding.GetEncoding(1250));
            return Path.Combine(_Dane, Nazwa);
        }

        /// <summary>Two scales, only the first (127.0.0.1) OnLine.</summary>
        private string Urzadzenia(string Opis)
        {
            string Xml = "";
            foreach (int Id in new[] { 1, 2 })
                Xml += "<Device><ID>" + Id + "</ID><Model>SM120</Model><Address>127.0.0." + Id + "</Address><OnLine>" + (Id == 1) + "</OnLine>"
                    + "<DeleteBlankLine>false</DeleteBlankLine><Description>" + Opis + "</Description><Interface>tcp</Interface></Device>";
            return Plik("urzadzenia.xml", "<Devices>" + Xml + "</Devices>");
        }

        private string Flexi()
        {
            return Plik("flexi.xml", "<File><Type>FlexiBarcode</Type><CheckSum/><Devices/><Data><Item><BarcodeNumber>4</BarcodeNumber><FlagType>29</FlagType>"
                + "<ItemCodeDigitNumber>5</ItemCodeDigitNumber><ProgramData1DigitNumber>5</ProgramData1DigitNumber><ProgramData2DigitNumber>0</ProgramData2DigitNumber>"
                + "<ProgramData1>W</ProgramData1><ProgramData2>N</ProgramData2><FlexiBarcodeDigitNumber>13</FlexiBarcodeDigitNumber><CheckDigit>1</CheckDigit>"
                + "<ProgramData1Shift>0</ProgramData1Shift><ProgramData2Shift>0</ProgramData2Shift></Item></Data></File>");
        }

        private static YapDataInterfaceController Import(params string[] Args)
        {
            var Kontroler = new YapDataInterfaceController(new YapArgs { DaneTyp = "PelroRo_V1", ARGS = Args });
            Kontroler.Import();
            return Kontroler;
        }

        /// <summary>References 12, 13 and 99 (no article) and a short one; articles 12 and 13 and a short one.</summary>
        private string[] PluPliki()
        {
            // Each reference line is an eight-digit reference followed by a three-digit PLU, so
            // 00000012001 ties reference 12 to PLU 1. Each article line holds the reference, a
            // 40-character name and a ten-character price.
            return new[] { Urzadzenia("Waga 1"), Plik("referencje.txt", "00000012001\r\n00000013002\r\n00000099003\r\n1234\r\n"),
                Plik("artykuly.txt", "00000012" + "Ser żółty".PadRight(40) + "     25.90\r\n" + "00000013" + "Szynka".PadRight(40) + "     19.99\r\n00000013Krótka\r\n") };
        }

        [Fact]
        public void Import_PLU_laczy_referencje_z_artykulami_bez_wyjatku_za_bledne_linie()
        {
            // Sorted by PLUCode so the check does not depend on import order.
            var Plu = ((IYapPelroRo_File)Import(PluPliki()).Dane).PLUList.OrderBy(p => p.PLUCode).ToList();

            // The price keeps the leading spaces of its ten-character field, hence the run of
            // spaces before 25.90. Reference 99, the short reference and the short line for 13 add
            // no PLU.
            Assert.Equal(new[] { "1 12 Ser żółty      25.90", "2 13 Szynka      19.99" }, Plu.Select(p => p.PLUCode + " " + p.ReferenceCode + " " + p.Name.TrimEnd() + " " + p.Price));
        }

        /// <summary>A step of the import that fails is reported as an error of the run.</summary>
        [Fact]
        public void Raport_podaje_blad_kroku_importu()
        {
            // Each Import makes its own controller. This one misses its flexibarcode file; the
            // next gets device XML with a non-numeric ID and a reference with a letter in it.
            var Flexi = Import(Urzadzenia("Waga 1"), Path.Combine(_Dane, "brak.xml"));
            var Plu = Import(Plik("zle.xml", "<Devices><Device><ID>A</ID></Device></Devices>"), Plik("referencje.txt", "0000001200A\r\n"),
                Plik("artykuly.txt", "00000012" + "Ser".PadRight(40) + "     25.90\r\n"));

            // Even with an empty status list, LogStatusGeneruj writes the failed import step and
            // closes the run as ended with errors.
            string[] Linie = YapNETTests.NoweLinieLogu(() => Flexi.LogStatusGeneruj(new List<IYapLogStatus>()));
            Assert.Contains(Linie, l => l.StartsWith("Błąd importu flexibarcode: "));
            Assert.Contains(Linie, l => l.EndsWith("Komunikacja zakończona z błędami."));
            Linie = YapNETTests.NoweLinieLogu(() => Plu.LogStatusGeneruj(new List<IYapLogStatus>()));
            Assert.Contains(Linie, l => l.StartsWith("Błąd importu urządzeń: "));
            Assert.Contains(Linie, l => l.StartsWith("Błąd importu referencji: "));
        }

        [Fact]
        public void Import_flexibarcode_daje_definicje()
        {
            // With the flexibarcode file as the second argument, Dane comes back typed
            // FlexiBarcode.
            var Kontroler = Import(Urzadzenia("Waga 1"), Flexi());

            var Flexi_ = ((IYapPelroRo_File)Kontroler.Dane).FlexiBarcodeList.Single();
            Assert.Equal(YapDataTypes.FlexiBarcode, Kontroler.Dane.Type);
            // FlagType stays a string, while BarcodeNumber and FlexiBarcodeDigitNumber are
            // numbers.
            Assert.Equal(new object[] { 4, "29", "W", 13 }, new object[] { Flexi_.BarcodeNumber, Flexi_.FlagType, Flexi_.ProgramData1, Flexi_.FlexiBarcodeDigitNumber });
        }

        /// <summary>
        /// Under Mono the settings come from the entry assembly's .config, so the host here is the
        /// examples program, copied to a new folder with a .config pointing at the SMTP stand-in.
        /// </summary>
        [Fact]
        public void Raport_z_bledami_idzie_do_Admin1_i_Admin2_a_bez_EmailSendStatus_nic()
        {
            string Program = StubProces.KopiaPrzykladow();
            string Poczta = StubProces.NowyKatalog();
            string Wyjscie = "";
            // Both runs share this SMTP StubProces and its output folder Poczta, so the files
            // checked afterwards come from both runs together.
            using (var Serwer = new StubProces("smtp_starttls.py", "--cert", Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), "--out", Poczta, "--login", "waga", "--password", "tajne"))
            {
                foreach (bool Wysylaj in new[] { true, false })
                {
                    // The .config is rewritten before each run. Only EmailSendStatus changes
                    // between the two runs.
                    File.WriteAllText(Program + ".config", Config(new Dictionary<string, string> { { "EmailSendStatus", Wysylaj.ToString() },
                        { "Sender_EmailAddress", "waga@localhost" }, { "Sender_EmailTopic", "Raport PelroRo" }, { "SMTP_Address", "localhost" },
                        { "SMTP_Port", Serwer.Port.ToString() }, { "SMTP_Login", "waga" }, { "SMTP_Pass", "tajne" },
                        { "Admin1_EmailAddress", "admin1@localhost" }, { "Admin2_EmailAddress", "admin2@localhost" } }));
                    // The three PluPliki paths follow the fixed arguments. Their bad lines give
                    // the report errors to send.
                    using (Process Proces = Process.Start(new ProcessStartInfo("mono", "\"" + Program + "\" 003 PelroRo_V1 " + string.Join(" ", PluPliki())) { UseShellExecute = false, RedirectStandardOutput = true }))
                    {
                        // Standard output from both runs is kept as the failure message for the
                        // file check below.
                        Wyjscie += Proces.StandardOutput.ReadToEnd();
                        Proces.WaitForExit();
                    }
                }
            }

            // Exactly 1.txt and 2.txt: the first run sends to each admin, and the run with
            // EmailSendStatus false adds nothing.
            Assert.True(Directory.GetFiles(Poczta, "*.txt").Select(Path.GetFileName).OrderBy(n => n).SequenceEqual(new[] { "1.txt", "2.txt" }), Wyjscie);
            for (int i = 1; i <= 2; i++)
            {
                string Wiadomosc = File.ReadAllText(Path.Combine(Poczta, i + ".txt"));
                // The subject is Sender_EmailTopic followed by today's date in long form.
                Assert.StartsWith("MAIL FROM: <waga@localhost>\nRCPT TO: <admin" + i + "@localhost>\nSubject: Raport PelroRo " + DateTime.Now.ToLongDateString(), Wiadomosc);
                // These are the rejections of the short reference 1234 and of the short article
                // line from PluPliki.
                Assert.Contains("Zły numer referacji: 1234", Wiadomosc);
                Assert.Contains("Zła długość lini danych: 00000013Krótka", Wiadomosc);
            }
        }

        /// <summary>A host .config holding the PelroRo settings.</summary>
        private static string Config(Dictionary<string, string> Ustawienia)
        {
            // Zestaw completes the assembly-qualified names of the System configuration types that
            // the section declarations point to.
            const string Sekcja = "Synenia.Driver.YapDataInterface.InterfaceConfig.YapPelroRo", Zestaw = ", System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089";
            // Each entry of Ustawienia becomes one String setting inside the YapPelroRo section,
            // with its value written as is.
            return "<?xml version=\"1.0\"?><configuration><configSections><sectionGroup name=\"applicationSettings\" type=\"System.Configuration.ApplicationSettingsGroup" + Zestaw + "\">"
                + "<section name=\"" + Sekcja + "\" type=\"System.Configuration.ClientSettingsSection" + Zestaw + "\" /></sectionGroup></configSections><applicationSettings><" + Sekcja + ">"
                + string.Concat(Ustawienia.Select(u => "<setting name=\"" + u.Key + "\" serializeAs=\"String\"><value>" + u.Value + "</value></setting>"))
                + "</" + Sekcja + "></applicationSettings></configuration>";
        }

        [Fact]
        public void DeviceOnLineCheck_loguje_ONLINE_a_zla_liczba_ARGS_zatrzymuje_kontroler()
        {
            // A fresh Description tells this run's lines apart from others in the log file named
            // by StubProces.LogDomyslny.
            string Opis = "Waga " + Guid.NewGuid().ToString("N");
            var Kontroler = Import(Urzadzenia(Opis), Flexi());

            Kontroler.DeviceOnLineCheck();

            // Only one line carries Opis, because the second device is marked offline in
            // Urzadzenia. Everything before "Urządzenie ID:" is cut off before comparing.
            Assert.Equal(new[] { "Urządzenie ID: \t127.0.0.1\t" + Opis + "\tSprawdzenie status online: ONLINE" },
                File.ReadAllLines(StubProces.LogDomyslny, Encoding.GetEncoding(1250)).Where(l => l.Contains(Opis)).Select(l => l.Substring(l.IndexOf("Urządzenie ID:"))));
            // With only the device file as argument, building or importing the controller throws a
            // plain Exception.
            Exception Blad = Assert.Throws<Exception>(() => Import(Urzadzenia(Opis)));
            Assert.Equal("Zła ilość parametrów", Blad.Message);
        }
    }
}
