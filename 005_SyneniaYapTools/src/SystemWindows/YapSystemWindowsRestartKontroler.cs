using System.Diagnostics;

namespace Synenia.YapTools.SystemWindows
{
    /// <summary>
    /// Asks Windows, through shutdown.exe, to restart the computer.
    /// </summary>
    public static class YapSystemWindowsRestartKontroler
    {
        /// <summary>
        /// Restarts after Opoznienie seconds, showing Komunikat to the users until then.
        /// </summary>
        public static void UruchomPonownie(int Opoznienie, string Komunikat)
        {
            ProcessStartInfo start = new ProcessStartInfo("shutdown.exe", "/r /t " + Opoznienie + " /c \"" + Komunikat.Replace("\"", "'") + "\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true
            };
            Process.Start(start);
        }
    }
}
