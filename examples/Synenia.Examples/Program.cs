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
            return Wybierz(_Przyklady, args, "Synenia.Examples.exe") ? 0 : 2;
        }

        /// <summary>
        /// Runs the entry that the first argument names with the remaining arguments; with no such
        /// entry prints the usage under Nazwa and returns false.
        /// </summary>
        internal static bool Wybierz(Dictionary<string, Action<string[]>> Wpisy, string[] args, string Nazwa)
        {
            Action<string[]> Wpis;
            if (args.Length == 0 || !Wpisy.TryGetValue(args[0], out Wpis))
            {
                Console.WriteLine("Użycie: " + Nazwa + " " + string.Join("|", Wpisy.Keys) + " [argumenty]");
                return false;
            }
            string[] Reszta = new string[args.Length - 1];
            Array.Copy(args, 1, Reszta, 0, Reszta.Length);
            Wpis(Reszta);
            return true;
        }
    }
}
