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
