/*
 * Writes one tab-separated text line per call to a log file, and remembers the last error entry
 * and the last non-error entry in fields. Constructors fix the log folder and either a fixed file
 * name or a per-day file name, creating a default folder tree when none is given. Each write is
 * serialized by a machine-wide named mutex and then a process-wide static semaphore, and both are
 * released in a finally block. Every failure during a write is swallowed, so callers never see an
 * exception from logging. A small static helper builds the date strings used for per-day file
 * names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Threading;
using Synenia.YapTools;
namespace Synenia.YapLog
{
    /// <summary>
    /// Each instance holds its own folder and file name, but all instances share the static
    /// semaphore and mutex handle, so writes from every instance are serialized.
    /// </summary>
    public class YapLogController
    {
        #region ========== Public =========================================================
        /// <summary>
        /// The folder is joined to file names by plain concatenation, so a caller-supplied folder
        /// needs a trailing separator.
        /// </summary>
        public YapLogController(string LogSciezka, string PlikNazwa)
        {
            InicjujSciezki(LogSciezka, PlikNazwa);
        }
        /// <summary>
        /// Passing an empty file name turns on per-day file naming.
        /// </summary>
        public YapLogController(string LogSciezka)
        {
            InicjujSciezki(LogSciezka, "");
        }

        /// <summary>
        /// Uses the default folder tree and per-day file naming.
        /// </summary>
        public YapLogController()
        {
            InicjujSciezki("", "");
        }
        #endregion
        #region ========== Private =======================================================
        /// <summary>
        /// Starts with one free slot and a maximum of one, so it acts as a lock for threads inside
        /// this process.
        /// </summary>
        private static System.Threading.Semaphore _Zabezpieczenie = new System.Threading.Semaphore(1, 1);
        /// <summary>
        /// Created lazily on the first write, so constructing an instance never touches the named
        /// mutex.
        /// </summary>
        private static Mutex _ZabezpieczenieMutex = null;
        /// <summary>
        /// True only when the constructor got an empty file name; the file name is then rebuilt
        /// from today's date before every write.
        /// </summary>
        private bool _LogPlikNazwaDataStatus;
        private string _LogNazwa = string.Empty;
        private string _LogPlikNazwa = string.Empty;
        private string _LogPlikPelnaNazwa = string.Empty;
        private string _LogSciezka = string.Empty;
        #endregion
        #region ========== Ostatni wpis - normalny ========================================
        /// <summary>
        /// Holds the most recent entry of any type other than Error.
        /// </summary>
        private EventLogEntryType _LastTyp = EventLogEntryType.Error;
        private DateTime _LastDataIGodzina = DateTime.Now;
        private string _LastPlikNazwa = "";
        private string _LastUrzadzenieID = "";
        private string _LastUrzadzenieOpis = "";
        private string _LastInfo = "";
        #endregion
        #region ========== Ostatni wpis - ERROR ==========================================
        /// <summary>
        /// Holds the most recent Error entry, kept apart so that later non-error entries do not
        /// overwrite it.
        /// </summary>
        private EventLogEntryType _LastErrorTyp = EventLogEntryType.Error;
        private DateTime _LastErrorDataIGodzina = DateTime.Now;
        private string _LastErrorPlikNazwa = "";
        private string _LastErrorUrzadzenieID = "";
        private string _LastErrorUrzadzenieOpis = "";
        private string _LastErrorInfo = "";
        #endregion

        public void LogAplikacjaDodaj(EventLogEntryType Typ, DateTime DataIGodzina, string PlikNazwa, string UrzadzenieID, string UrzadzenieOpis, string Info)
        {
            // These fields are updated before any check, so even a call with empty Info is
            // remembered as the last entry.
            if (Typ == EventLogEntryType.Error)
            {
                _LastErrorTyp = Typ;
                _LastErrorDataIGodzina = DataIGodzina;
                _LastErrorPlikNazwa = PlikNazwa;
                _LastErrorUrzadzenieID = UrzadzenieID;
                _LastErrorUrzadzenieOpis = UrzadzenieOpis;
                _LastErrorInfo = Info;
            }
            else
            {
                _LastTyp = Typ;
                _LastDataIGodzina = DataIGodzina;
                _LastPlikNazwa = PlikNazwa;
                _LastUrzadzenieID = UrzadzenieID;
                _LastUrzadzenieOpis = UrzadzenieOpis;
                _LastInfo = Info;
            }

            // The two flags record which locks were actually taken, so the finally block releases
            // only those.
            StreamWriter sw = null;
            bool MutexZajety = false;
            bool SemaforZajety = false;
            try
            {
                // Only the bare file name goes into the log line; for example, a path with a
                // folder keeps just its last segment.
                if ((PlikNazwa.Length > 0) && (Path.GetDirectoryName(PlikNazwa).Length > 0))
                    PlikNazwa = Path.GetFileName(PlikNazwa);

                // One handle of the named mutex serves every call.
                if (_ZabezpieczenieMutex == null)
                    _ZabezpieczenieMutex = new Mutex(false, "Global\\YapNet");
                // An empty or null Info writes nothing.
                if (string.IsNullOrEmpty(Info))
                    return;
                // With per-day naming, calls made on the same day share one file, and the first
                // call of a new day starts a new file.
                if (_LogPlikNazwaDataStatus)
                    _LogPlikNazwa = YapPlikNazwaUnikatowaController.NazwaUnikatowaDzien() + ".log";

                // When no file name is set, _LogNazwa is used in its place.
                if (_LogPlikNazwa.Equals(string.Empty))
                    _LogPlikPelnaNazwa = _LogSciezka + _LogNazwa;
                else
                    _LogPlikPelnaNazwa = _LogSciezka + _LogPlikNazwa;

                // Columns are: type, date, time with milliseconds, file, device ID, device
                // description and Info.
                StringBuilder b = new StringBuilder();
                b.Append(Typ.ToString() + " \t ");
                b.Append(DataIGodzina.ToString("yyyy-MM-dd \t HH:mm:ss:fff") + " \t ");
                // An empty field still emits the same number of tabs as a filled one, so later
                // columns stay aligned.
                if (PlikNazwa != "")
                    b.Append("Plik: \t" + PlikNazwa + "\t");
                else
                    b.Append("\t\t");
                if (UrzadzenieID != "")
                    b.Append("Urządzenie ID: \t" + UrzadzenieID + "\t");
                else
                    b.Append("\t\t");
                if (UrzadzenieOpis != "")
                    b.Append(UrzadzenieOpis + "\t");
                else
                    b.Append("\t");
                b.Append(Info);
                string Linia = b.ToString();
                // When a debugger is attached, the line is also echoed to the console before any
                // lock is taken.
                if (Debugger.IsAttached)
                    Console.Out.WriteLine(Linia);

                // The mutex is taken first and then the semaphore, and nothing else in this class
                // takes them in another order.
                _ZabezpieczenieMutex.WaitOne();
                MutexZajety = true;
                _Zabezpieczenie.WaitOne();
                SemaforZajety = true;
                sw = null;
                // Recreates the folder on each write, so a folder removed after construction is
                // restored.
                Directory.CreateDirectory(Path.GetDirectoryName(_LogPlikPelnaNazwa));
                // Text is written in the windows-1250 code page, whether the file is new or opened
                // for append.
                if (!File.Exists(_LogPlikPelnaNazwa))
                    sw = new StreamWriter(File.Open(_LogPlikPelnaNazwa, FileMode.CreateNew), Encoding.GetEncoding("windows-1250"));
                else
                {
                    // Makes up to four attempts to open the file for append, with a 50 ms pause
                    // after each of the first three failures, before giving up with sw still null.
                    int CountRetry = 0;
                    int CountRetryMax = 3;
                    bool Flaga = false;
                    while (!Flaga)
                    {
                        try
                        {
                            sw = new StreamWriter(File.Open(_LogPlikPelnaNazwa, FileMode.Append), Encoding.GetEncoding("windows-1250"));
                            Flaga = true;
                        }
                        catch (Exception)
                        {
                            if (CountRetry < CountRetryMax)
                            {
                                CountRetry++;
                                Thread.Sleep(50);
                            }
                            else
                                Flaga = true;
                        }
                    }
                }
                // This exception is caught by the catch below, so an unopenable file simply drops
                // the line.
                if (sw == null)
                    throw new Exception("Nie udalo sie uzyskac dostepu do pliku logu " + _LogPlikPelnaNazwa);

                sw.WriteLine(Linia);
            }
            catch (Exception)
            {
            }
            finally
            {
                // The file is closed before the locks are released.
                if (sw != null)
                    sw.Close();
                // Full access is applied to the file after every call, including calls that wrote
                // nothing.
                YapPlikKontroler.PlikUstawDostepFull(_LogPlikPelnaNazwa);
                if (MutexZajety)
                    _ZabezpieczenieMutex.ReleaseMutex();
                if (SemaforZajety)
                    _Zabezpieczenie.Release();
            }
        }
        /// <summary>
        /// Returns the folder plus the file name used by the last write; with per-day naming and no
        /// write yet, this is the folder alone.
        /// </summary>
        public string LogPlikSciezkaOdczytaj
        {
            get
            {
                return _LogSciezka + _LogPlikNazwa;
            }
        }
        #region Metody prywatne ================================
        /// <summary>
        /// Access is changed only on folders this method creates; folders that already exist are
        /// left as they are.
        /// </summary>
        private void KatalogLogUstaw(string LogSciezka)
        {
            if (!Directory.Exists(LogSciezka))
            {
                Directory.CreateDirectory(LogSciezka);
                YapPlikKontroler.KatalogUstawDostepFull(LogSciezka);
            }
        }
        /// <summary>
        /// Any failure while setting up the folder is rethrown with only its message kept, so the
        /// constructor fails.
        /// </summary>
        private void InicjujSciezki(string LogSciezka, string PlikNazwa)
        {
            try
            {
                _LogSciezka = LogSciezka;
                if (_LogSciezka == "")
                {
                    // With no folder given, logs go under the common application data folder in
                    // SyneniaPlus\YapNetDriver\Log\, with each level created and opened up in
                    // turn.
                    _LogSciezka = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\SyneniaPlus\";
                    KatalogLogUstaw(_LogSciezka);
                    _LogSciezka = _LogSciezka + "YapNetDriver\\";
                    KatalogLogUstaw(_LogSciezka);
                    _LogSciezka = _LogSciezka + "Log\\";
                    KatalogLogUstaw(_LogSciezka);
                }
                // An empty file name turns on per-day naming; a non-empty one stays fixed for the
                // life of the instance.
                _LogPlikNazwa = PlikNazwa;
                if (_LogPlikNazwa == "")
                    _LogPlikNazwaDataStatus = true;
            }
            catch (Exception e)
            {
                throw new Exception("Błąd inicjacji scieżki: " + e.Message);
            }
        }
        #endregion

    }
    /// <summary>
    /// Builds zero-padded, underscore-separated date strings from the local clock.
    /// </summary>
    internal static class YapPlikNazwaUnikatowaController
    {
        /// <summary>
        /// Gives year_month_day_hour_minute_second, for example month 3 and hour 9 become 03 and
        /// 09; each part reads DateTime.Now separately, so the parts can come from different
        /// instants.
        /// </summary>
        public static string NazwaUnikatowa()
        {
            string Wynik = "";
            Wynik += DateTime.Now.Year;
            Wynik += "_";
            if (DateTime.Now.Month >= 10)
                Wynik += DateTime.Now.Month;
            else
                Wynik += "0" + DateTime.Now.Month;
            Wynik += "_";
            if (DateTime.Now.Day >= 10)
                Wynik += DateTime.Now.Day;
            else
                Wynik += "0" + DateTime.Now.Day;

            Wynik += "_";
            if (DateTime.Now.Hour >= 10)
                Wynik += DateTime.Now.Hour;
            else
                Wynik += "0" + DateTime.Now.Hour;

            Wynik += "_";
            if (DateTime.Now.Minute >= 10)
                Wynik += DateTime.Now.Minute;
            else
                Wynik += "0" + DateTime.Now.Minute;

            Wynik += "_";
            if (DateTime.Now.Second >= 10)
                Wynik += DateTime.Now.Second;
            else
                Wynik += "0" + DateTime.Now.Second;

            return Wynik;
        }
        /// <summary>
        /// Gives year_month_day only; for example month 3 and day 7 give the suffix _03_07, so
        /// every call within one day yields the same name.
        /// </summary>
        public static string NazwaUnikatowaDzien()
        {
            string Wynik = "";
            Wynik += DateTime.Now.Year;
            Wynik += "_";
            if (DateTime.Now.Month >= 10)
                Wynik += DateTime.Now.Month;
            else
                Wynik += "0" + DateTime.Now.Month;
            Wynik += "_";
            if (DateTime.Now.Day >= 10)
                Wynik += DateTime.Now.Day;
            else
                Wynik += "0" + DateTime.Now.Day;

            return Wynik;
        }
    }
}
