using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Synenia.YapTools.Ini
{
    /// <summary>
    /// Reads a windows-1250 INI file once and answers lookups from memory. Sections and keys match
    /// without regard to case, values are trimmed and lose one pair of enclosing quotes, and a
    /// missing file, section or key gives "".
    /// </summary>
    internal sealed class YapIniController : IYapIniController
    {
        private readonly string _KonfigIniSciezka;
        private readonly Dictionary<string, Dictionary<string, string>> _Sekcje = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        internal YapIniController(string KonfigIniSciezka)
        {
            _KonfigIniSciezka = KonfigIniSciezka;
            if (!File.Exists(KonfigIniSciezka))
                return;

            Dictionary<string, string> Sekcja = null;
            foreach (string Linia in File.ReadAllLines(KonfigIniSciezka, Encoding.GetEncoding(1250)))
            {
                string Tekst = Linia.Trim();
                if (Tekst.StartsWith("[") && Tekst.EndsWith("]"))
                {
                    string Nazwa = Tekst.Substring(1, Tekst.Length - 2).Trim();
                    // A section named twice keeps adding to the first one.
                    if (!_Sekcje.TryGetValue(Nazwa, out Sekcja))
                    {
                        Sekcja = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        _Sekcje.Add(Nazwa, Sekcja);
                    }
                    continue;
                }
                int Rowna = Tekst.IndexOf('=');
                if (Sekcja == null || Tekst.StartsWith(";") || Rowna <= 0)
                    continue;
                string Klucz = Tekst.Substring(0, Rowna).Trim();
                string Wartosc = Tekst.Substring(Rowna + 1).Trim();
                if (Wartosc.Length >= 2 && ((Wartosc[0] == '"' && Wartosc[Wartosc.Length - 1] == '"') || (Wartosc[0] == '\'' && Wartosc[Wartosc.Length - 1] == '\'')))
                    Wartosc = Wartosc.Substring(1, Wartosc.Length - 2);
                // As with the Windows reader, the first of two equal keys wins.
                if (!Sekcja.ContainsKey(Klucz))
                    Sekcja.Add(Klucz, Wartosc);
            }
        }

        public string KonfigIniSciezka
        {
            get
            {
                return _KonfigIniSciezka;
            }
        }

        public string Odczytaj(string Sekcja, string Klucz)
        {
            Dictionary<string, string> Klucze;
            string Wartosc;
            if (_Sekcje.TryGetValue(Sekcja, out Klucze) && Klucze.TryGetValue(Klucz, out Wartosc))
                return Wartosc;
            return "";
        }
    }
}
