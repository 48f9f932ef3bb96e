/*
 * Writes any unhandled exception of the application to a daily file in an ErrorLog folder beside
 * the executing assembly, then tells the user the program will close. LogWyjatek must be called
 * once at startup to hook the handler. The handler builds the file name from the current date,
 * appends the exception text and shows a message box pointing at the file.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Synenia.YapTools.LogWyjatek
{
    public class YapLogWyjatekKontroler
    {
        public static void LogWyjatek()
        {
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(NieRozpoznanyWyjatekAplikacji);
            // ThrowException stops Windows Forms from routing UI-thread exceptions to
            // Application.ThreadException, so those exceptions reach the AppDomain handler. This
            // call throws InvalidOperationException if a window has already been created, so it
            // must run before the first form.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
        }

        private static void NieRozpoznanyWyjatekAplikacji(object sender, UnhandledExceptionEventArgs e)
        {
            // The folder sits beside the executing assembly's file, not in the working directory.
            // The trailing backslash lets the file name be appended directly.
            string wykonywalnyCatalog = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\ErrorLog\\";

            string plik;
            int rok = System.DateTime.Now.Year;
            int miesiac = System.DateTime.Now.Month;
            int dzien = System.DateTime.Now.Day;
            string nazwaPliku = "";
            nazwaPliku += rok.ToString();
            // Month and day are padded to two digits, so names sort by date. For example, month 3
            // and day 7 give the year followed by 0307.errlog.
            if (miesiac < 10)
            {
                nazwaPliku = nazwaPliku + "0" + miesiac.ToString();
            }
            else
            {
                nazwaPliku += miesiac.ToString();
            }

            if (dzien < 10)
            {
                nazwaPliku = nazwaPliku + "0" + dzien.ToString();
            }
            else
            {
                nazwaPliku += dzien.ToString();
            }
            nazwaPliku = nazwaPliku + ".errlog";

            try
            {
                if (!Directory.Exists(wykonywalnyCatalog))
                {
                    Directory.CreateDirectory(wykonywalnyCatalog);
                }

                plik = wykonywalnyCatalog + nazwaPliku;
                // AppendText creates the file when it is missing, so every exception on the same
                // day collects in one file. Each entry ends with an empty line.
                StreamWriter writer = File.AppendText(plik);
                writer.WriteLine("UNHANDLED EXCEPTION: " + System.DateTime.Now + ". Stack trace:");
                writer.WriteLine(e.ExceptionObject.ToString());
                writer.WriteLine("");
                writer.Close();

                MessageBox.Show(
                    "Wykryto niezidentyfikowany błąd programu. " +
                    "Program zostanie zamknięty." + "\nPlik " +
                    plik +
                    " zawiera informacje pomocne przy zlokalizowaniu źródła błędu.\n" +
                    "Proszę skontaktować się z Administratorem systemu.",
                    "Nieznany błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // A folder the user may not write to gives UnauthorizedAccessException, not IOException.
            catch (Exception ee) when (ee is IOException || ee is UnauthorizedAccessException)
            {
                MessageBox.Show(
                    "Bład podczas zapisu dziennika błędów: " +
                    ee.Message);
            }
        }
    }
}
