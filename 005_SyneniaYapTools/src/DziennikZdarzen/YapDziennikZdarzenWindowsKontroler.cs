/*
 * Writes error, information and warning entries to the Windows event log through the inherited
 * EventLog. Before every write, Inicjuj checks whether a source with the controller's name exists
 * on the local machine. If it does not, Utworz creates it. Inicjuj then sets Source so that
 * WriteEntry has a target.
 */
using System.Diagnostics;
using Synenia.YapTools.SystemWindows;

namespace Synenia.YapTools.DziennikZdarzen
{
    internal class YapDziennikZdarzenWindowsKontroler : YapABSDziennikZdarzenKontroler
    {
        internal YapDziennikZdarzenWindowsKontroler(string Nazwa) : base(Nazwa)
        {
        }

        private void Inicjuj()
        {
            if (!EventLog.SourceExists(DziennikZdarzenNazwa, "."))
            {
                Utworz();
            }
            this.Source = DziennikZdarzenNazwa;
        }

        private void Utworz()
        {
            // The source and the log get the same name, so the entries land in a log of their own.
            EventLog.CreateEventSource(new EventSourceCreationData(DziennikZdarzenNazwa, DziennikZdarzenNazwa) { MachineName = "." });

            EventLog NewLog = new EventLog
            {
                Source = DziennikZdarzenNazwa,
                MaximumKilobytes = 10240
            };
            // OverwriteAsNeeded ignores the retention-days argument, so the 0 has no effect.
            // Together with the 10240 KB cap above, the oldest entries are dropped once the log
            // reaches 10 MB.
            NewLog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 0);
            NewLog.Clear();
            NewLog.Dispose();

            // Creating a source is followed by a call that asks for a restart with the value 30
            // and a message saying the computer must be rebooted.
            YapSystemWindowsRestartKontroler.UruchomPonownie(30, "Utworzono nowy dziennik zdarzeń. Konieczne jest uruchomienie ponownie komputera.");
        }
        private void Usun()
        {
            EventLog.Delete(DziennikZdarzenNazwa);
        }
        public override void DodajBlad(string Tekst)
        {
            this.Inicjuj();
            this.WriteEntry(Tekst, EventLogEntryType.Error);
        }
        public override void DodajInformacje(string Tekst)
        {
            this.Inicjuj();
            this.WriteEntry(Tekst, EventLogEntryType.Information);
        }
        public override void DodajUwage(string Tekst)
        {
            this.Inicjuj();
            this.WriteEntry(Tekst, EventLogEntryType.Warning);
        }
    }
}
