/*
 * Tests the YapTools parts that reach outside the process. Email is sent to a local SMTP script
 * and the message file it saves is compared. Event log entries are found by a fresh GUID suffix,
 * and MAC lookups read a table file named by YAP_ARP_TABLE. The external IP is fetched from a
 * local HTTP script and from a closed port, and a child mono process must write its unhandled
 * exception to a dated errlog file. Each test builds its own controller, and the one test that
 * sets an environment variable restores it in finally.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Synenia.YapTools;
using Synenia.YapTools.DziennikZdarzen;
using Xunit;

namespace Synenia.Tests
{
    /// <summary>
    /// 005's jobs that talk to the system, run against the stand-ins tests/run.sh sets up: the SMTP
    /// server (its certificate trusted in XDG_CONFIG_HOME), Mono's local event log with the source
    /// SyneniaTesty registered, arp.exe first on PATH and the SendARP library.
    /// </summary>
    public class YapToolsHostTests
    {
        [Fact]
        public void Email_Send_dostarcza_wiadomosc_do_serwera_SMTP()
        {
            string Poczta = StubProces.NowyKatalog();
            // The script gets the certificate folder, output folder and the same login and
            // password the controller uses below; the message file is read only after the using
            // block has disposed the server.
            using (var Serwer = new StubProces("smtp_starttls.py", "--cert", Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), "--out", Poczta, "--login", "jan", "--password", "tajne"))
            {
                var Email = new YapToolsController().EmailKontroler();
                Email.SMTP_Address = "localhost";
                // Port is a string property, so the server's numeric port is converted with
                // ToString.
                Email.SMTP_Port = Serwer.Port.ToString();
                Email.SMTP_Login = "jan";
                Email.SMTP_Pass = "tajne";
                Email.Sender_EmailAddress = "waga@localhost";
                Email.Send("biuro@localhost", "Raport wagi: zażółć", "Linia 1\nŁąka 2");
            }

            // The first message is expected in 1.txt as sender, recipient, subject, a blank line
            // and the body; trailing newlines are trimmed before comparing, and the Polish letters
            // must come through unchanged.
            Assert.Equal("MAIL FROM: <waga@localhost>\nRCPT TO: <biuro@localhost>\nSubject: Raport wagi: zażółć\n\nLinia 1\nŁąka 2", File.ReadAllText(Path.Combine(Poczta, "1.txt")).TrimEnd('\n'));
        }

        [Fact]
        public void Email_nieliczbowy_port_daje_opakowany_wyjatek()
        {
            var Email = new YapToolsController().EmailKontroler();
            Email.SMTP_Address = "localhost";
            // A non-numeric port must surface as a plain Exception with a Polish prefix on its
            // message and the FormatException kept as InnerException.
            Email.SMTP_Port = "abc";

            Exception Blad = Assert.Throws<Exception>(() => Email.Send("biuro@localhost", "T", "M"));
            Assert.StartsWith("Błąd wysłania wiadomości: ", Blad.Message);
            Assert.IsType<FormatException>(Blad.InnerException);
        }

        [Fact]
        public void Dziennik_zapisuje_blad_i_uwage_z_ich_typami()
        {
            // The GUID suffix picks out only this run's entries, since the SyneniaTesty log can
            // already hold entries from other runs.
            string Id = Guid.NewGuid().ToString("N");
            var Dziennik = new YapDziennikZdarzenKontroler(YapDziennikZdarzenTyp.Serwis, "SyneniaTesty");
            Dziennik.DodajBlad("błąd " + Id);
            Dziennik.DodajUwage("uwaga " + Id);

            // The entries must come back in write order, typed Error then Warning.
            var Wpisy = new EventLog("SyneniaTesty").Entries.Cast<EventLogEntry>().Where(w => w.Message.EndsWith(Id)).ToList();
            Assert.Equal(new[] { "Error: błąd " + Id, "Warning: uwaga " + Id }, Wpisy.Select(w => w.EntryType + ": " + w.Message));
        }

        [Fact]
        public void Dziennik_typu_Brak_nic_nie_zapisuje()
        {
            string Id = Guid.NewGuid().ToString("N");
            // With type Brak, no entry is written for any of the three kinds, and the log name
            // stays empty.
            var Dziennik = new YapDziennikZdarzenKontroler(YapDziennikZdarzenTyp.Brak, "SyneniaTesty");
            Dziennik.DodajBlad("błąd " + Id);
            Dziennik.DodajInformacje("informacja " + Id);
            Dziennik.DodajUwage("uwaga " + Id);

            Assert.Equal("", Dziennik.DziennikZdarzenNazwa);
            Assert.DoesNotContain(new EventLog("SyneniaTesty").Entries.Cast<EventLogEntry>(), w => w.Message.EndsWith(Id));
        }

        [Fact]
        public void Mac_z_tablicy_ARP_przez_arp_exe_i_SendARP()
        {
            string Tablica = Path.Combine(StubProces.NowyKatalog(), "arp.txt");
            File.WriteAllText(Tablica, "127.0.0.1 00-1a-2b-3c-4d-5e\n");
            string Poprzednia = Environment.GetEnvironmentVariable("YAP_ARP_TABLE");
            // The previous value is kept so finally can restore it for later tests.
            Environment.SetEnvironmentVariable("YAP_ARP_TABLE", Tablica);
            try
            {
                var Net = new YapToolsController().NetKontroler();

                // The same table entry comes back uppercase with colons from GetMacAddress and
                // lowercase with colons from GetMACAddressFromARP; a string that is not an address
                // gives null.
                Assert.Equal("00:1A:2B:3C:4D:5E", Net.GetMacAddress("127.0.0.1"));
                Assert.Equal("00:1a:2b:3c:4d:5e", Net.GetMACAddressFromARP("127.0.0.1"));
                Assert.Null(Net.GetMacAddress("to nie adres"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("YAP_ARP_TABLE", Poprzednia);
            }
        }

        [Fact]
        public void GetExternalIP_czyta_adres_ze_strony_a_bez_serwera_daje_pusty_tekst()
        {
            // The script is started with port 0, and the test reads the port it actually uses from
            // Serwer.Port.
            using (var Serwer = new StubProces("smeth_http.py", "--port", "0", "--out", StubProces.NowyKatalog(), "--ip", "203.0.113.7"))
            {
                Assert.Equal("203.0.113.7", new YapToolsController().NetKontroler().GetExternalIP("http://127.0.0.1:" + Serwer.Port + "/"));
            }
            // Binding to port 0 lets the system pick a free port; stopping the listener leaves
            // nothing there, so the request fails and GetExternalIP must return an empty string.
            var Wolny = new TcpListener(IPAddress.Loopback, 0);
            Wolny.Start();
            int Port = ((IPEndPoint)Wolny.LocalEndpoint).Port;
            Wolny.Stop();

            Assert.Equal("", new YapToolsController().NetKontroler().GetExternalIP("http://127.0.0.1:" + Port + "/"));
        }

        [Fact]
        public void LogWyjatek_zapisuje_nieobsluzony_wyjatek_procesu_do_pliku_errlog()
        {
            // The examples program, copied to a new folder, installs LogWyjatek and throws; with no
            // display its message box fails after the file is written.
            string Program = StubProces.KopiaPrzykladow();
            string Katalog = Path.GetDirectoryName(Program);
            string Id = Guid.NewGuid().ToString("N");
            // The program path is quoted so a folder path with spaces stays one argument.
            var Start = new ProcessStartInfo("mono", "\"" + Program + "\" 005 wyjatek " + Id) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            // DISPLAY is removed only from the child's environment.
            Start.EnvironmentVariables.Remove("DISPLAY");
            using (Process Proces = Process.Start(Start))
            {
                // Both streams are read asynchronously so a full pipe cannot block the child;
                // after 60 seconds it is killed.
                Proces.BeginOutputReadLine();
                Proces.BeginErrorReadLine();
                if (!Proces.WaitForExit(60000))
                    Proces.Kill();
            }

            // The log is looked up under ErrorLog beside the copied program, named by today's date
            // as yyyyMMdd.
            string Tekst = File.ReadAllText(Path.Combine(Katalog, "ErrorLog", DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + ".errlog"));
            Assert.StartsWith("UNHANDLED EXCEPTION: ", Tekst);
            Assert.Contains("System.InvalidOperationException: " + Id, Tekst);
        }
    }
}
