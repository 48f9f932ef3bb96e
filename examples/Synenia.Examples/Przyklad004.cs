using System;
using System.Diagnostics;
using Synenia.YapLog;

namespace Synenia.Examples
{
    /// <summary>
    /// 004 [FOLDER/]: writes two log lines to the daily file in FOLDER (by default the program's own
    /// log folder under CommonApplicationData), then prints the file's path.
    /// </summary>
    internal static class Przyklad004
    {
        public static void Uruchom(string[] args)
        {
            YapLogController Log = args.Length > 0 ? new YapLogController(args[0]) : new YapLogController();
            Log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "Przyklad004.cs", "1", "Waga 1", "Start przykładu");
            Log.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "Przyklad004.cs", "1", "Waga 1", "Przykładowy błąd");
            Console.WriteLine("Log: " + Log.LogPlikSciezkaOdczytaj);
        }
    }
}
