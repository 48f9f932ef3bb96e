/*
 * Internal contract for generating keys, signing a string and checking data against a key.
 */
using System.Security.Cryptography;

namespace Synenia.YapTools.Szyfrowanie
{
    internal interface IYapSzyfrowanieMetoda
    {
        void GenerujKlucze();
        string Podpisz(string Wartosc);
        bool Weryfikuj(string Dane, string Klucz);
    }
}
