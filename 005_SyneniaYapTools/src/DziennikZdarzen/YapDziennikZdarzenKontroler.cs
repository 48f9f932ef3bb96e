using System;
using Synenia.YapTools.SystemWindows;

namespace Synenia.YapTools.DziennikZdarzen
{
    public enum YapDziennikZdarzenTyp { Brak, Windows, Serwis };

    /// <summary>
    /// Chooses a log backend from YapDziennikZdarzenTyp and forwards every call to it.
    /// </summary>
    public class YapDziennikZdarzenKontroler : IYapDziennikZdarzenKontroler
    {
        private IYapDziennikZdarzenKontroler _DziennikZdarzenKontroler;

        public YapDziennikZdarzenKontroler(YapDziennikZdarzenTyp DziennikZdarzen, string Nazwa)
        {
            switch (DziennikZdarzen)
            {
                case YapDziennikZdarzenTyp.Windows:
                // A service writes to the Windows event log too, under the name it is given.
                case YapDziennikZdarzenTyp.Serwis:
                    _DziennikZdarzenKontroler = new YapDziennikZdarzenWindowsKontroler(Nazwa);
                    break;
                // With Brak no backend is created; the calls below then do nothing.
                case YapDziennikZdarzenTyp.Brak:
                    break;
                default:
                    throw new Exception("Nie obsługiwany typ dziennik zdarzeń.");
            }
        }
        /// <summary>
        /// Forwards to the backend; with Brak nothing is written and the name is empty.
        /// </summary>
        public void DodajBlad(string Tekst)
        {
            if (this._DziennikZdarzenKontroler != null)
                this._DziennikZdarzenKontroler.DodajBlad(Tekst);
        }
        public void DodajInformacje(string Tekst)
        {
            if (this._DziennikZdarzenKontroler != null)
                this._DziennikZdarzenKontroler.DodajInformacje(Tekst);
        }
        public void DodajUwage(string Tekst)
        {
            if (this._DziennikZdarzenKontroler != null)
                this._DziennikZdarzenKontroler.DodajUwage(Tekst);
        }
        public string DziennikZdarzenNazwa
        {
            get
            {
                return this._DziennikZdarzenKontroler != null ? this._DziennikZdarzenKontroler.DziennikZdarzenNazwa : "";
            }
        }

    }
}
