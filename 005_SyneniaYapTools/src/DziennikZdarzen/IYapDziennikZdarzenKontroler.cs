/*
 * Contract for writing error, information and warning text to a named log, and for reading that
 * name back.
 */
namespace Synenia.YapTools.DziennikZdarzen
{
    public interface IYapDziennikZdarzenKontroler
    {
        void DodajBlad(string Tekst);
        void DodajInformacje(string Tekst);
        void DodajUwage(string Tekst);
        string DziennikZdarzenNazwa { get; }
    }
}
