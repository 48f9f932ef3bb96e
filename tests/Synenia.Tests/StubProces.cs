using System;
using System.Diagnostics;
using System.IO;

namespace Synenia.Tests
{
    /// <summary>
    /// Starts a stand-in from stubs/ (python3 SCRIPT ARGS...), waits for its first line "PORT n" and
    /// kills it on Dispose, so no test leaves a process behind.
    /// </summary>
    public sealed class StubProces : IDisposable
    {
        private readonly Process _Proces;

        public int Port { get; }

        public StubProces(string Skrypt, params string[] Argumenty)
        {
            ProcessStartInfo start = new ProcessStartInfo("python3", "\"" + Path.Combine(KatalogStubs, Skrypt) + "\" " + string.Join(" ", Array.ConvertAll(Argumenty, a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            _Proces = Process.Start(start);
            string Linia = _Proces.StandardOutput.ReadLine();
            if (Linia == null || !Linia.StartsWith("PORT "))
                throw new Exception("Stand-in " + Skrypt + " did not start: " + Linia);
            Port = int.Parse(Linia.Substring(5));
        }

        /// <summary>The repository's stubs/ folder, found above the test assembly.</summary>
        public static string KatalogStubs
        {
            get
            {
                string Katalog = Path.GetDirectoryName(typeof(StubProces).Assembly.Location);
                while (!Directory.Exists(Path.Combine(Katalog, "stubs")))
                    Katalog = Path.GetDirectoryName(Katalog.TrimEnd('/'));
                return Path.Combine(Katalog, "stubs");
            }
        }

        /// <summary>
        /// A copy of the built examples program in a new folder, so that a test can give it a .config
        /// of its own or let it write beside itself; returns the path of Synenia.Examples.exe.
        /// </summary>
        public static string KopiaPrzykladow()
        {
            string Przyklady = Path.Combine(Path.GetDirectoryName(KatalogStubs), "examples", "Synenia.Examples", "bin",
                Path.GetFileName(Path.GetDirectoryName(Path.GetDirectoryName(typeof(StubProces).Assembly.Location))), "net48");
            string Katalog = NowyKatalog();
            foreach (string Plik in Directory.GetFiles(Przyklady))
                File.Copy(Plik, Path.Combine(Katalog, Path.GetFileName(Plik)));
            return Path.Combine(Katalog, "Synenia.Examples.exe");
        }

        /// <summary>Today's file of the default log (YapLogController()).</summary>
        public static string LogDomyslny
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "SyneniaPlus", "YapNetDriver", "Log", DateTime.Now.ToString("yyyy_MM_dd") + ".log");
            }
        }

        /// <summary>A new empty folder under the system's temporary folder.</summary>
        public static string NowyKatalog()
        {
            string Katalog = Path.Combine(Path.GetTempPath(), "synenia-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Katalog);
            return Katalog;
        }

        public void Dispose()
        {
            try
            {
                if (!_Proces.HasExited)
                    _Proces.Kill();
                _Proces.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
            _Proces.Dispose();
        }
    }
}
