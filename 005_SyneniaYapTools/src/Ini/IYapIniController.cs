namespace Synenia.YapTools.Ini
{
    /// <summary>
    /// Reads a value by section and key from the file at KonfigIniSciezka.
    /// </summary>
    public interface IYapIniController
    {
        string KonfigIniSciezka { get; }
        string Odczytaj(string Sekcja, string Klucz);
    }
}
