/*
 * Base class for event log backends. It inherits EventLog, so subclasses can set Source and call
 * WriteEntry directly. It keeps the name passed to the constructor, which can be read but never
 * changed afterwards, and leaves the three write methods to subclasses.
 */
using System.Diagnostics;
using Synenia.YapTools.SystemWindows;

namespace Synenia.YapTools.DziennikZdarzen
{
    internal abstract class YapABSDziennikZdarzenKontroler : EventLog, IYapDziennikZdarzenKontroler
    {
        private string _DziennikZdarzenNazwa = "";

        internal YapABSDziennikZdarzenKontroler(string Nazwa)
        {
            this._DziennikZdarzenNazwa = Nazwa;
        }
        public abstract void DodajBlad(string Tekst);
        public abstract void DodajInformacje(string Tekst);
        public abstract void DodajUwage(string Tekst);
        public string DziennikZdarzenNazwa
        {
            get
            {
                return this._DziennikZdarzenNazwa;
            }
        }
    }
}
