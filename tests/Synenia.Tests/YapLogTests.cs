/*
 * Checks that YapLogController, given a folder, writes tab-separated lines into a per-day file
 * named yyyy_MM_dd.log in that folder. It also checks that an Information entry with empty text
 * writes nothing. Each test gets its own empty temporary folder from StubProces.NowyKatalog, so no
 * file is shared between tests or runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using Synenia.YapLog;
using Xunit;

namespace Synenia.Tests
{
    public class YapLogTests
    {
        [Fact]
        public void LogAplikacjaDodaj_dopisuje_linie_do_pliku_dnia()
        {
            // The folder is passed with a trailing separator. The log file is still found below
            // with Path.Combine in that same folder.
            string Katalog = StubProces.NowyKatalog() + "/";
            var Log = new YapLogController(Katalog);

            Log.LogAplikacjaDodaj(EventLogEntryType.Warning, new DateTime(2026, 3, 4, 5, 6, 7), @"C:\src\Plik.cs", "7", "Waga 7", "Pierwsza");
            Log.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", "Druga");

            // The file name comes from today's date, not from the entry's date. The entry dated
            // 2026-03-04 and the one dated now therefore land in one file, which is why exactly
            // two lines are expected.
            string[] Linie = File.ReadAllLines(Path.Combine(Katalog, DateTime.Now.ToString("yyyy_MM_dd") + ".log"));
            Assert.Equal(2, Linie.Length);
            // Fields are split on tabs. The type field keeps its trailing space and the date field
            // is matched with spaces on both sides, so the comparisons are exact.
            string[] Pola = Linie[0].Split('\t');
            Assert.Equal("Warning ", Pola[0]);
            Assert.Contains(" 2026-03-04 ", Pola);
            Assert.Contains("Plik.cs", Pola);
            Assert.Contains("Pierwsza", Linie[0]);
            Assert.StartsWith("Error", Linie[1]);
        }

        [Fact]
        public void LogAplikacjaDodaj_pusty_Info_nie_pisze_linii()
        {
            string Katalog = StubProces.NowyKatalog() + "/";
            var Log = new YapLogController(Katalog);

            Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "a.cs", "1", "Waga", "");

            // Not even an empty file may be created, so the folder must hold no files at all.
            Assert.Empty(Directory.GetFiles(Katalog));
        }
    }
}
