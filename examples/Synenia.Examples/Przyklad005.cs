using System;
using System.Collections.Generic;
using Synenia.YapTools;

namespace Synenia.Examples
{
    /// <summary>
    /// 005 ini FILE SECTION KEY: prints a value of an INI file.
    /// 005 ping IP: pings IP (127.0.0.1 by default).
    /// </summary>
    internal static class Przyklad005
    {
        private static readonly Dictionary<string, Action<string[]>> _Zadania = new Dictionary<string, Action<string[]>>
        {
            { "ini", a => Console.WriteLine("[" + a[1] + "] " + a[2] + " = \"" + new YapToolsController().IniKontroler(a[0]).Odczytaj(a[1], a[2]) + "\"") },
            { "ping", a => Console.WriteLine("Ping " + (a.Length > 0 ? a[0] : "127.0.0.1") + ": " + new YapToolsController().NetKontroler().Ping(a.Length > 0 ? a[0] : "127.0.0.1")) },
        };

        public static void Uruchom(string[] args)
        {
            Action<string[]> Zadanie;
            if (args.Length == 0 || !_Zadania.TryGetValue(args[0], out Zadanie))
            {
                Console.WriteLine("Użycie: 005 " + string.Join("|", _Zadania.Keys) + " [argumenty]");
                return;
            }
            string[] Reszta = new string[args.Length - 1];
            Array.Copy(args, 1, Reszta, 0, Reszta.Length);
            Zadanie(Reszta);
        }
    }
}
