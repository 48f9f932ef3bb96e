using System;
using System.Collections.Generic;

namespace Synenia.Examples
{
    /// <summary>
    /// One short example per library; the first argument picks which, the rest go to the example.
    /// </summary>
    internal static class Program
    {
        private static readonly Dictionary<string, Action<string[]>> _Przyklady = new Dictionary<string, Action<string[]>>
        {
            { "001", Przyklad001.Uruchom },
            { "002", Przyklad002.Uruchom },
            { "003", Przyklad003.Uruchom },
            { "004", Przyklad004.Uruchom },
            { "005", Przyklad005.Uruchom },
        };

        private static int Main(string[] args)
        {
            Action<string[]> Przyklad;
            if (args.Length == 0 || !_Przyklady.TryGetValue(args[0], out Przyklad))
            {
                Console.WriteLine("Użycie: Synenia.Examples.exe " + string.Join("|", _Przyklady.Keys) + " [argumenty]");
                return 2;
            }
            string[] Reszta = new string[args.Length - 1];
            Array.Copy(args, 1, Reszta, 0, Reszta.Length);
            Przyklad(Reszta);
            return 0;
        }
    }
}
