/*
 * Tests INI reading and ping through YapToolsController, using an INI file written into a fresh
 * folder for each test.
 */
using System.IO;
using System.Text;
using Synenia.YapTools;
using Xunit;

namespace Synenia.Tests
{
    public class YapToolsTests
    {
        [Fact]
        public void IniKontroler_czyta_wartosci_po_sekcji_i_kluczu()
        {
            string Plik = Path.Combine(StubProces.NowyKatalog(), "Wagi.ini");
            // The file is written in code page 1250 with a comment line, a padded value, a quoted
            // value and a path value.
            File.WriteAllText(Plik, "; komentarz\r\n[1]\r\nAdres = 127.0.0.1 \r\nNazwa=\"Waga łąka\"\r\n[Zbiory]\r\nDaneWej=C:\\dane\\plu.txt\r\n", Encoding.GetEncoding(1250));

            var Ini = new YapToolsController().IniKontroler(Plik);

            // Values are expected trimmed and unquoted, section and key are matched without regard
            // to case, and a missing key or section gives an empty string.
            Assert.Equal("127.0.0.1", Ini.Odczytaj("1", "Adres"));
            Assert.Equal("Waga łąka", Ini.Odczytaj("1", "nazwa"));
            Assert.Equal(@"C:\dane\plu.txt", Ini.Odczytaj("ZBIORY", "DaneWej"));
            Assert.Equal("", Ini.Odczytaj("1", "Brak"));
            Assert.Equal("", Ini.Odczytaj("2", "Adres"));
            Assert.Equal(Plik, Ini.KonfigIniSciezka);
        }

        [Fact]
        public void IniKontroler_brak_pliku_daje_pusty_tekst()
        {
            var Ini = new YapToolsController().IniKontroler(Path.Combine(StubProces.NowyKatalog(), "brak.ini"));

            // A missing file gives an empty string rather than an exception.
            Assert.Equal("", Ini.Odczytaj("1", "Adres"));
        }

        [Fact]
        public void Ping_127_0_0_1_odpowiada()
        {
            // Loopback is expected to answer a ping.
            Assert.True(new YapToolsController().NetKontroler().Ping("127.0.0.1"));
        }
    }
}
