using System;
using System.Collections.Generic;
using System.Diagnostics;
using Synenia.YapTools;
using Synenia.YapTools.DziennikZdarzen;
using Synenia.YapTools.LogWyjatek;

namespace Synenia.Examples
{
    /// <summary>
    /// 005 ini FILE SECTION KEY: prints a value of an INI file.
    /// 005 ping IP: pings IP (127.0.0.1 by default).
    /// 005 email HOST PORT FROM TO [LOGIN PASSWORD]: sends an e-mail (STARTTLS, AUTH LOGIN).
    /// 005 dziennik [NAME]: writes an error and a warning to the event log NAME and reads them back.
    /// 005 mac IP: looks up the MAC address of IP with arp.exe and with SendARP.
    /// 005 ip URL: prints the external IP address the page at URL reports.
    /// 005 wyjatek [TEXT]: installs LogWyjatek and throws; the crash goes to ErrorLog/yyyyMMdd.errlog.
    /// </summary>
    internal static class Przyklad005
    {
        private static readonly Dictionary<string, Action<string[]>> _Zadania = new Dictionary<string, Action<string[]>>
        {
            { "ini", a => Console.WriteLine("[" + a[1] + "] " + a[2] + " = \"" + new YapToolsController().IniKontroler(a[0]).Odczytaj(a[1], a[2]) + "\"") },
            { "ping", a => Console.WriteLine("Ping " + (a.Length > 0 ? a[0] : "127.0.0.1") + ": " + new YapToolsController().NetKontroler().Ping(a.Length > 0 ? a[0] : "127.0.0.1")) },
            { "email", Email },
            { "dziennik", a => Dziennik(a.Length > 0 ? a[0] : "SyneniaPrzyklad") },
            { "mac", a => Console.WriteLine("arp.exe: \"" + new YapToolsController().NetKontroler().GetMacAddress(a[0]) + "\", SendARP: \"" + new YapToolsController().NetKontroler().GetMACAddressFromARP(a[0]) + "\"") },
            { "ip", a => Console.WriteLine("Zewnętrzny IP: \"" + new YapToolsController().NetKontroler().GetExternalIP(a[0]) + "\"") },
            { "wyjatek", a => { YapLogWyjatekKontroler.LogWyjatek(); throw new InvalidOperationException(a.Length > 0 ? a[0] : "Przykładowy nieobsłużony wyjątek"); } },
        };

        private static void Email(string[] a)
        {
            var Email = new YapToolsController().EmailKontroler();
            Email.SMTP_Address = a[0];
            Email.SMTP_Port = a[1];
            Email.Sender_EmailAddress = a[2];
            Email.SMTP_Login = a.Length > 4 ? a[4] : a[2];
            Email.SMTP_Pass = a.Length > 5 ? a[5] : "";
            Email.Send(a[3], "Przykład 005: zażółć gęślą jaźń", "Wiadomość z przykładu 005.\nDruga linia.");
            Console.WriteLine("Wysłano do " + a[3] + " przez " + a[0] + ":" + a[1]);
        }

        private static void Dziennik(string Nazwa)
        {
            var Dziennik = new YapDziennikZdarzenKontroler(YapDziennikZdarzenTyp.Windows, Nazwa);
            Dziennik.DodajBlad("Przykład 005: błąd");
            Dziennik.DodajUwage("Przykład 005: uwaga");
            EventLogEntryCollection Wpisy = new EventLog(Nazwa).Entries;
            for (int i = Math.Max(0, Wpisy.Count - 2); i < Wpisy.Count; i++)
                Console.WriteLine(Wpisy[i].EntryType + ": " + Wpisy[i].Message);
        }

        public static void Uruchom(string[] args)
        {
            Program.Wybierz(_Zadania, args, "005");
        }
    }
}
