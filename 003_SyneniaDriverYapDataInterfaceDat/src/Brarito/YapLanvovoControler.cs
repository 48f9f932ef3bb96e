/*
 * Reads device data and configuration files into one shared YapLanvovo_File object, then reports
 * the outcome and moves or deletes the processed input. The constructor fixes the configuration
 * folder and the data format. Importuj first loads device and group settings, writing sample XML
 * files when none exist, then chooses an importer from the upper-cased input file name and the
 * format. PLU importers cut fixed-width text lines by a running offset, set origin flags and
 * attach ingredient lines, after which saved per-device PLU playlists are read back; label, key,
 * parameter and clear files are parsed by YapNET.YapNETController. RaportGeneruj runs last: it
 * writes a user log and moves the input with an _ok or _err suffix according to the failure list
 * it receives.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Diagnostics;
using Synenia.YapTools.DziennikZdarzen;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.YapLog;
using System.Collections;
using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;
using Synenia.Driver.YapDataInterface.InterfaceConfig;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    // klasa obsługi pliku Brarito
    internal class YapLanvovoControler : IYapDataObjectKontroler
    {
        /// <summary>
        /// klasa przchowuje listę plu i składników dla innych formatów niż Digiscalesa
        /// </summary>
        internal struct PluSkladniki
        {
            /// <summary>
            /// Twelve-character EAN taken from an INSKLAD line with its thirteenth character
            /// dropped; ImportujInScaleInSkladZPlikuV1 compares it with the EanCode it rebuilds for
            /// each INSCALES item to attach ingredient lines.
            /// </summary>
            public string EAN;
            /// <summary>
            /// Four-character article code cut from that EAN; consecutive INSKLAD lines with the
            /// same value are gathered into one packet, so this is the grouping key while a packet
            /// is open.
            /// </summary>
            public string Art;
            /// <summary>
            /// Two characters taken from the line that opened the packet; later lines of the same
            /// packet do not overwrite it.
            /// </summary>
            public string Dzial;
            /// <summary>
            /// Ingredient texts of the packet in file order. The list is a reference inside a
            /// struct, so the copy stored in lista_pluskladniki and the working copy share the same
            /// list object.
            /// </summary>
            public List<string> Skladniki;
        }

        #region "Zmienne prywate"
        /// <summary>
        /// Start-up arguments; the configuration folder, data format name, temporary folder, user
        /// log path and debug flag used throughout this class are all read from here.
        /// </summary>
        private Synenia.YapTools.YapArgs _YapArgs;

        /// <summary>
        /// The one data object that every importer fills and every report and move step reads. It
        /// is created in the constructor for the three supported formats and otherwise replaced
        /// only through the DaneObiekt setter.
        /// </summary>
        private YapLanvovo_File _Dane_Obiekt;
        /// <summary>
        /// Path of the input file. Import, playlist backup, report and move steps all derive names
        /// from its folder and name, so it has to be set before Importuj or RaportGeneruj run.
        /// </summary>
        private string _DanePlik = string.Empty;
        /// <summary>
        /// Parsed once in the constructor from the argument string; it selects the PLU importer and
        /// makes DaneObiekt and DanePrzenies reject any other format.
        /// </summary>
        private YapDataFileTypes _DaneInterfaceTyp;
        // konfiguracja plików urządzeń wag cyfrowych
        private const string _GrupyKonfiguracjaPlik = "Grupy.xml";
        /// <summary>
        /// Full path of Grupy.xml, used for the existence check in KonfiguracjaGrupyOdczytaj and as
        /// the target of KonfiguracjaGrupyZapisz.
        /// </summary>
        private string _GrupyKonfiguracjaSciezka = string.Empty;
        /// <summary>
        /// Base configuration folder; both constructor branches leave it ending in a path
        /// separator, which the string joins elsewhere in this class assume.
        /// </summary>
        private string _KonfiguracjaSciezka = string.Empty;
        private const string _UrzadzeniaKonfiguracjaPlik = "Urzadzenia.xml";
        /// <summary>
        /// Full path of Urzadzenia.xml used when writing; the reader builds the same name itself by
        /// appending the file name to _KonfiguracjaSciezka.
        /// </summary>
        private string _UrzadzeniaKonfiguracjaSciazka = string.Empty;
        /// <summary>
        /// Shared by every XML read and write in this class. Each method assigns a fresh
        /// XmlDocument before use, so no document content carries over from one call to the next.
        /// </summary>
        private XmlDocument _XMLKontroler;
        // obsługa kontrolek pod kątem funckji: aktywnych i pasywnych
        private Synenia.YapTools.YapToolsController _YapToolsKontroler;
        // dziennik zdarzeń
        private YapDziennikZdarzenKontroler _YapLogEventKontroler;
        // dziennik wykonania
        private YapLogController _YapLogController;

        /// <summary>
        /// Kind of input chosen from the file name in Importuj. DanePrzenies reads it later to
        /// decide what happens to the input, and it stays Unknown for names that match no rule, in
        /// which case the input is left where it is.
        /// </summary>
        private YapDataTypes _DaneTyp;
        /// <summary>
        /// Time the controller was created; RaportUserGeneruj prints it as the program start.
        /// </summary>
        private DateTime _Start;
        /// <summary>
        /// Set at the start of RaportGeneruj and printed as the program end in the user report.
        /// </summary>
        private DateTime _Stop;

        // lista plu z informacjeami o pochodzeniu towaru dla Digiscales i inscales
        private IList<string> _PochodzeniePLUList = new List<string>();

        #endregion

        #region "Konstruktor"
        public YapLanvovoControler(Synenia.YapTools.YapArgs Parametry)
        {
            // Start time is taken before any other work so the user report covers configuration
            // loading and folder creation as well.
            _Start = DateTime.Now;

            _YapArgs = Parametry;

            // Both log controllers are created before the configuration folder is chosen because
            // the choice of folder is itself written to the application log.
            _YapLogEventKontroler = new YapDziennikZdarzenKontroler(YapDziennikZdarzenTyp.Serwis, _YapArgs.DziennikZdarzenWindows);

            _YapLogController = new YapLogController();

            // ustawienie sciezki dostępu dla plików konfiguracyjnych
            _KonfiguracjaSciezka = "";
            // A non-empty KatalogKonfig is used as given with a separator appended; otherwise a
            // fixed subfolder of the machine-wide common application data folder is used. Either
            // way the result ends in a separator.
            if (_YapArgs.KatalogKonfig != "")
            {
                _KonfiguracjaSciezka = _KonfiguracjaSciezka + _YapArgs.KatalogKonfig + "\\";
                _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Użyto konfigurację podstawową: " + _KonfiguracjaSciezka + ".");
            }
            else
            {
                _KonfiguracjaSciezka += Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                _KonfiguracjaSciezka += "\\SyneniaPlus\\YapNetDriver\\";
                _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Użyto konfigurację orginalną: " + _KonfiguracjaSciezka + ".");
            }

            // sprawdzenie czy folder dostepu do plików konfiguracyjnych istnieje
            if (!Directory.Exists(_KonfiguracjaSciezka))
            {
                // A folder created here also gets full access rights through
                // YapPlikKontroler.KatalogUstawDostepFull before any configuration file is written
                // into it.
                Directory.CreateDirectory(_KonfiguracjaSciezka);
                YapTools.YapPlikKontroler.KatalogUstawDostepFull(_KonfiguracjaSciezka);
            }

            _UrzadzeniaKonfiguracjaSciazka = "";
            _UrzadzeniaKonfiguracjaSciazka = _UrzadzeniaKonfiguracjaSciazka + _KonfiguracjaSciezka;
            // Separator plus file name is appended to a path that already ends in a separator;
            // Windows path handling tolerates the doubled separator, so this names the same file
            // the reader opens.
            _UrzadzeniaKonfiguracjaSciazka += "\\" + _UrzadzeniaKonfiguracjaPlik;

            _GrupyKonfiguracjaSciezka = "";
            _GrupyKonfiguracjaSciezka = _GrupyKonfiguracjaSciezka + _KonfiguracjaSciezka;
            // Built the same way as the device path, giving the full path of Grupy.xml in the
            // configuration folder.
            _GrupyKonfiguracjaSciezka += "\\" + _GrupyKonfiguracjaPlik;


            // Enum.Parse throws ArgumentException for a name that is not a YapDataFileTypes
            // member; a valid member other than the three handled below reaches the format error
            // instead, so construction fails in both cases.
            _DaneInterfaceTyp = (YapDataFileTypes)Enum.Parse(typeof(YapDataFileTypes), _YapArgs.DaneTyp);
            switch (_DaneInterfaceTyp)
            {
                case YapDataFileTypes.Brarito_DigiScales_V1:
                case YapDataFileTypes.Brarito_DigiScales_V2:
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                    // All three formats share one data class; the format only decides which PLU
                    // importer runs and how PLU file names are recognised in Importuj.
                    _Dane_Obiekt = new YapLanvovo_File();
                    break;
                default:
                    throw new Exception("Zły format danych.");
            }

            

            // Used later to open Machines.ini and Config.ini through its INI controller when the
            // XML configuration files are missing.
            _YapToolsKontroler = new YapTools.YapToolsController();
        }
        #endregion

        #region "Procedury prywatne"
        // odczyt i załadowanie konfiuguracji
        private void KonfiguracjaOdczytaj()
        {
            // Devices are read before groups. Each reader empties its list on _Dane_Obiekt, may
            // write a sample XML file first, and then fills the list from disk; any failure is
            // rethrown wrapped with a message.
            KonfiguracjaUrzadzeniaOdczytaj();
            KonfiguracjaGrupyOdczytaj();
        }

        #region "Procedury prywatne dotyczące danych wejściowych"
        // import danych z pliku - format DigiScales - PLU
        private void ImportujDigiScales_V1_ZPliku()
        {
            // The type is set before the file checks, so _Dane_Obiekt is already marked as PLU
            // data even when this method throws on a missing file.
            _Dane_Obiekt.Type = YapDataTypes.PLU;

            List<string> lista_linii = new List<string>();

            string linia = null;

            int liczba_linii = 0;

            // An empty DanePlik or a missing file throws; Importuj catches the exception and logs
            // it as an import error, and the report step still runs afterwards.
            if (_DanePlik == string.Empty)
                throw new Exception("Brak nazwy dla pliku wejściowego.");

            // sprawdzenie czy plik wejściowy istnieje
            if (!File.Exists(_DanePlik))
                throw new Exception("Brak pliku z danymi wejściowymi.");

            // zaczytanie pliku do listy tekstu
            StreamReader plik_csv = new StreamReader(_DanePlik, System.Text.Encoding.GetEncoding("Windows-1250"));
            // The whole file is read into memory with the Windows-1250 code page before parsing;
            // liczba_linii counts the lines read.
            while ((linia = plik_csv.ReadLine()) != null)
            {
                lista_linii.Add(linia);
                liczba_linii++;
            }
            // The reader is closed before parsing starts, so exceptions thrown by the field
            // conversions below do not keep the input file open.
            plik_csv.Close();

            // deserializacja pliku do obiektu
            _Dane_Obiekt.DigiScalesPluList.Clear();
            // Each line is one fixed-width record cut by the running offset pozycja: name 30,
            // price 8, EAN 13, PLU 4, shelf life 3, weighed flag 1, delete flag 1, group 8, then 8
            // and 15 slots of 60 characters, 1448 characters in all. A shorter line makes
            // Substring throw, which ends the import with the earlier records already in the list.
            foreach (string lin in lista_linii)
            {
                IYapLanvovo_DigiScales_Plu pluObiekt = new YapLanvovo_DigiScales_Plu();
                int pozycja = 0;
                int dlugosc = 0;
                // nazwa towaru
                dlugosc = 30;
                // Characters 0 to 29, trimmed on both sides.
                pluObiekt.Nazwa = lin.Substring(pozycja, dlugosc);
                pluObiekt.Nazwa = pluObiekt.Nazwa.Trim();
                pozycja += dlugosc;
                // cena
                dlugosc = 8;
                // Characters 30 to 37; Convert.ToInt32 accepts surrounding spaces but throws on
                // letters, which ends the import at this line.
                pluObiekt.Cena = Convert.ToInt32(lin.Substring(pozycja, dlugosc));
                pozycja += dlugosc;
                // kod EAN
                dlugosc = 13;
                // Characters 38 to 50, kept as text without trimming.
                pluObiekt.KodEAN = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;
                // kod PLU
                dlugosc = 4;
                // Characters 51 to 54, kept with leading zeros, for example "0042"; the code
                // "0000" drops the record at the end of this iteration.
                pluObiekt.KodPlu = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // Settings are reloaded on every record before TraceabilityEnable is read, so the
                // flag is taken fresh for each line.
                YapC4.Default.Reload();
                if (YapC4.Default.TraceabilityEnable)
                {
                    // The round trip through Int32 removes leading zeros so the code has the same
                    // form as the entries stored by ImportujPLUPochodzenie: "0042" becomes "42"
                    // and is found when the list holds "42". A non-numeric PLU throws here and
                    // ends the import.
                    if (_PochodzeniePLUList.IndexOf(Convert.ToInt32(pluObiekt.KodPlu).ToString()) > -1)
                    {
                        pluObiekt.Pochodzenie = true;
                    }
                }


                // okres przydatności
                dlugosc = 3;
                // Characters 55 to 57 read as a 16-bit integer number of days; spaces around the
                // digits are accepted, letters throw.
                pluObiekt.OkresPrzydatnosci = Convert.ToInt16(lin.Substring(pozycja, dlugosc));
                pozycja += dlugosc;
                // waga
                dlugosc = 1;
                // Character 58: "0" marks a weighed item, any other character, including a space,
                // a non-weighed one.
                if (lin.Substring(pozycja, dlugosc) == "0")
                {
                    pluObiekt.CzyWazony = true;
                }
                else
                {
                    pluObiekt.CzyWazony = false;
                }
                pozycja += dlugosc;
                // usuniecie z wagi
                dlugosc = 1;
                // Character 59: "S" or "Z" keeps the item on the device with CzyKasowac false;
                // every other value, including a space, sets it to true.
                if ((lin.Substring(pozycja, dlugosc) == "S") || (lin.Substring(pozycja, dlugosc) == "Z"))
                {
                    pluObiekt.CzyKasowac = false;
                }
                else
                {
                    pluObiekt.CzyKasowac = true;
                }
                pozycja += dlugosc;
                // grupa
                dlugosc = 8;
                // Characters 60 to 67, trimmed, so a blank group field becomes an empty string.
                pluObiekt.Grupa = lin.Substring(pozycja, dlugosc);
                pluObiekt.Grupa = pluObiekt.Grupa.Trim();
                pozycja += dlugosc;
                // informacje dodatkowe
                string poleTekst = string.Empty;
                // Eight 60-character slots from offset 68 to 547. A slot is kept, trimmed, only
                // when it holds something besides whitespace, so empty slots vanish and the later
                // ones move up in the list.
                for (int i = 1; i <= 8; i++)
                {
                    dlugosc = 60;
                    poleTekst = lin.Substring(pozycja, dlugosc);
                    // Whitespace is removed only for the emptiness test; the stored text is cut
                    // again from the line and only trimmed, so spaces inside the text survive.
                    poleTekst = System.Text.RegularExpressions.Regex.Replace(poleTekst, @"\s+", "");
                    if (poleTekst.Length > 0)
                    {
                        poleTekst = lin.Substring(pozycja, dlugosc);
                        poleTekst = poleTekst.Trim();
                        pluObiekt.InformacjeDodatkowe.Add(poleTekst);
                    }
                    pozycja += dlugosc;
                }
                // skladniki
                for (int i = 1; i <= 15; i++)
                {
                    dlugosc = 60;
                    poleTekst = lin.Substring(pozycja, dlugosc);
                    poleTekst = System.Text.RegularExpressions.Regex.Replace(poleTekst, @"\s+", "");
                    if (poleTekst.Length > 0)
                    {
                        poleTekst = lin.Substring(pozycja, dlugosc);
                        poleTekst = poleTekst.Trim();
                        pluObiekt.Skladniki.Add(poleTekst);
                    }
                    pozycja += dlugosc;
                }
                // cięcie pustych linni
                bool start;
                start = true;
                // Walks from the last entry backwards: while start is true, blank entries are
                // removed; the first non-blank entry sets start to false, and blank entries before
                // it are replaced by a single space so they print as empty lines.
                for (int i = pluObiekt.InformacjeDodatkowe.Count; i > 0; i--)
                {
                    poleTekst = pluObiekt.InformacjeDodatkowe[i - 1];
                    poleTekst = System.Text.RegularExpressions.Regex.Replace(poleTekst, @"\s+", "");
                    if ((poleTekst == "") & start)
                    {
                        pluObiekt.InformacjeDodatkowe.RemoveAt(i - 1);
                    }
                    else
                    {
                        start = false;
                        if (poleTekst == "")
                        {
                            poleTekst = " ";
                            pluObiekt.InformacjeDodatkowe[i - 1] = poleTekst;
                        }
                    }
                }
                // Same backward pass over ingredients; start is not reset between the two loops,
                // so it begins with whatever value the pass over InformacjeDodatkowe left.
                for (int i = pluObiekt.Skladniki.Count; i > 0; i--)
                {
                    poleTekst = pluObiekt.Skladniki[i - 1];
                    poleTekst = System.Text.RegularExpressions.Regex.Replace(poleTekst, @"\s+", "");
                    if ((poleTekst == "") & start)
                    {
                        pluObiekt.Skladniki.RemoveAt(i - 1);
                    }
                    else
                    {
                        start = false;
                        if (poleTekst == "")
                        {
                            poleTekst = " ";
                            pluObiekt.Skladniki[i - 1] = poleTekst;
                        }
                    }
                }

                // Only records whose PLU is "0000" are dropped; every other parsed record is
                // added, whatever its name or group holds.
                if (pluObiekt.KodPlu != "0000")
                {
                    _Dane_Obiekt.DigiScalesPluList.Add(pluObiekt);
                }
            }
        }

        // import danych z pliku - format DigiScales - PLU
        private void ImportujDigiScales_V2_ZPliku()
        {
            // Parses the same record as ImportujDigiScales_V1_ZPliku except that the PLU field has
            // five characters, shifting every later field by one and making a record 1449
            // characters long.
            _Dane_Obiekt.Type = YapDataTypes.PLU;

            List<string> items = new List<string>();

            string item = null;

            int liczba_linii = 0;

            // An empty DanePlik or a missing file throws, and Importuj logs the exception as an
            // import error.
            if (_DanePlik == string.Empty)
                throw new Exception("Brak nazwy dla pliku wejściowego.");

            // sprawdzenie czy plik wejściowy istnieje
            if (!File.Exists(_DanePlik))
                throw new Exception("Brak pliku z danymi wejściowymi.");

            // zaczytanie pliku do listy tekstu
            StreamReader file_items = new StreamReader(_DanePlik, System.Text.Encoding.GetEncoding("Windows-1250"));
            
            // The file is read whole with Windows-1250 before parsing, and the reader is closed
            // afterwards so parse errors do not leave it open.
            while ((item = file_items.ReadLine()) != null)
            {
                items.Add(item);
                liczba_linii++;
            }
            file_items.Close();
            

            // deserializacja pliku do obiektu
            _Dane_Obiekt.DigiScalesPluList.Clear();
            // Offsets in this format: name 0-29, price 30-37, EAN 38-50, PLU 51-55, shelf life
            // 56-58, weighed flag 59, delete flag 60, group 61-68, additional information 69-548,
            // ingredients 549-1448. A shorter line throws and ends the import with the earlier
            // records kept.
            foreach (string it in items)
            {
                IYapLanvovo_DigiScales_Plu pluObiekt = new YapLanvovo_DigiScales_Plu();
                int pozycja = 0;
                int dlugosc = 0;
                // nazwa towaru
                dlugosc = 30;
                pluObiekt.Nazwa = it.Substring(pozycja, dlugosc);
                pluObiekt.Nazwa = pluObiekt.Nazwa.Trim();
                pozycja += dlugosc;
                // cena
                dlugosc = 8;
                pluObiekt.Cena = Convert.ToInt32(it.Substring(pozycja, dlugosc));
                pozycja += dlugosc;
                // kod EAN
                dlugosc = 13;
                pluObiekt.KodEAN = it.Substring(pozycja, dlugosc);
                pozycja += dlugosc;
                // kod PLU
                dlugosc = 5;
                // Five characters with leading zeros, for example "00042", which the traceability
                // lookup below turns into "42".
                pluObiekt.KodPlu = it.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // Settings are reloaded before each record's TraceabilityEnable check, as in the
                // four-digit format.
                YapC4.Default.Reload();
                if (YapC4.Default.TraceabilityEnable)
                {
                    if (_PochodzeniePLUList.IndexOf(Convert.ToInt32(pluObiekt.KodPlu).ToString()) > -1)
                    {
                        pluObiekt.Pochodzenie = true;
                    }
                }


                // okres przydatności
                dlugosc = 3;
                // Characters 56 to 58 as a 16-bit integer number of days.
                pluObiekt.OkresPrzydatnosci = Convert.ToInt16(it.Substring(pozycja, dlugosc));
                pozycja += dlugosc;
                // waga
                dlugosc = 1;
                // Character 59: "0" marks a weighed item.
                if (it.Substring(pozycja, dlugosc) == "0")
                {
                    pluObiekt.CzyWazony = true;
                }
                else
                {
                    pluObiekt.CzyWazony = false;
                }
                pozycja += dlugosc;
                // usuniecie z wagi
                dlugosc = 1;
                // Character 60: "S" or "Z" keep the item on the device; any other value marks it
                // for deletion.
                if ((it.Substring(pozycja, dlugosc) == "S") || (it.Substring(pozycja, dlugosc) == "Z"))
                {
                    pluObiekt.CzyKasowac = false;
                }
                else
                {
                    pluObiekt.CzyKasowac = true;
                }
                pozycja += dlugosc;
                // grupa
                dlugosc = 8;
                pluObiekt.Grupa = it.Substring(pozycja, dlugosc);
                pluObiekt.Grupa = pluObiekt.Grupa.Trim();
                pozycja += dlugosc;
                // informacje dodatkowe
                string poleTekst = string.Empty;
                // Eight 60-character slots from offset 69, each kept trimmed only when it holds
                // non-whitespace text.
                for (int i = 1; i <= 8; i++)
                {
                    dlugosc = 60;
                    poleTekst = it.Substring(pozycja, dlugosc);
                    poleTekst = System.Text.RegularExpressions.Regex.Replace(poleTekst, @"\s+", "");
                    if (poleTekst.Length > 0)
                    {
                        poleTekst = it.Substring(pozycja, dlugosc);
                        poleTekst = poleTekst.Trim();
                        pluObiekt.InformacjeDodatkowe.Add(poleTekst);
                    }
                    pozycja += dlugosc;
                }
                // skladniki
                for (int i = 1; i <= 15; i++)
                {
                    dlugosc = 60;
                    poleTekst = it.Substring(pozycja, dlugosc);
                    poleTekst = System.Text.RegularExpressions.Regex.Replace(poleTekst, @"\s+", "");
                    if (poleTekst.Length > 0)
                    {
                        poleTekst = it.Substring(pozycja, dlugosc);
                        poleTekst = poleTekst.Trim();
                        pluObiekt.Skladniki.Add(poleTekst);
                    }
                    pozycja += dlugosc;
                }
                // cięcie pustych linni
                bool start;
                start = true;
                // Backward pass that removes trailing blank entries and turns inner blank ones
                // into a single space, as in the four-digit format.
                for (int i = pluObiekt.InformacjeDodatkowe.Count; i > 0; i--)
                {
                    poleTekst = pluObiekt.InformacjeDodatkowe[i - 1];
                    poleTekst = System.Text.RegularExpressions.Regex.Replace(poleTekst, @"\s+", "");
                    if ((poleTekst == "") & start)
                    {
                        pluObiekt.InformacjeDodatkowe.RemoveAt(i - 1);
                    }
                    else
                    {
                        start = false;
                        if (poleTekst == "")
                        {
                            poleTekst = " ";
                            pluObiekt.InformacjeDodatkowe[i - 1] = poleTekst;
                        }
                    }
                }
                // Ingredient pass sharing the start flag left by the pass above.
                for (int i = pluObiekt.Skladniki.Count; i > 0; i--)
                {
                    poleTekst = pluObiekt.Skladniki[i - 1];
                    poleTekst = System.Text.RegularExpressions.Regex.Replace(poleTekst, @"\s+", "");
                    if ((poleTekst == "") & start)
                    {
                        pluObiekt.Skladniki.RemoveAt(i - 1);
                    }
                    else
                    {
                        start = false;
                        if (poleTekst == "")
                        {
                            poleTekst = " ";
                            pluObiekt.Skladniki[i - 1] = poleTekst;
                        }
                    }
                }

                // Records whose five-character PLU is "00000" are dropped; all others are added.
                if (pluObiekt.KodPlu != "00000")
                {
                    _Dane_Obiekt.DigiScalesPluList.Add(pluObiekt);
                }
            }
        }
        
        // import danych z pliku - format inscale - inskklad - PLU
        private void ImportujInScaleInSkladZPlikuV1()
        {
            // Reads two files from the folder of DanePlik: INSKLAD supplies ingredient packets
            // keyed by EAN, and INSCALES supplies one item per line, which then gets the
            // ingredients of the packet with the matching key. DanePlik itself is not read.
            _Dane_Obiekt.Type = YapDataTypes.PLU;

            List<string> lista_linii = new List<string>();

            // Both names are fixed and joined to the input folder, so this importer works only
            // when INSKLAD and INSCALES sit next to the triggering file.
            string inskladFile = Path.GetDirectoryName(_DanePlik) + "\\INSKLAD";
            string inscaleFile = Path.GetDirectoryName(_DanePlik) + "\\INSCALES";

            string linia = null;

            // INSCALES is checked first, so when both files are missing the INSCALES message is
            // the one reported.
            if (!File.Exists(inscaleFile))
                throw new Exception("Brak pliku INSCALES z danymi wejściowymi.");

            if (!File.Exists(inskladFile))
                throw new Exception("Brak pliku INSKLAD z danymi wejściowymi.");

            int liczba_linii = 0;

            // wczytanie do listy danych inskald - składniki ( kody EAN i składniki)
            lista_linii.Clear();
            // zaczytanie pliku do listy tekstu
            StreamReader plik_insklad = new StreamReader(inskladFile, System.Text.Encoding.GetEncoding("windows-1250"));
            // INSKLAD is read with Windows-1250 and only lines longer than 20 characters are kept,
            // which drops blank and short lines; a kept line still needs 76 characters for the
            // fields below or Substring throws.
            while ((linia = plik_insklad.ReadLine()) != null)
            {
                if (linia.Length > 20)
                {
                    lista_linii.Add(linia);
                    liczba_linii++;
                }
            }
            plik_insklad.Close();

            // tworzenie listy składników tymczasowych dla kodów plu
            PluSkladniki tmp_pluskladniki = new PluSkladniki();
            // Finished packets, one per closed group of lines; searched later by EAN for each
            // INSCALES item.
            List<PluSkladniki> lista_pluskladniki = new List<PluSkladniki>();
            // tmp_pluean holds the article code of the current line and tmp_pluean_str the code of
            // the open packet; an empty tmp_pluean_str makes the next line open a new packet even
            // for the same article.
            string tmp_pluean = "";
            string tmp_pluean_str = "";

            string tmp_pludzial;
            string tmp_plucode;
            string tmp_plucodeean;
            string tmp_pluitemnr;
            string tmp_plutext;

            // deserializacja listy tymczasowych skladników
            foreach (string lin in lista_linii)
            {
                // Field layout of an INSKLAD line: 0-8 item number, 9-10 department, 11-23 EAN,
                // 24-25 line code, 26-75 text.
                int pozycja = 0;
                int dlugosc = 0;
                // 9 bitowy numer plu?
                dlugosc = 9;
                tmp_pluitemnr = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;
                // 2 bity dział? ( klasa towaru?)
                dlugosc = 2;
                tmp_pludzial = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                dlugosc = 13;
                tmp_plucodeean = lin.Substring(pozycja, dlugosc);
                // Only the first 12 EAN characters are kept so the value can equal the
                // 12-character EanCode rebuilt for INSCALES items in this method.
                tmp_plucodeean = tmp_plucodeean.Substring(0, 12);
                pozycja += dlugosc;
                // spacja? numer seryjny?
                dlugosc = 2;
                tmp_plucode = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;
                dlugosc = 50;
                tmp_plutext = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // algorytm określenia EAN towaru.
                string prefix = tmp_plucodeean.Substring(0, 2);
                tmp_pluean = tmp_plucodeean.Substring(2, 4);
                if (prefix == "22")
                {
                    tmp_pluean = tmp_plucodeean.Substring(2, 4);
                }
                if (prefix == "20")
                {
                    tmp_pluean = tmp_plucodeean.Substring(4, 4);
                }

                // Reset for every line; it drives the trailing-blank removal only when this line
                // closes a packet.
                bool start = true;

                // złączanie składników w paczki
                if (tmp_pluean != tmp_pluean_str)
                {
                    // A new article opens a packet holding this line's text. The packet being
                    // built for the previous article is replaced here and, unless a code "39" line
                    // had closed it, never reaches lista_pluskladniki.
                    tmp_pluskladniki = new PluSkladniki();
                    tmp_pluskladniki.Skladniki = new List<string>();
                    tmp_pluskladniki.Art = tmp_pluean;
                    tmp_pluskladniki.Dzial = tmp_pludzial;
                    tmp_pluskladniki.EAN = tmp_plucodeean;
                    tmp_pluskladniki.Skladniki.Add(tmp_plutext);
                    tmp_pluean_str = tmp_pluean;
                }
                else
                {
                    // Further lines of the same article append their text. A line whose code is
                    // "39" appends its text and closes the packet; the line that opens a packet is
                    // never tested for "39".
                    if (tmp_plucode != "39")
                    {
                        tmp_pluskladniki.Skladniki.Add(tmp_plutext);
                    }
                    else
                    {
                        tmp_pluskladniki.Skladniki.Add(tmp_plutext);

                        // Trailing blank entries are removed from the end, and blank entries
                        // between texts become a single space, the same pass the fixed-width
                        // importers use.
                        for (int i = tmp_pluskladniki.Skladniki.Count; i > 0; i--)
                        {
                            string poleTekst = tmp_pluskladniki.Skladniki[i - 1];
                            poleTekst = System.Text.RegularExpressions.Regex.Replace(poleTekst, @"\s+", "");
                            if ((poleTekst == "") & start)
                            {
                                tmp_pluskladniki.Skladniki.RemoveAt(i - 1);
                            }
                            else
                            {
                                start = false;
                                if (poleTekst == "")
                                {
                                    poleTekst = " ";
                                    tmp_pluskladniki.Skladniki[i - 1] = poleTekst;
                                }
                            }
                        }

                        // Runs of single-space entries collapse to one, scanning from the end.
                        // Example: ["a","","","b","",""] becomes ["a"," "," ","b"] after the pass
                        // above and ["a"," ","b"] here.
                        for (int i = tmp_pluskladniki.Skladniki.Count; i > 1; i--)
                        {
                            string s1 = tmp_pluskladniki.Skladniki[i - 1];
                            string s2 = tmp_pluskladniki.Skladniki[i - 2];
                            if (s1 == " " && s2 == " ")
                            {
                                tmp_pluskladniki.Skladniki.RemoveAt(i - 1);
                            }
                        }
                        // The struct is copied into the list while its Skladniki list stays
                        // shared; clearing tmp_pluean_str makes the next line start a fresh struct
                        // and list, so the stored packet is not appended to again.
                        lista_pluskladniki.Add(tmp_pluskladniki);
                        tmp_pluean_str = "";
                    }
                }

            }

            // deserializacja pliku do obiektu
            lista_linii.Clear();
            // zaczytanie pliku do listy tekstu
            StreamReader plik_insscales = new StreamReader(inscaleFile, System.Text.Encoding.GetEncoding("iso-8859-2"));
            // INSCALES is read with ISO-8859-2, unlike INSKLAD, and again only lines longer than
            // 20 characters are kept; a kept line needs 327 characters for all fields below.
            while ((linia = plik_insscales.ReadLine()) != null)
            {
                if (linia.Length > 20)
                {
                    lista_linii.Add(linia);
                    liczba_linii++;
                }
            }
            plik_insscales.Close();

            _Dane_Obiekt.InScalesPluList.Clear();

            // Item codes whose numeric value exceeds 1000000 are collected here, their lines
            // skipped, and the list reported in one warning after the loop.
            List<string> wyWezone = new List<string>();

            foreach (string lin in lista_linii)
            {
                IYapLanvovo_InScales pluObiekt = new YapLanvovo_InScales();
                int pozycja = 0;
                int dlugosc = 0;
                // 9 bitowy numer plu?
                dlugosc = 9;
                // The first nine characters are stored and then replaced by the code cut from the
                // EAN below; only pozycja, now 9, carries on from this step.
                pluObiekt.ItemCode = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // Characters 12-13 are the first two EAN digits: the 15-character field at offset
                // 10 holds the EAN after two skipped characters. The code is four EAN characters
                // starting at 14 for prefix "22", 16 for "20", otherwise 15. Example: EAN
                // "2200421234567" at offset 12 gives prefix "22" and code "0042".
                string prefix = lin.Substring(12, 2);
                pluObiekt.ItemCode = lin.Substring(15, 4);
                if (prefix == "22")
                {
                    pluObiekt.ItemCode = lin.Substring(14, 4);
                }
                if (prefix == "20")
                {
                    pluObiekt.ItemCode = lin.Substring(16, 4);

                }
                // A code that is not a number is blanked instead of ending the import; the range
                // test only applies to numeric codes.
                try
                {
                    if (Convert.ToInt32(pluObiekt.ItemCode) > 1000000)
                    {
                        wyWezone.Add(pluObiekt.ItemCode);
                        continue;
                    }
                }
                catch (Exception)
                {
                    pluObiekt.ItemCode = "";
                }

                // Traceability lookup with leading zeros removed, e.g. "0042" matched against "42"
                // in the list read by ImportujPLUPochodzenie.
                YapC4.Default.Reload();
                if (YapC4.Default.TraceabilityEnable)
                {
                    if (_PochodzeniePLUList.IndexOf(Convert.ToInt32(pluObiekt.ItemCode).ToString()) > -1)
                    {
                        pluObiekt.Pochodzenie = true;
                    }
                }

                // okres przydatności
                dlugosc = 1;
                // Character 9 is stored as UpdateType.
                pluObiekt.UpdateType = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;
                // 13 bit EAN ?
                dlugosc = 15;
                // Characters 10 to 24; two characters are skipped and the remaining value is then
                // replaced by the rebuilt key below.
                pluObiekt.EanCode = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;
                //  pomijamy 2 znaki
                pluObiekt.EanCode = pluObiekt.EanCode.Substring(2, 12);
                // The rebuilt value must equal the key of an INSKLAD packet. Prefix "20" gives
                // "20"+"30"+code padded with zeros, e.g. code "0042" gives "203000420000", whose
                // characters 4-7 are again "0042". Other prefixes give prefix+code+zeros, e.g.
                // "220042000000".
                if (prefix == "20")
                {
                    // cena zmienia pozycje i kod EAN jest potrzebny dla wyszukiwania składników
                    pluObiekt.EanCode = (prefix + "30" + pluObiekt.ItemCode + "000000000000").Substring(0, 12);
                }
                else
                {
                    pluObiekt.EanCode = (prefix + (pluObiekt.ItemCode + "000000000000")).Substring(0, 12);
                }
                // typ towaru?
                dlugosc = 1;
                pluObiekt.ItemType = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // kod towaru?
                dlugosc = 2;
                pluObiekt.ItemCodeType = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // grupa
                dlugosc = 5;
                pluObiekt.ItemGroup = lin.Substring(pozycja, dlugosc);
                // Only the first two of the five group characters are kept.
                pluObiekt.ItemGroup = pluObiekt.ItemGroup.Substring(0, 2);
                pozycja += dlugosc;

                // nazwa towaru
                dlugosc = 20;
                // The name is stored untrimmed, 20 characters with any padding spaces.
                pluObiekt.ItemName = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // rodzaj jednostki miary
                dlugosc = 1;
                pluObiekt.StdUnitMeasure = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // cena
                dlugosc = 8;

                // int.Parse accepts surrounding spaces but throws on any other character, ending
                // the import with items parsed so far kept in InScalesPluList.
                pluObiekt.UnitPrice = int.Parse(lin.Substring(pozycja, dlugosc));
                pozycja += dlugosc;

                // rodzaj jednostki podstaw. miary
                dlugosc = 1;
                pluObiekt.UnitMeasure = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // kod ean opakowania zbiorczego
                dlugosc = 8;
                pluObiekt.SellingPrice = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // cecha towaru nieprzyjmowany przez magazyn przyjęcie?
                dlugosc = 1;
                pluObiekt.NotForSale = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // okres przydatnosci? ( ilosc dni)
                dlugosc = 3;
                pluObiekt.NumberDays = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // rodzaj etykietki
                dlugosc = 2;
                pluObiekt.TypeLabel = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // informacja dodatkowa 1
                dlugosc = 50;
                // Five info lines of 50 characters each, stored untrimmed.
                pluObiekt.InfoLN1 = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // informacja dodatkowa 2
                dlugosc = 50;
                pluObiekt.InfoLN2 = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // informacja dodatkowa 3
                dlugosc = 50;
                pluObiekt.InfoLN3 = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // informacja dodatkowa 4
                dlugosc = 50;
                pluObiekt.InfoLN4 = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // informacja dodatkowa 5
                dlugosc = 50;
                pluObiekt.InfoLN5 = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // dopasowanie składnikó do odpowiedniego kodu EAN
                foreach (PluSkladniki skl in lista_pluskladniki)
                {
                    // The first packet whose EAN equals the rebuilt key supplies all its
                    // ingredient lines; items without a packet get none, and later packets with
                    // the same key are not reached.
                    if (pluObiekt.EanCode == skl.EAN)
                    {
                        foreach (string txt in skl.Skladniki)
                        {
                            pluObiekt.Skladniki.Add(txt);
                        }
                        break;
                    }
                }

                // Every parsed line is added; unlike the fixed-width formats there is no zero-code
                // filter.
                _Dane_Obiekt.InScalesPluList.Add(pluObiekt);

            }

            // One warning lists every skipped code separated by semicolons, naming the INSCALES
            // file as the source.
            if (wyWezone.Count > 0)
            {
                string message = "Import PLU pominięty: za duża wartość dla pola PLU: ";
                foreach (string s in wyWezone)
                {
                    message += s + ";";
                }
                _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, inscaleFile, "", "", message);
            }
        }
        
        // import danych z pliku - format inscale2 - PLU
        private void ImportujInScaleInSkladZPlikuV2()
        {
            // Parses INSCALES.LAST with the same header layout as ImportujInScaleInSkladZPlikuV1
            // but needs no INSKLAD file: ingredient text comes from the tail of each line, and the
            // rebuilt EAN is 13 characters.
            _Dane_Obiekt.Type = YapDataTypes.PLU;

            List<string> lista_linii = new List<string>();

            // Fixed name INSCALES.LAST in the DanePlik folder; Importuj calls this only when both
            // it and SCALEOK exist.
            string inscaleFile = Path.GetDirectoryName(_DanePlik) + "\\INSCALES.LAST";

            string linia = null;

            if (!File.Exists(inscaleFile))
                throw new Exception("Brak pliku INSCALES z danymi wejściowymi.");

            int liczba_linii = 0;

            // deserializacja pliku do obiektu
            lista_linii.Clear();
            // zaczytanie pliku do listy tekstu
            StreamReader plik_insscales = new StreamReader(inscaleFile, System.Text.Encoding.GetEncoding("Windows-1250"));
            // Read with Windows-1250; lines of 20 characters or fewer are dropped, and a kept line
            // needs at least 77 characters for the header fields.
            while ((linia = plik_insscales.ReadLine()) != null)
            {
                if (linia.Length > 20)
                {
                    lista_linii.Add(linia);
                    liczba_linii++;
                }
            }
            plik_insscales.Close();

            _Dane_Obiekt.InScalesPluList.Clear();

            IYapLanvovo_InScales pluObiekt;

            List<string> wyWezone = new List<string>();

            foreach (string lin in lista_linii)
            {
                pluObiekt = new YapLanvovo_InScales();
                int pozycja = 0;
                int dlugosc = 0;
                // 9 bitowy numer plu?
                dlugosc = 9;
                pluObiekt.ItemCode = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                string prefix;
                // Same prefix and code offsets as the INSKLAD-based importer: characters 12-13
                // give the prefix, and the four-character code starts at 14 for "22", 16 for "20",
                // otherwise 15.
                prefix = lin.Substring(12, 2);
                pluObiekt.ItemCode = lin.Substring(15, 4);
                if (prefix == "22")
                {
                    pluObiekt.ItemCode = lin.Substring(14, 4);
                }
                if (prefix == "20")
                {
                    pluObiekt.ItemCode = lin.Substring(16, 4);
                    
                }

                // Non-numeric codes are blanked; codes above 1000000 are listed and their lines
                // skipped.
                try
                {
                    if (Convert.ToInt32(pluObiekt.ItemCode) > 1000000)
                    {
                        wyWezone.Add(pluObiekt.ItemCode);
                        continue;
                    }
                }
                catch (Exception)
                {
                    pluObiekt.ItemCode = "";
                }

                // Settings are reloaded for each line before the traceability flag is checked.
                YapC4.Default.Reload();
                if (YapC4.Default.TraceabilityEnable)
                {
                    if (_PochodzeniePLUList.IndexOf(Convert.ToInt32(pluObiekt.ItemCode).ToString()) > -1)
                    {
                        pluObiekt.Pochodzenie = true;
                    }
                }

                // okres przydatności
                dlugosc = 1;
                pluObiekt.UpdateType = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;
                // 13 bit EAN ?
                dlugosc = 15;
                pluObiekt.EanCode = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;
                //  pomijamy 2 znaki
                pluObiekt.EanCode = pluObiekt.EanCode.Substring(2, 13);
                if (prefix == "20")
                {
                    // cena zmienia pozycje i kod EAN jest potrzebny dla wyszukiwania składników
                    pluObiekt.EanCode = (prefix + "30" + pluObiekt.ItemCode + "000000000000").Substring(0, 13);
                }
                else
                {
                    pluObiekt.EanCode = (prefix + (pluObiekt.ItemCode + "000000000000")).Substring(0, 13);
                }
                
                // typ towaru?
                dlugosc = 1;
                pluObiekt.ItemType = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // kod towaru?
                dlugosc = 2;
                pluObiekt.ItemCodeType = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // grupa
                dlugosc = 5;
                pluObiekt.ItemGroup = lin.Substring(pozycja, dlugosc);
                // Only the first two group characters are kept, as in the INSKLAD-based importer.
                pluObiekt.ItemGroup = pluObiekt.ItemGroup.Substring(0, 2);
                pozycja += dlugosc;

                // nazwa towaru
                dlugosc = 20;
                pluObiekt.ItemName = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // rodzaj jednostki miary
                dlugosc = 1;
                pluObiekt.StdUnitMeasure = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // cena
                dlugosc = 8;

                // int.Parse throws on a non-numeric price, ending the import with earlier items
                // kept.
                pluObiekt.UnitPrice = int.Parse(lin.Substring(pozycja, dlugosc));
                pozycja += dlugosc;

                // rodzaj jednostki podstaw. miary
                dlugosc = 1;
                pluObiekt.UnitMeasure = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // kod ean opakowania zbiorczego
                dlugosc = 8;
                pluObiekt.SellingPrice = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // cecha towaru nieprzyjmowany przez magazyn przyjęcie?
                dlugosc = 1;
                pluObiekt.NotForSale = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // okres przydatnosci? ( ilosc dni)
                dlugosc = 3;
                pluObiekt.NumberDays = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // rodzaj etykietki
                dlugosc = 2;
                pluObiekt.TypeLabel = lin.Substring(pozycja, dlugosc);
                pozycja += dlugosc;

                // informacje dodatkowe i skladniki
                string tmp_dodatkowe = "";
                // Everything from offset 77 to the end of the line is cut into 50-character
                // chunks, the last one shorter: a 120-character tail gives 50, 50 and 20. Info and
                // ingredient text are not told apart; every chunk goes to Skladniki.
                tmp_dodatkowe = lin.Remove(0, pozycja);
                string tmp_dodatkowe2 = "";
                while(tmp_dodatkowe.Length > 0)
                {
                    tmp_dodatkowe2 = tmp_dodatkowe;

                    if (tmp_dodatkowe2.Length > 50)
                    {
                        tmp_dodatkowe2 = tmp_dodatkowe2.Remove(50, tmp_dodatkowe2.Length - 50);
                    }

                    pluObiekt.Skladniki.Add(tmp_dodatkowe2);

                    tmp_dodatkowe = tmp_dodatkowe.Remove(0, tmp_dodatkowe2.Length);
                }



                // usuwanie spacji
                pluObiekt.ItemName = DeleteSpacesRightSide(pluObiekt.ItemName);
                // Trailing spaces are stripped from every chunk, so a chunk of spaces only becomes
                // an empty string for the pass below.
                for (int i = 0; i < pluObiekt.Skladniki.Count; i++)
                {
                    pluObiekt.Skladniki[i] = DeleteSpacesRightSide(pluObiekt.Skladniki[i]);
                }

                // cięcie pustych linni
                bool start;
                // With start false from the outset, no entry is removed in this pass; each empty
                // entry becomes a single space, so trailing empty chunks remain as blank lines.
                start = false;
                for (int i = pluObiekt.Skladniki.Count; i > 0; i--)
                {
                    string poleTekst = pluObiekt.Skladniki[i - 1];
                    poleTekst = System.Text.RegularExpressions.Regex.Replace(poleTekst, @"\s+", "");
                    if ((poleTekst == "") & start)
                    {
                        pluObiekt.Skladniki.RemoveAt(i - 1);
                    }
                    else
                    {
                        start = false;
                        if (poleTekst == "")
                        {
                            poleTekst = " ";
                            pluObiekt.Skladniki[i - 1] = poleTekst;
                        }
                    }
                }

                // wyeliminowanie podwójnych pustych linji
                for (int i = pluObiekt.Skladniki.Count; i > 1; i--)
                {
                    // Consecutive single-space entries are reduced to one, scanning from the end,
                    // so several blank chunks in a row print as one blank line.
                    string s1 = pluObiekt.Skladniki[i - 1];
                    string s2 = pluObiekt.Skladniki[i - 2];
                    if (s1 == " " && s2 == " ")
                    {
                        pluObiekt.Skladniki.RemoveAt(i - 1);
                    }
                }

                // Every parsed line is added, with no zero-code filter.
                _Dane_Obiekt.InScalesPluList.Add(pluObiekt);

            }

            if (wyWezone.Count > 0)
            {
                string message = "Import PLU pominięty: za duża wartość dla pola PLU: ";
                foreach (string s in wyWezone)
                {
                    message += s + ";";
                }
                _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, inscaleFile, "", "", message);
            }
        }

        // usunięcie pustych spacji znajdujących się od prawej strony
        string DeleteSpacesRightSide(string Value)
        {
            // Removes only the space character from the end, one at a time, and stops at the first
            // other character, so tabs are kept: "Abc  " gives "Abc", "   " gives "" and "" is
            // returned unchanged.
            string result = Value;
            for (int i = result.Length; i > 0; i--)
            {
                if (result[i -1] != ' ')
                {
                    break;
                }
                result = result.Remove(i - 1, 1);
            }
            return result;
        }

        #endregion

        #region "Propedury prywatne dotyczące odczytu/zapisu plików konfiguracyjnych"

        #region Konfiguracja urzadzenia cyfrowych

        // odczyt konfiguracji digi scales
        private List<IYapLanvovo_Device> KonfiguracjaUrzadzeniaDigiScalesOdczytaj()
        {
            // Builds devices from Machines.ini in the configuration folder; when the file is
            // missing it logs an error and returns an empty list, which makes the caller fall back
            // to a sample device.
            List<IYapLanvovo_Device> result = new List<IYapLanvovo_Device>();

            string fileName = "";
            fileName += _KonfiguracjaSciezka;
            fileName += "\\Machines.ini";

            if (!File.Exists(fileName))
            {
                // Logged as an error in the event log, but the method still returns normally with
                // no devices.
                _YapLogEventKontroler.DodajBlad("Brak pliku Machines.ini w scieżce: " + fileName);
            }
            else
            {
                Synenia.YapTools.Ini.IYapIniController iniFile;
                iniFile = _YapToolsKontroler.IniKontroler(fileName);

                IYapLanvovo_Device retValue = null;

                // Sections "1" to "255" are probed in turn; a section whose Adres reads as empty
                // is skipped, so section numbers may have gaps.
                for (int i = 1; i <= 255; i++)
                {
                    retValue = new YapLanvovo_Device();

                    retValue.Adres = iniFile.Odczytaj(i.ToString(), "Adres");
                    if (retValue.Adres != "")
                    {
                        retValue.Nazwa = (iniFile.Odczytaj(i.ToString(), "Nazwa"));
                        retValue.Id = (iniFile.Odczytaj(i.ToString(), "Numer"));
                        // OnLine becomes true only for the exact text "1"; any other value leaves
                        // the device's default.
                        if ((iniFile.Odczytaj(i.ToString(), "OnLine") == "1")) retValue.OnLine = true;

                        // grupy sklepowe
                        string tmpGroup = iniFile.Odczytaj(i.ToString(), "Grupa");
                        // A trailing semicolon is added when missing, then empty pieces from Split
                        // are dropped. Example: "A;B" becomes "A;B;" and yields groups A and B; an
                        // empty value becomes ";" and yields none.
                        if (tmpGroup == "" || tmpGroup[tmpGroup.Length - 1] != ';')
                        {
                            tmpGroup += ";";
                        }
                        string[] tmpList = tmpGroup.Split(new char[] { ';' });
                        for (int i2 = 0; i2 < tmpList.Length; i2++)
                        {
                            if (tmpList[i2] != "")
                            {
                                retValue.GrupaLista.Add(tmpList[i2]);
                            }
                        }

                        // dodanie obiektu
                        result.Add(retValue);
                    }

                }
            }
            return result;
        }

        // odczyt konfiguracji_urządzenie
        private void KonfiguracjaUrzadzeniaOdczytaj()
        {
            // Kept outside the try so the wrapped error message below can name the file being
            // read, including the override file when one is used.
            string configFileName = "";

            try
            {
                // The list is emptied first, so a failure part-way leaves it partly filled rather
                // than holding an older configuration.
                _Dane_Obiekt.DeviceList.Clear();

                configFileName = _KonfiguracjaSciezka + _UrzadzeniaKonfiguracjaPlik;
                
                IYapLanvovo_Device retValue;

                // When Urzadzenia.xml is missing it is generated: from Machines.ini when that
                // yields devices, otherwise from one sample device. The written file is then read
                // back below like any other configuration file.
                if (!File.Exists(configFileName))
                {
                    _YapLogEventKontroler.DodajUwage("Brak konfiguracji urządzeń.");

                    // sprawdzenie czy wykorzystano konfigurację DigiScales
                    _Dane_Obiekt.DeviceList = KonfiguracjaUrzadzeniaDigiScalesOdczytaj();

                    if (_Dane_Obiekt.DeviceList.Count == 0)
                    {
                        // utworzenie pliku z przykładowymi danymi konfiguracyjnymi

                        // utworzenie przykładowego urządzenia
                        IYapLanvovo_Device retValue2;
                        // Sample device with fixed example settings; it is only written to disk
                        // and then discarded from memory by the clear below.
                        retValue2 = new YapLanvovo_Device();
                        retValue2.Adres = "192.168.0.127";
                        retValue2.EtykietyPlik = "";
                        retValue2.Firmware = "100";
                        retValue2.Id = "-1";
                        retValue2.Interface = YapDeviceInterfaceType.Unknown;
                        retValue2.KlawiaturaPlik = "";
                        retValue2.Etykieta2Aktywna = false;
                        retValue2.Model = "SM500";
                        retValue2.Nazwa = "PrzykładowaKonfiguracjaWagi";
                        retValue2.OnLine = false;
                        retValue2.Etykieta1SkladnikiLinieMax = 0;
                        retValue2.DeleteBlankLine = false;
                        retValue2.FTPCommandPort = "21";
                        retValue2.FTPDataPortMAX = "10021";
                        retValue2.FTPDataPortMIN = "10051";
                        retValue2.TCPPort = "2127";
                        retValue2.FtpActiveModeGetExternalIPAddressUrl = "";
                        retValue2.FtpActiveModeIPAddress = "";
                        retValue2.FtpActiveModeIPAddressAutoMode = false;
                        _Dane_Obiekt.DeviceList.Add(retValue2);
                    }
                    else
                    {
                        // zaktualizowanie konfiguracji pomocniczej
                        foreach (IYapLanvovo_Device dev in _Dane_Obiekt.DeviceList)
                        {
                            // Devices from Machines.ini carry only address, name, number, online
                            // flag and groups; the other settings get the same fixed values as the
                            // sample device, except Interface, which is TCP here.
                            dev.EtykietyPlik = "";
                            dev.Firmware = "100";
                            dev.Interface = YapDeviceInterfaceType.TCP;
                            dev.KlawiaturaPlik = "";
                            dev.Model = "SM500";
                            dev.Etykieta2Aktywna = false;
                            dev.Etykieta1SkladnikiLinieMax = 0;
                            dev.DeleteBlankLine = false;
                            dev.FTPCommandPort = "21";
                            dev.FTPDataPortMAX = "10021";
                            dev.FTPDataPortMIN = "10051";
                            dev.TCPPort = "2127";
                            dev.FtpActiveModeGetExternalIPAddressUrl = "";
                            dev.FtpActiveModeIPAddress = "";
                            dev.FtpActiveModeIPAddressAutoMode = false;
                        }
                    }
                    // zapis przykładowego pliku konfiguracji
                    KonfiguracjaUrzadzeniaZapisz();
                    // The list is cleared after writing so the XML read below is the only source,
                    // which makes the first run behave like every later run.
                    _Dane_Obiekt.DeviceList.Clear();
                }

                // Urzadzenia_OR.xml, when present, is read instead of Urzadzenia.xml and a warning
                // says so; the generated file is not read in that case.
                if (File.Exists(_KonfiguracjaSciezka + "\\Urzadzenia_OR.xml"))
                {
                    configFileName = _KonfiguracjaSciezka + "\\Urzadzenia_OR.xml";
                    _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Użyto zastępczy plik konfiguracji urządzeń.");
                }

                _XMLKontroler = new XmlDocument();
                // Load throws on a missing or malformed file; the catch below wraps the exception
                // with the file name.
                _XMLKontroler.Load(configFileName);
                XmlNode temp;
                // The root must be Devices; otherwise temp is null, the loop throws and the whole
                // read fails.
                temp = _XMLKontroler.SelectSingleNode("Devices");
                foreach (XmlNode kol in temp.SelectNodes("Device"))
                {
                    retValue = new YapLanvovo_Device();

                    // An element missing from a Device makes SelectSingleNode return null, so
                    // reading InnerText throws and the whole read fails through the catch below.
                    // An empty ID also fails the whole read; an empty Address skips only this
                    // device with a warning.
                    if (kol.SelectSingleNode("ID").InnerText == null || kol.SelectSingleNode("ID").InnerText == "")
                    {
                        throw new Exception("Brak ID dla konfiguracji urządzenia: " + kol.InnerText);
                    }
                    else
                    {
                        retValue.Id = kol.SelectSingleNode("ID").InnerText;
                    }
                    if (kol.SelectSingleNode("Address").InnerText == null || kol.SelectSingleNode("Address").InnerText == "")
                    {
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Brak definicji lub wartosci dla sekcji: Address dla urządzenia ID: " + retValue.Id + Environment.NewLine + "Urzadzenie zostało pominiete.");
                        continue;
                    }
                    else
                    {
                        retValue.Adres = kol.SelectSingleNode("Address").InnerText;
                    }
                    if (kol.SelectSingleNode("LabelsFile").InnerText == null)
                    {
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Brak definicji lub wartosci dla sekcji: LabelsFile dla urządzenia ID: " + retValue.Id + Environment.NewLine + "Urzadzenie zostało pominiete.");
                        continue;
                    }
                    else
                    {
                        retValue.EtykietyPlik = kol.SelectSingleNode("LabelsFile").InnerText;
                    }
                    if (kol.SelectSingleNode("Firmware").InnerText == null)
                    {
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Brak definicji lub wartosci dla sekcji: Firmware dla urządzenia ID: " + retValue.Id + Environment.NewLine + "Urzadzenie zostało pominiete.");
                        continue;
                    }
                    else
                    {
                        retValue.Firmware = kol.SelectSingleNode("Firmware").InnerText;
                    }
                    if (kol.SelectSingleNode("Interface").InnerText == null || kol.SelectSingleNode("Interface").InnerText == "")
                    {
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Brak definicji lub wartosci dla sekcji: Interface dla urządzenia ID: " + retValue.Id + Environment.NewLine + "Urzadzenie zostało pominiete.");
                        continue;
                    }
                    else
                    {
                        // Interface is parsed ignoring letter case; text that names no enum member
                        // throws and fails the whole read.
                        retValue.Interface = (YapDeviceInterfaceType)Enum.Parse(typeof(YapDeviceInterfaceType), kol.SelectSingleNode("Interface").InnerText, true);
                    }
                    if (kol.SelectSingleNode("KeyboardsFile").InnerText == null)
                    {
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Brak definicji lub wartosci dla sekcji: KeyboardsFile dla urządzenia ID: " + retValue.Id + Environment.NewLine + "Urzadzenie zostało pominiete.");
                        continue;
                    }
                    else
                    {
                        retValue.KlawiaturaPlik = kol.SelectSingleNode("KeyboardsFile").InnerText;
                    }
                    // Empty Model, Name or OnLine text skips only this device, with a warning
                    // naming the element and device ID.
                    if (kol.SelectSingleNode("Model").InnerText == null || kol.SelectSingleNode("Model").InnerText == "")
                    {
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Brak definicji lub wartosci dla sekcji: Model dla urządzenia ID: " + retValue.Id + Environment.NewLine + "Urzadzenie zostało pominiete.");
                        continue;
                    }
                    else
                    {
                        retValue.Model = kol.SelectSingleNode("Model").InnerText;
                    }
                    if (kol.SelectSingleNode("Name").InnerText == null || kol.SelectSingleNode("Name").InnerText == "")
                    {
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Brak definicji lub wartosci dla sekcji: Name dla urządzenia ID: " + retValue.Id + Environment.NewLine + "Urzadzenie zostało pominiete.");
                        continue;
                    }
                    else
                    {
                        retValue.Nazwa = kol.SelectSingleNode("Name").InnerText;
                    }
                    if (kol.SelectSingleNode("OnLine").InnerText == null || kol.SelectSingleNode("OnLine").InnerText == "")
                    {
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Brak definicji lub wartosci dla sekcji: OnLine dla urządzenia ID: " + retValue.Id + Environment.NewLine + "Urzadzenie zostało pominiete.");
                        continue;
                    }
                    else
                    {
                        // Convert.ToBoolean accepts "True" or "False" in any letter case, which is
                        // what the writer produces; "1" or other text throws and fails the whole
                        // read.
                        retValue.OnLine = Convert.ToBoolean(kol.SelectSingleNode("OnLine").InnerText);
                    }
                    if (kol.SelectSingleNode("Label2ConfigEnable").InnerText == null)
                    {
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Brak definicji lub wartosci dla sekcji: Label2ConfigEnable dla urządzenia ID: " + retValue.Id + Environment.NewLine + "Urzadzenie zostało pominiete.");
                        continue;
                    }
                    else
                    {
                        retValue.Etykieta2Aktywna = Convert.ToBoolean(kol.SelectSingleNode("Label2ConfigEnable").InnerText);
                    }
                    if (kol.SelectSingleNode("Label1IngredientsLineMax").InnerText == null)
                    {
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Brak definicji lub wartosci dla sekcji: Label1IngredientsLineMax dla urządzenia ID: " + retValue.Id + Environment.NewLine + "Urzadzenie zostało pominiete.");
                        continue;
                    }
                    else
                    {
                        // Converted to a 16-bit integer; non-numeric text fails the whole read.
                        retValue.Etykieta1SkladnikiLinieMax = Convert.ToInt16(kol.SelectSingleNode("Label1IngredientsLineMax").InnerText);
                    }
                    if (kol.SelectSingleNode("Groups").InnerText == null)
                    {
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Brak definicji lub wartosci dla sekcji: Groups dla urządzenia ID: " + retValue.Id + Environment.NewLine + "Urzadzenie zostało pominiete.");
                        continue;
                    }
                    else
                    {
                        // Each Group child becomes one group name in order; an empty Groups
                        // element leaves the device with no groups.
                        foreach (XmlNode gro in kol.SelectSingleNode("Groups").SelectNodes("Group"))
                        {
                            retValue.GrupaLista.Add(gro.InnerText);
                        }
                    }

                    // A missing DeleteBlankLine is tested for directly and only skips this device;
                    // a present value must parse with bool.Parse or the whole read fails.
                    if (kol.SelectSingleNode("DeleteBlankLine") == null)
                    {
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Brak definicji lub wartosci dla sekcji: DeleteBlankLine dla urządzenia ID: " + Environment.NewLine + "Urzadzenie zostało pominiete.");
                        continue;
                    }
                    else
                    {
                        retValue.DeleteBlankLine = bool.Parse(kol.SelectSingleNode("DeleteBlankLine").InnerText);
                    }

                    // The port and FTP settings that follow are optional: when absent the device
                    // keeps its default value, and each one found is logged at warning level with
                    // the device ID.
                    if (kol.SelectSingleNode("TCPPort") != null)
                    {
                        retValue.TCPPort = kol.SelectSingleNode("TCPPort").InnerText;
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Dodano parametr: TCPPort dla urządzenia ID: " + retValue.Id);
                    }
                     
                    if (kol.SelectSingleNode("FTPCommandPort") != null)
                    {
                        retValue.FTPCommandPort = kol.SelectSingleNode("FTPCommandPort").InnerText;
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Dodano parametr: FTPCommandPort dla urządzenia ID: " + retValue.Id);
                    }
                    if (kol.SelectSingleNode("FTPDataPortMAX") != null)
                    {
                        retValue.FTPDataPortMAX = kol.SelectSingleNode("FTPDataPortMAX").InnerText;
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Dodano parametr: FTPDataPortMAX dla urządzenia ID: " + retValue.Id);
                    }

                    if (kol.SelectSingleNode("FTPDataPortMIN") != null)
                    {
                        retValue.FTPDataPortMIN = kol.SelectSingleNode("FTPDataPortMIN").InnerText;
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Dodano parametr: FTPDataPortMIN dla urządzenia ID: " + retValue.Id);
                    }

                    if (kol.SelectSingleNode("FtpActiveModeIPAddressAutoMode") != null)
                    {
                        // A present FtpActiveModeIPAddressAutoMode must parse with bool.Parse;
                        // other text fails the whole read.
                        retValue.FtpActiveModeIPAddressAutoMode = bool.Parse(kol.SelectSingleNode("FtpActiveModeIPAddressAutoMode").InnerText);
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Dodano parametr: FtpActiveModeIPAddressAutoMode dla urządzenia ID: " + retValue.Id);
                    }

                    if (kol.SelectSingleNode("FtpActiveModeIPAddress") != null)
                    {
                        retValue.FtpActiveModeIPAddress = kol.SelectSingleNode("FtpActiveModeIPAddress").InnerText;
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Dodano parametr: FtpActiveModeIPAddress dla urządzenia ID: " + retValue.Id);
                        // An empty FtpActiveModeIPAddress is replaced with a fixed default value.
                        if (retValue.FtpActiveModeIPAddress == "")
                        {
                            retValue.FtpActiveModeIPAddress = "127.0.0.1";
                        }
                    }

                    if (kol.SelectSingleNode("FtpActiveModeGetExternalIPAddressUrl") != null)
                    {
                        retValue.FtpActiveModeGetExternalIPAddressUrl = kol.SelectSingleNode("FtpActiveModeGetExternalIPAddressUrl").InnerText;
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Dodano parametr: FtpActiveModeGetExternalIPAddressUrl dla urządzenia ID: " + retValue.Id);
                    }

                    // PlayList and its three children are optional; a missing section is only
                    // logged. The DeviceID read here names the device's PLU playlist backup folder
                    // and links it to playlist files.
                    if (kol.SelectSingleNode("PlayList") != null)
                    {
                        if (kol.SelectSingleNode("PlayList").SelectSingleNode("DeviceID") != null)
                        {
                            retValue.DeviceID = kol.SelectSingleNode("PlayList").SelectSingleNode("DeviceID").InnerText;
                        }
                        if (kol.SelectSingleNode("PlayList").SelectSingleNode("DeviceTypeID") != null)
                        {
                            retValue.DeviceTypeID = kol.SelectSingleNode("PlayList").SelectSingleNode("DeviceTypeID").InnerText;
                        }
                        if (kol.SelectSingleNode("PlayList").SelectSingleNode("DepartmentID") != null)
                        {
                            retValue.DepartmentID = kol.SelectSingleNode("PlayList").SelectSingleNode("DepartmentID").InnerText;
                        }
                    }
                    else
                    {
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Brak sekcji PlayList dla urządzenia: " + retValue.DeviceID + " : " + retValue.Adres);
                    }

                    if (kol.SelectSingleNode("LabelsType") != null)
                    {
                        if (kol.SelectSingleNode("LabelsType").InnerText != "")
                        {
                            // LabelsType must match an enum name in exact letter case; an empty
                            // element keeps the default.
                            retValue.LabelsType = (YapDeviceLabelTypes)Enum.Parse(typeof(YapDeviceLabelTypes), kol.SelectSingleNode("LabelsType").InnerText);
                        }
                    }

                    // dodanie elementu
                    _Dane_Obiekt.DeviceList.Add(retValue);
                }
            }
            catch (Exception ex)
            {
                // przechwycenie wyjątku i komunikacja z zaawansowaną obslugą błędu
                throw new Exception("Błąd odczytu konfiguracji urządzeń (Plik: " + configFileName + "): " + ex.Message, ex);
            }
        }

        // generowanie obslugiwanych sterowników w konfiguracji
        private List<string> KonfiguracjaSterownikUrzadzeniaLista()
        {
            // Model names supported by the device factory; KonfiguracjaUrzadzeniaZapisz writes
            // them as XML comments into generated files.
            return new Synenia.Driver.YapDigiDevicesController.DeviceFactory().GetSupportedDeviceTypes();
        }

        // generowanie obslugiwanych interface dla sterownika w konfiguracji
        private List<string> KonfiguracjaSterownikUrzadzeniaInterfaceLista()
        {
            // Connection type names except Unknown, written as comments beside the Interface
            // element of a generated file.
            List<string> result = new List<string>();

            string[] tmp = Enum.GetNames(typeof(Driver.YapDevice.Enums.YapDeviceConnectionTypes));
            foreach (string li in tmp)
            {
                if (li != "Unknown")
                {
                    result.Add(li);
                }
            }

            return result;
        }

        // zapis konfiguracji_urządzenie
        private void KonfiguracjaUrzadzeniaZapisz()
        {
            // The old file is deleted and the whole device list is written anew from
            // _Dane_Obiekt.DeviceList, so the caller must fill the list before calling.
            if (File.Exists(_UrzadzeniaKonfiguracjaSciazka))
            {
                File.Delete(_UrzadzeniaKonfiguracjaSciazka);
            }

            _XMLKontroler = new XmlDocument();

            XmlNode docNode = _XMLKontroler.CreateXmlDeclaration("1.0", "UTF-8", null);

            _XMLKontroler.AppendChild(docNode);

            XmlNode masterNode = _XMLKontroler.CreateElement("Devices");

            _XMLKontroler.AppendChild(masterNode);

            XmlNode deviceNode;
            XmlNode adr, mod, inter, firm, name, label1, keyboard, id, online, labels1IngradientsMax, groups, grop, deleteblankline;
            XmlNode disPlayList,displayListDeviceTypeID,playListDeviceID, playListDepartmentID;
            XmlNode TCPPort,FTPCommandPort,FTPDataPortMIN,FTPDataPortMAX;

            foreach (IYapLanvovo_Device dev in _Dane_Obiekt.DeviceList)
            {
                deviceNode = _XMLKontroler.CreateElement("Device");

                adr = _XMLKontroler.CreateElement("Address");
                adr.AppendChild(_XMLKontroler.CreateTextNode(dev.Adres));
                deviceNode.AppendChild(adr);

                // Only devices with ID "-1" or "1" get the comment blocks listing allowed Model
                // and Interface values; the sample device has ID "-1".
                if (dev.Id == "-1" || dev.Id == "1")
                {
                    XmlComment comment = _XMLKontroler.CreateComment("UWAGA!!!");
                    deviceNode.AppendChild(comment);
                    comment = _XMLKontroler.CreateComment("Możliwe wartości dla parametru: Model");
                    deviceNode.AppendChild(comment);
                    foreach (string li in KonfiguracjaSterownikUrzadzeniaLista())
                    {
                        comment = _XMLKontroler.CreateComment(li);
                        deviceNode.AppendChild(comment);
                    }
                }

                mod = _XMLKontroler.CreateElement("Model");
                mod.AppendChild(_XMLKontroler.CreateTextNode(dev.Model));
                deviceNode.AppendChild(mod);

                if (dev.Id == "-1" || dev.Id == "1")
                {
                    XmlComment comment = _XMLKontroler.CreateComment("UWAGA!!!");
                    deviceNode.AppendChild(comment);
                    comment = _XMLKontroler.CreateComment("Możliwe wartości dla parametru: Interface");
                    deviceNode.AppendChild(comment);
                    foreach (string li in KonfiguracjaSterownikUrzadzeniaInterfaceLista())
                    {
                        comment = _XMLKontroler.CreateComment(li);
                        deviceNode.AppendChild(comment);
                    }
                }

                inter = _XMLKontroler.CreateElement("Interface");
                inter.AppendChild(_XMLKontroler.CreateTextNode(dev.Interface.ToString()));
                deviceNode.AppendChild(inter);

                firm = _XMLKontroler.CreateElement("Firmware");
                firm.AppendChild(_XMLKontroler.CreateTextNode(dev.Firmware));
                deviceNode.AppendChild(firm);

                name = _XMLKontroler.CreateElement("Name");
                name.AppendChild(_XMLKontroler.CreateTextNode(dev.Nazwa));
                deviceNode.AppendChild(name);

                label1 = _XMLKontroler.CreateElement("LabelsFile");
                label1.AppendChild(_XMLKontroler.CreateTextNode(dev.EtykietyPlik));
                deviceNode.AppendChild(label1);

                // ID is written after the address and label elements; the reader finds elements by
                // name, so their order does not matter.
                id = _XMLKontroler.CreateElement("ID");
                id.AppendChild(_XMLKontroler.CreateTextNode(dev.Id));
                deviceNode.AppendChild(id);

                keyboard = _XMLKontroler.CreateElement("KeyboardsFile");
                keyboard.AppendChild(_XMLKontroler.CreateTextNode(dev.KlawiaturaPlik));
                deviceNode.AppendChild(keyboard);

                online = _XMLKontroler.CreateElement("OnLine");
                online.AppendChild(_XMLKontroler.CreateTextNode(dev.OnLine.ToString()));
                deviceNode.AppendChild(online);

                // Label2ConfigEnable holds Etykieta2Aktywna; the same variable is reused for
                // Label1IngredientsLineMax further down.
                labels1IngradientsMax = _XMLKontroler.CreateElement("Label2ConfigEnable");
                labels1IngradientsMax.AppendChild(_XMLKontroler.CreateTextNode(dev.Etykieta2Aktywna.ToString()));
                deviceNode.AppendChild(labels1IngradientsMax);

                groups = _XMLKontroler.CreateElement("Groups");
                deviceNode.AppendChild(groups);

                foreach (string li in dev.GrupaLista)
                {
                    grop = _XMLKontroler.CreateElement("Group");
                    grop.AppendChild(_XMLKontroler.CreateTextNode(li));
                    groups.AppendChild(grop);
                }

                labels1IngradientsMax = _XMLKontroler.CreateElement("Label1IngredientsLineMax");
                labels1IngradientsMax.AppendChild(_XMLKontroler.CreateTextNode(dev.Etykieta1SkladnikiLinieMax.ToString()));
                deviceNode.AppendChild(labels1IngradientsMax);

                deleteblankline = _XMLKontroler.CreateElement("DeleteBlankLine");
                deleteblankline.AppendChild(_XMLKontroler.CreateTextNode(dev.DeleteBlankLine.ToString()));
                deviceNode.AppendChild(deleteblankline);

                 TCPPort  = _XMLKontroler.CreateElement("TCPPort");
                 TCPPort.AppendChild(_XMLKontroler.CreateTextNode(dev.TCPPort));
                 deviceNode.AppendChild(TCPPort);

                FTPCommandPort   = _XMLKontroler.CreateElement("FTPCommandPort");
                FTPCommandPort.AppendChild(_XMLKontroler.CreateTextNode(dev.FTPCommandPort));
                deviceNode.AppendChild(FTPCommandPort);

                FTPDataPortMIN  = _XMLKontroler.CreateElement("FTPDataPortMIN");
                FTPDataPortMIN.AppendChild(_XMLKontroler.CreateTextNode(dev.FTPDataPortMIN));
                deviceNode.AppendChild(FTPDataPortMIN);

                FTPDataPortMAX  = _XMLKontroler.CreateElement("FTPDataPortMAX");
                FTPDataPortMAX.AppendChild(_XMLKontroler.CreateTextNode(dev.FTPDataPortMAX));
                deviceNode.AppendChild(FTPDataPortMAX);

                // The PlayList section with DeviceID, DeviceTypeID and DepartmentID is always
                // written. LabelsType and the FtpActiveMode values are not written; the reader
                // treats them as optional.
                disPlayList = _XMLKontroler.CreateElement("PlayList");
                deviceNode.AppendChild(disPlayList);

                playListDeviceID = _XMLKontroler.CreateElement("DeviceID");
                playListDeviceID.AppendChild(_XMLKontroler.CreateTextNode(dev.DeviceID));
                disPlayList.AppendChild(playListDeviceID);

                displayListDeviceTypeID = _XMLKontroler.CreateElement("DeviceTypeID");
                displayListDeviceTypeID.AppendChild(_XMLKontroler.CreateTextNode(dev.DeviceTypeID));
                disPlayList.AppendChild(displayListDeviceTypeID);

                playListDepartmentID = _XMLKontroler.CreateElement("DepartmentID");
                playListDepartmentID.AppendChild(_XMLKontroler.CreateTextNode(dev.DepartmentID));
                disPlayList.AppendChild(playListDepartmentID);

                

                masterNode.AppendChild(deviceNode);
            }

            // Saved as UTF-8 as the declaration states, then given full access rights through
            // YapPlikKontroler.PlikUstawDostepFull.
            _XMLKontroler.Save(_UrzadzeniaKonfiguracjaSciazka);

            // ustawienie uprawnień pliku
            YapTools.YapPlikKontroler.PlikUstawDostepFull(_UrzadzeniaKonfiguracjaSciazka);


            _YapLogEventKontroler.DodajUwage("Zapisano konfiguracje urządzeń.");
        }

        #endregion

        #region Konfiguracja grupy
        // odczyt konfiguracji_grupy
        private List<IYapLanvovo_Group> KonfiguracjaGrupyDigiScalesOdczytaj()
        {
            // Builds groups from Config.ini in the configuration folder; when the file is missing
            // it logs an error and returns an empty list, which makes the caller fall back to two
            // sample groups.
            List<IYapLanvovo_Group> result = new List<IYapLanvovo_Group>();

            string fileName = "";
            fileName += _KonfiguracjaSciezka;
            fileName += "\\Config.ini";

            if (!File.Exists(fileName))
            {
                _YapLogEventKontroler.DodajBlad("Brak pliku config.ini w scieżce: " + fileName);
            }
            else
            {
                Synenia.YapTools.Ini.IYapIniController iniFile;
                iniFile = _YapToolsKontroler.IniKontroler(fileName);

                IYapLanvovo_Group retValue = null;

                // plik z domyślnymi wartościami drukowania
                retValue = new YapLanvovo_Group();
                // Section "domyslna" becomes the default group with ID "-1"; it is kept only when
                // both BarCode and Etykieta are non-empty, and no description is set for it.
                retValue.ID = "-1";
                retValue.BarCodeMain = iniFile.Odczytaj("domyslna", "BarCode");
                retValue.BarCodeAdditional = "";
                retValue.Etykieta1 = iniFile.Odczytaj("domyslna", "Etykieta");
                retValue.Etykieta2 = "";
                retValue.NazwaFont = iniFile.Odczytaj("domyslna", "FontTowar");
                retValue.InformacjeDodatkoweFont = iniFile.Odczytaj("domyslna", "FontInfDodatkowe");
                retValue.SkladnikiFont = iniFile.Odczytaj("domyslna", "FontSkladniki");
                if (retValue.BarCodeMain != "" && retValue.Etykieta1 != "")
                {
                    result.Add(retValue);
                }

                // plik z wartościami drukowania dla grup - tworzenie przykładowych grup
                string tmp = string.Empty;
                // Sections "00000001" to "00009999" are probed, the number padded to eight digits;
                // i = 42 reads section "00000042". A group is kept only with non-empty BarCode and
                // Etykieta, and its description is "Grupa " plus that ID.
                for (int i = 1; i <= 9999; i++)
                {
                    tmp = "";
                    tmp += i.ToString().PadLeft(8, '0');

                    retValue = new YapLanvovo_Group();
                    retValue.ID = tmp;
                    retValue.BarCodeMain = iniFile.Odczytaj(tmp, "BarCode");
                    retValue.BarCodeAdditional = "";
                    retValue.Etykieta1 = iniFile.Odczytaj(tmp, "Etykieta");
                    retValue.Etykieta2 = "";
                    retValue.NazwaFont = iniFile.Odczytaj(tmp, "FontTowar");
                    retValue.InformacjeDodatkoweFont = iniFile.Odczytaj(tmp, "FontInfDodatkowe");
                    retValue.SkladnikiFont = iniFile.Odczytaj(tmp, "FontSkladniki");
                    retValue.Opis = "Grupa " + retValue.ID;
                    if (retValue.BarCodeMain != "" && retValue.Etykieta1 != "")
                    {
                        result.Add(retValue);
                    }

                }
            }

            return result;
        }
        
        // odczyt konfiguracji_grupy
        private void KonfiguracjaGrupyOdczytaj()
        {

            #region Try
            try
            {
                // Cleared first; a failure part-way leaves the list partly filled and is rethrown
                // wrapped in a group configuration error.
                _Dane_Obiekt.GroupsList.Clear();

                // A missing Grupy.xml is generated from Config.ini groups, or from two sample
                // groups with IDs "-1" and "1" when that yields none, and then read back from disk
                // below.
                if (!File.Exists(_GrupyKonfiguracjaSciezka))
                {
                    _YapLogEventKontroler.DodajUwage("Brak konfiguracji grup.");

                    // sprawdzenie czy wykorzysdano konfigurację DigiScales
                    _Dane_Obiekt.GroupsList = KonfiguracjaGrupyDigiScalesOdczytaj();

                    if (_Dane_Obiekt.GroupsList.Count == 0)
                    {
                        // utworzenie pliku z przykładowymi danymi konfiguracyjnymi

                        // utworzenie przykładowej grupy głównej
                        IYapLanvovo_Group retValue2;
                        retValue2 = new YapLanvovo_Group();
                        // Both sample groups share the same barcode, label and font values and
                        // differ only in ID and description.
                        retValue2.BarCodeMain = "05";
                        retValue2.BarCodeAdditional = "";
                        retValue2.Etykieta1 = "17";
                        retValue2.Etykieta2 = "18";
                        retValue2.ID = "-1";
                        retValue2.InformacjeDodatkoweFont = "2";
                        retValue2.NazwaFont = "2";
                        retValue2.SkladnikiFont = "2";
                        retValue2.Opis = "Grupa domyślna";
                        _Dane_Obiekt.GroupsList.Add(retValue2);

                        // utworzenie przykładowej grupy 1
                        retValue2 = new YapLanvovo_Group();
                        retValue2.BarCodeMain = "05";
                        retValue2.BarCodeAdditional = "";
                        retValue2.Etykieta1 = "17";
                        retValue2.Etykieta2 = "18";
                        retValue2.ID = "1";
                        retValue2.InformacjeDodatkoweFont = "2";
                        retValue2.NazwaFont = "2";
                        retValue2.SkladnikiFont = "2";
                        retValue2.Opis = "Grupa przykładowa";
                        _Dane_Obiekt.GroupsList.Add(retValue2);
                    }

                    // zapis przykładowego pliku konfiguracji
                    KonfiguracjaGrupyZapisz();
                    // Cleared after writing so the groups come only from the XML read that
                    // follows.
                    _Dane_Obiekt.GroupsList.Clear();
                }

                string configFileName;
                // A bare file name, joined to the configuration folder at load time; Grupy_OR.xml
                // replaces it when present, with a warning logged.
                configFileName = _GrupyKonfiguracjaPlik;

                if (File.Exists(_KonfiguracjaSciezka + "\\Grupy_OR.xml"))
                {
                    configFileName = "Grupy_OR.xml";
                    _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Użyto zastępczy plik konfiguracji grup.");
                }

                _XMLKontroler = new XmlDocument();
                _XMLKontroler.Load(_KonfiguracjaSciezka + "\\" + configFileName);
                XmlNode temp;
                // The root must be Groups; otherwise temp is null and the loop throws, failing the
                // whole read.
                temp = _XMLKontroler.SelectSingleNode("Groups");
                foreach (XmlNode kol in temp.SelectNodes("Group"))
                {
                    IYapLanvovo_Group retValue;
                    retValue = new YapLanvovo_Group();

                    // As with devices, a missing required element makes InnerText throw and fails
                    // the whole group read. BarcodeAdditionalID, Description and BarCodeOption are
                    // optional.
                    if (kol.SelectSingleNode("ID").InnerText == null)
                    {
                        throw new Exception("Brak ID dla konfiguracji urządzenia: " + kol.InnerText);
                    }
                    else
                    {
                        retValue.ID = kol.SelectSingleNode("ID").InnerText;
                    }
                    if (kol.SelectSingleNode("BarcodeID").InnerText == null)
                    {
                        _YapLogEventKontroler.DodajBlad("Brak definicji lub wartosci dla sekcji: BarcodeID dla grupy ID: " + retValue.ID + Environment.NewLine + "Grupa została pominieta.");
                        continue;
                    }
                    else
                    {
                        retValue.BarCodeMain = kol.SelectSingleNode("BarcodeID").InnerText;
                    }
                    if (kol.SelectSingleNode("BarcodeAdditionalID") != null)
                    {
                        if (kol.SelectSingleNode("BarcodeAdditionalID").InnerText != "")
                        {
                            // An empty BarcodeAdditionalID is ignored, leaving the group's default
                            // value.
                            retValue.BarCodeAdditional = kol.SelectSingleNode("BarcodeAdditionalID").InnerText;
                        }
                    }
                    if (kol.SelectSingleNode("Label1ID").InnerText == null)
                    {
                        _YapLogEventKontroler.DodajBlad("Brak definicji lub wartosci dla sekcji: Label1ID dla grupy ID: " + retValue.ID + Environment.NewLine + "Grupa została pominieta.");
                        continue;
                    }
                    else
                    {
                        retValue.Etykieta1 = kol.SelectSingleNode("Label1ID").InnerText;
                    }
                    if (kol.SelectSingleNode("Label1ID").InnerText == null)
                    {
                        _YapLogEventKontroler.DodajBlad("Brak definicji lub wartosci dla sekcji: Label1ID dla grupy ID: " + retValue.ID + Environment.NewLine + "Grupa została pominieta.");
                        continue;
                    }
                    else
                    {
                        retValue.Etykieta1 = kol.SelectSingleNode("Label1ID").InnerText;
                    }
                    if (kol.SelectSingleNode("Label2ID").InnerText == null)
                    {
                        _YapLogEventKontroler.DodajBlad("Brak definicji lub wartosci dla sekcji: Label2ID dla grupy ID: " + retValue.ID + Environment.NewLine + "Grupa została pominieta.");
                        continue;
                    }
                    else
                    {
                        retValue.Etykieta2 = kol.SelectSingleNode("Label2ID").InnerText;
                    }
                    if (kol.SelectSingleNode("CommodityNameFont").InnerText == null)
                    {
                        _YapLogEventKontroler.DodajBlad("Brak definicji lub wartosci dla sekcji: CommodityNameFont dla grupy ID: " + retValue.ID + Environment.NewLine + "Grupa została pominieta.");
                        continue;
                    }
                    else
                    {
                        retValue.NazwaFont = kol.SelectSingleNode("CommodityNameFont").InnerText;
                    }
                    if (kol.SelectSingleNode("AdditionalInformationFont").InnerText == null)
                    {
                        _YapLogEventKontroler.DodajBlad("Brak definicji lub wartosci dla sekcji: AdditionalInformationFont dla urządzenia ID: " + retValue.ID + Environment.NewLine + "Grupa została pominieta.");
                        continue;
                    }
                    else
                    {
                        retValue.InformacjeDodatkoweFont = kol.SelectSingleNode("AdditionalInformationFont").InnerText;
                    }
                    if (kol.SelectSingleNode("Label1ID").InnerText == null)
                    {
                        _YapLogEventKontroler.DodajBlad("Brak definicji lub wartosci dla sekcji: Label1ID dla grupy ID: " + retValue.ID + Environment.NewLine + "Grupa została pominieta.");
                        continue;
                    }
                    else
                    {
                        // IngredientsFont must be present; it supplies SkladnikiFont, and a
                        // missing element fails the whole read.
                        retValue.SkladnikiFont = kol.SelectSingleNode("IngredientsFont").InnerText;
                    }
                    // Description, when present, replaces the default text built from the ID, for
                    // example "Grupa 1".
                    retValue.Opis = "Grupa " + retValue.ID;
                    if (kol.SelectSingleNode("Description") != null)
                    {
                        retValue.Opis = kol.SelectSingleNode("Description").InnerText;

                    }
                    if(kol.SelectSingleNode("BarCodeOption") != null)
                    {
                        // Each BarCodeOption/Item needs ID and Prefix or the whole read fails;
                        // IDAdditional is optional and ignored when empty.
                        foreach(XmlNode barCodeOptionNode in kol.SelectSingleNode("BarCodeOption").SelectNodes("Item"))
                        {
                            IYapLanvovo_BarCodeOptionItem barCodeOption = new YapLanvovo_BarCodeOptionItem();
                            barCodeOption.BarCodeMain = barCodeOptionNode.SelectSingleNode("ID").InnerText;
                            if (barCodeOptionNode.SelectSingleNode("IDAdditional") != null)
                            {
                                if(barCodeOptionNode.SelectSingleNode("IDAdditional").InnerText != "")
                                {
                                    barCodeOption.BarCodeAdditional = barCodeOptionNode.SelectSingleNode("IDAdditional").InnerText;
                                }
                            }
                            barCodeOption.Prefix = barCodeOptionNode.SelectSingleNode("Prefix").InnerText;
                            retValue.BarCodeOptionList.Add(barCodeOption);
                        }
                    }

                    // dodanie elementu
                    if (retValue.BarCodeMain != "" && retValue.Etykieta1 != "")
                    {
                        // Only groups with a main barcode and a first label are kept; others are
                        // dropped without a log entry.
                        _Dane_Obiekt.GroupsList.Add(retValue);
                    }
                }
            }
            #endregion

            #region Catch
            catch (Exception ex)
            {
                // przechwycenie wyjątku i komunikacja z zaawansowaną obsługą błędu
                throw new Exception("Błąd odczytu konfiguracji grup: " + ex.Message, ex);
            }
            #endregion
        }
        
        // zapis konfiguracji_grupy
        private void KonfiguracjaGrupyZapisz()
        {

            // Rewrites Grupy.xml from GroupsList; BarcodeAdditionalID and BarCodeOption are not
            // written, which the reader accepts since both are optional.
            if (File.Exists(_GrupyKonfiguracjaSciezka))
            {
                File.Delete(_GrupyKonfiguracjaSciezka);
            }

            _XMLKontroler = new XmlDocument();

            XmlNode docNode = _XMLKontroler.CreateXmlDeclaration("1.0", "UTF-8", null);

            _XMLKontroler.AppendChild(docNode);

            XmlNode masterNode = _XMLKontroler.CreateElement("Groups");

            _XMLKontroler.AppendChild(masterNode);

            XmlNode kol; 
            XmlNode id,barcodeID, label1ID, label2ID, commodityNameFont, ingredientsFont, additionalInformationFont, description;
            foreach (IYapLanvovo_Group gro in _Dane_Obiekt.GroupsList)
            {
                kol = _XMLKontroler.CreateElement("Group");

                id = _XMLKontroler.CreateElement("ID");
                id.AppendChild(_XMLKontroler.CreateTextNode(gro.ID));
                kol.AppendChild(id);
                
                label1ID = _XMLKontroler.CreateElement("Label1ID");
                label1ID.AppendChild(_XMLKontroler.CreateTextNode(gro.Etykieta1));
                kol.AppendChild(label1ID);

                label2ID = _XMLKontroler.CreateElement("Label2ID");
                label2ID.AppendChild(_XMLKontroler.CreateTextNode(gro.Etykieta2));
                kol.AppendChild(label2ID);
                
                barcodeID = _XMLKontroler.CreateElement("BarcodeID");
                barcodeID.AppendChild(_XMLKontroler.CreateTextNode(gro.BarCodeMain));
                kol.AppendChild(barcodeID);
                
                commodityNameFont = _XMLKontroler.CreateElement("CommodityNameFont");
                commodityNameFont.AppendChild(_XMLKontroler.CreateTextNode(gro.NazwaFont));
                kol.AppendChild(commodityNameFont);
                
                ingredientsFont = _XMLKontroler.CreateElement("IngredientsFont");
                ingredientsFont.AppendChild(_XMLKontroler.CreateTextNode(gro.SkladnikiFont));
                kol.AppendChild(ingredientsFont);
                
                additionalInformationFont = _XMLKontroler.CreateElement("AdditionalInformationFont");
                additionalInformationFont.AppendChild(_XMLKontroler.CreateTextNode(gro.InformacjeDodatkoweFont));
                kol.AppendChild(additionalInformationFont);
                
                description = _XMLKontroler.CreateElement("Description");
                description.AppendChild(_XMLKontroler.CreateTextNode(gro.Opis));
                kol.AppendChild(description);
                
                masterNode.AppendChild(kol);
            }

            // Saved as UTF-8, then given full access rights like the device file.
            _XMLKontroler.Save(_GrupyKonfiguracjaSciezka);

            // ustawienie uprawnień pliku
            YapTools.YapPlikKontroler.PlikUstawDostepFull(_GrupyKonfiguracjaSciezka);

            _YapLogEventKontroler.DodajUwage("Zapisano konfiguracje grup.");
        }

        #endregion

        #region "Odczyt/zapis pliku Parametrów"

        /// <summary>
        /// Parses the input file with YapNET.YapNETController and keeps only its configuration
        /// parameters; the rest of that parsed object is not copied.
        /// </summary>
        private void ImportujParametry()
        {
            YapNET.YapNETController tmp_NETController = new YapNET.YapNETController();
            tmp_NETController.DanePlik = _DanePlik;
            tmp_NETController.Importuj();

            _Dane_Obiekt.ConfigParams = ((YapNET.IYapNET_File)tmp_NETController.DaneObiekt).ConfigParams;
            _Dane_Obiekt.Type = YapDataTypes.ConfigPrams;
        }
        #endregion

        #region "Odczyt/zapis pliku Etykiet i parametrów WMI"

        /// <summary>
        /// Takes labels from the YapNET parse of the input file, then writes the configured WMI
        /// number into the first label item whose field name is "Text" plus the configured text ID.
        /// </summary>
        private void ImportujEtykiety()
        {
            YapNET.YapNETController tmp_NETController = new YapNET.YapNETController();
            tmp_NETController.DanePlik = _DanePlik;
            tmp_NETController.Importuj();

            _Dane_Obiekt.LabelList = ((YapNET.IYapNET_File)tmp_NETController.DaneObiekt).LabelList;
            _Dane_Obiekt.Type = YapDataTypes.Label;

            // dodanie generowanych parametrów pochodzenia towaru (WMI) do Etykiet
            string WMInr = "";
            int WMItextInputID = 0;

            // A settings failure is logged with any inner message and the method continues with an
            // empty number and ID 0, so the item searched for becomes "Text0".
            try
            {
                YapC4.Default.Reload();

                WMInr = YapC4.Default.WMINumber;
                WMItextInputID = YapC4.Default.WMILabelTextID;
            }
            catch (Exception ex)
            {
                string message = "";
                message += "Błąd odczytu danych dla pochodzenia WMI: " + ex.Message;
                if (ex.InnerException != null)
                {
                    message += "(" + ex.InnerException.Message + ")";
                }
                _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", message);
            }


            bool kontrol = false;
            // Only the first matching item across all labels is set, in its first text entry;
            // WMILabelTextID 5 targets the field "Text5". The flag stops the outer loop once a
            // match is found.
            foreach (YapNET.IYapNETLabel ln in _Dane_Obiekt.LabelList)
            {
                foreach (YapNET.Items.IYapNETLabelItem tmp in ln.ItemsList)
                {
                    if (tmp.FieldName == "Text" + WMItextInputID.ToString())
                    {
                        tmp.TextList[0].Text = WMInr;
                        kontrol = true;
                        break;
                    }
                }

                if (kontrol)
                {
                    break;
                }
            }


        }

        /// <summary>
        /// Parses the input with YapNET.YapNETController and keeps only its preset key list.
        /// </summary>
        private void ImportujKlawiature()
        {
            YapNET.YapNETController tmp_NETController = new YapNET.YapNETController();
            tmp_NETController.DanePlik = _DanePlik;
            tmp_NETController.Importuj();

            _Dane_Obiekt.PresetKeyList = ((YapNET.IYapNET_File)tmp_NETController.DaneObiekt).PresetKeyList;
            _Dane_Obiekt.Type = YapDataTypes.PresetKeys;
        }
        #endregion

        #region "Odczyt/zapis pliku PlayList"

        /// <summary>
        /// Same folder and name as DanePlik with extension .tmp: "C:\in\PL_01.xml" gives
        /// "C:\in\PL_01.tmp".
        /// </summary>
        private string GenerujPlikNazwaTmp()
        {
            string sciezka = Path.GetDirectoryName(_DanePlik);
            string rozszerzenie = Path.GetExtension(_DanePlik);
            string nazwa = Path.GetFileNameWithoutExtension(_DanePlik);
            return string.Empty + sciezka + "\\" + nazwa + ".tmp";
        }

        /// <summary>
        /// Deletes the .tmp sibling of the input, then reads the playlist XML: root File, its Type
        /// parsed to YapDataTypes, Devices/DeviceID, and Data/Item entries dispatched by Name.
        /// </summary>
        private void ImportujPlayList()
        {
            string configFileName = GenerujPlikNazwaTmp();

            if (File.Exists(configFileName))
            {
                File.Delete(configFileName);
            }

            configFileName = _DanePlik;

            _XMLKontroler = new XmlDocument();
            _XMLKontroler.Load(configFileName);
            XmlNode temp;
            temp = _XMLKontroler.SelectSingleNode("File");

            string type;
            type = temp.SelectSingleNode("Type").InnerText;
            try
            {
                // An unknown Type is reported with its text instead of the Enum.Parse message.
                _Dane_Obiekt.Type = (YapDataTypes)Enum.Parse(typeof(YapDataTypes), type);
            }
            catch
            {
                throw new Exception("Nieznany typ danych: " + type);
            }

            // Devices/DeviceID must exist or the read throws; the value also picks the device
            // whose PLU playlist is backed up below.
            _Dane_Obiekt.PlayList.DeviceID = temp.SelectSingleNode("Devices").SelectSingleNode("DeviceID").InnerText;

            foreach (XmlNode xn in temp.SelectSingleNode("Data").SelectNodes("Item"))
            {
                string node;
                node = xn.SelectSingleNode("Name").InnerText;
                // Each known name fills one list; any other name throws and stops the playlist
                // import, which Importuj logs.
                switch (node)
                {
                    case "FullScreenPlayList":
                        _Dane_Obiekt.PlayList.FullScreenPlayList = XMlImportujScreenPlayList(xn.SelectSingleNode("Items"));
                        break;
                    case "ContextScreenPlayList":
                        _Dane_Obiekt.PlayList.ContextScreenPlayList = XMlImportujScreenPlayList(xn.SelectSingleNode("Items"));
                        break;
                    case "PluPlayList":
                        // The PLU list is also backed up for the device whose DeviceID matches the
                        // playlist; if none matches, Find returns null and the backup fails inside
                        // its own handler, which only logs.
                        _Dane_Obiekt.PlayList.PluPlayListList = XMlImportujPLUPlayList(xn.SelectSingleNode("Items"));

                        // tworzenie kopii playlisty dla PLU
                        BackUpPlayListForPLU(_Dane_Obiekt.PlayList.PluPlayListList, _Dane_Obiekt.DeviceList.Find(d => d.DeviceID == _Dane_Obiekt.PlayList.DeviceID));

                        break;
                    default:
                        throw new Exception("Nieznanna playlista: " + node);
                }
            }
        }

        // tworzenie kopii zapasowej play list dla plu
        private void BackUpPlayListForPLU(List<IYapLanvovo_PlayListPLUItem> PlayListPLU, IYapLanvovo_Device Device)
        {
            // sciezka plikow tymczasowych i pliku dla plu
            string backUpPath = "";
            // Backups are kept under the configuration folder in PlayListPluTmp, then a folder per
            // DeviceID, then PLU; each level is created when missing.
            backUpPath = _KonfiguracjaSciezka + "\\" + "PlayListPluTmp\\";
            string backUpFile = "PluPlayList.tmp";

            try
            {
                // sprawdzenie czy istnieje katalog plikow tymczasowych
                if (!Directory.Exists(backUpPath))
                {
                    Directory.CreateDirectory(backUpPath);
                }

                // sprawdznie czy istnieje katalog dla urżądzenia
                backUpPath = backUpPath + "\\" + Device.DeviceID;
                if (!Directory.Exists(backUpPath))
                {
                    Directory.CreateDirectory(backUpPath);
                }

                // sprawdzenie czy istnieje katalog dla plikow tymczasowych play list dla plu
                backUpPath = backUpPath + "\\" + "PLU";
                if (!Directory.Exists(backUpPath))
                {
                    Directory.CreateDirectory(backUpPath);
                }

                //usuniecie pliku z playlistą dla plu.
                try
                {
                    // Every file in the device's PLU folder is deleted first, with errors ignored,
                    // so the folder holds only the media of the current playlist.
                    var backUpInfo = new DirectoryInfo(backUpPath);

                    foreach (FileInfo file in backUpInfo.GetFiles())
                    {
                        file.Delete();
                    }
                }
                catch { }
                

                // tworzenie pliku kopii zapasowej
                _XMLKontroler = new XmlDocument();

                XmlNode docNode = _XMLKontroler.CreateXmlDeclaration("1.0", "UTF-8", null);

                _XMLKontroler.AppendChild(docNode);

                XmlNode masterNode = _XMLKontroler.CreateElement("File");

                _XMLKontroler.AppendChild(masterNode);

                // zapis kopii
                XmlNode item = null;
                XmlNode itemSection = null;
                XmlNode itemSectionItem = null;
                string destFileName = "";

                // Each entry's video and HTML files are copied into the folder under their file
                // names and the copy paths written to PluPlayList.tmp; an empty source path is
                // written as empty. File.Copy does not overwrite, so two entries with the same
                // file name throw and the handler logs and stops.
                foreach (IYapLanvovo_PlayListPLUItem pliki in PlayListPLU)
                {
                    item = _XMLKontroler.CreateElement("Item");
                    masterNode.AppendChild(item);

                    destFileName = "";
                    if (pliki.VideoFile != "")
                    {
                        destFileName = backUpPath + "\\" + Path.GetFileName(pliki.VideoFile);
                        System.IO.File.Copy(pliki.VideoFile, destFileName);
                    }
                    itemSection = _XMLKontroler.CreateElement("VideoFile");
                    itemSection.AppendChild(_XMLKontroler.CreateTextNode(destFileName));
                    item.AppendChild(itemSection);

                    destFileName = "";
                    if (pliki.HtmlFile != "")
                    {
                        destFileName = backUpPath + "\\" + Path.GetFileName(pliki.HtmlFile);
                        System.IO.File.Copy(pliki.HtmlFile, destFileName);
                    }
                    itemSection = _XMLKontroler.CreateElement("HtmlFile");
                    itemSection.AppendChild(_XMLKontroler.CreateTextNode(destFileName));
                    item.AppendChild(itemSection);


                    itemSection = _XMLKontroler.CreateElement("BarcodeList");
                    item.AppendChild(itemSection);
                    // Barcodes are written as the raw texts from the playlist;
                    // RestorePlayListForPlu turns them into PLU keys.
                    foreach (string i in pliki.PluList)
                    {
                        itemSectionItem = _XMLKontroler.CreateElement("Item");
                        itemSectionItem.AppendChild(_XMLKontroler.CreateTextNode(i));
                        itemSection.AppendChild(itemSectionItem);
                    }


                    

                }

                // The index file is written last, so a failed copy leaves no new index in the
                // folder.
                _XMLKontroler.Save(backUpPath + "\\" + backUpFile);
            }
            catch (Exception ex)
            {
                // Errors are logged against DanePlik and not rethrown, so a failed backup does not
                // stop the playlist import.
                string message = "Błąd wykonania kopi play listy dla plu: " + ex.Message;

                _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, _DanePlik, "", "", message);

            }
        }

        // przywrócenie kopii zapasowej play listy dla PLU
        private Hashtable RestorePlayListForPlu(IYapLanvovo_Device Device)
        {
            // Maps PLU number text to a playlist item holding that one PLU; empty when the backup
            // file is missing or unreadable.
            Hashtable result = new Hashtable();

            // sciezka pliku tymczasowego i pliku dla plu
            string backUpPath = "";
            backUpPath = _KonfiguracjaSciezka + "\\" + "PlayListPluTmp";
            backUpPath = backUpPath + "\\" + Device.DeviceID;
            backUpPath = backUpPath + "\\" + "PLU";

            string backUpFile = "PluPlayList.tmp";

            try
            {
                if (File.Exists(backUpPath + "\\" + backUpFile))
                {
                    // tworzenie pliku kopii zapasowej
                    _XMLKontroler = new XmlDocument();

                    _XMLKontroler.Load(backUpPath + "\\" + backUpFile);

                    // pobranie node bazowego
                    XmlNode fileXmlNode = _XMLKontroler.SelectSingleNode("File");

                    string URLVideo = "";
                    string URLHtml = "";
                    string PluCode = "";
                    long plu = 0;
                    string EAN = "";
                    string PluText = "";

                    foreach (XmlNode item in fileXmlNode.SelectNodes("Item"))
                    {
                        URLVideo = item.SelectSingleNode("VideoFile").InnerText;
                        URLHtml = item.SelectSingleNode("HtmlFile").InnerText;

                        IYapLanvovo_PlayListPLUItem tmpPlayListPLUItem = null;

                        foreach (XmlNode barcodeItem in item.SelectSingleNode("BarcodeList").SelectNodes("Item"))
                        {
                            PluText = barcodeItem.InnerText;

                            tmpPlayListPLUItem = new YapLanvovo_PlayListPLUItem();
                            tmpPlayListPLUItem.HtmlFile = URLHtml;
                            tmpPlayListPLUItem.VideoFile = URLVideo;

                            // Twelve zeros are put in front so the INSCALES offsets apply:
                            // characters 12-13 are the barcode's first two digits. Example:
                            // "2200421234567" gives prefix "22", code "0042" and key "42". A
                            // barcode shorter than seven characters makes Substring throw.
                            EAN = "000000000000" + PluText;
                            string prefix = EAN.Substring(12, 2);

                            PluCode = EAN.Substring(15, 4);
                            if (prefix == "22")
                            {
                                PluCode = EAN.Substring(14, 4);
                            }
                            if (prefix == "20")
                            {
                                PluCode = EAN.Substring(16, 4);
                            }

                            tmpPlayListPLUItem.PluList.Add(PluCode);

                            // Convert.ToInt64 drops leading zeros so keys match numeric PLU
                            // values. A duplicate key makes Hashtable.Add throw; the catch logs it
                            // and the entries added so far are returned.
                            plu = Convert.ToInt64(PluCode);
                            result.Add(plu.ToString(), tmpPlayListPLUItem);

                        }

                    }

                }
            }
            catch (Exception ex)
            {
                // Logged as a warning with the device address; the partly filled table is still
                // returned.
                _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, _DanePlik, Device.Adres, "", "Błąd odczytu playlisty dla PLU: " + ex.Message);

            }

            return result;

        }

        /// <summary>
        /// Reads each Item of a screen playlist section; a missing element or a value that does not
        /// parse as a date or integer throws, wrapped with the section kind.
        /// </summary>
        private List<IYapLanvovo_PlayListScreenItem> XMlImportujScreenPlayList(XmlNode XMLSekcja)
        {
            List<IYapLanvovo_PlayListScreenItem> result = new List<IYapLanvovo_PlayListScreenItem>();

            try
            {
                IYapLanvovo_PlayListScreenItem playListItem;
                foreach (XmlNode xn in XMLSekcja.SelectNodes("Item"))
                {
                    playListItem = new YapLanvovo_PlayListScreenItem();

                    // DateTime.Parse uses the current culture, so date text must follow the
                    // machine's date format.
                    playListItem.EndDateTime = DateTime.Parse(xn.SelectSingleNode("EndDateTime").InnerText);
                    playListItem.StartDateTime = DateTime.Parse(xn.SelectSingleNode("StartDateTime").InnerText);
                    playListItem.FileNumber = int.Parse(xn.SelectSingleNode("FileNumber").InnerText);
                    playListItem.HtmlFile = xn.SelectSingleNode("HtmlFile").InnerText;
                    playListItem.VideoFile = xn.SelectSingleNode("VideoFile").InnerText;
                    playListItem.Delay = int.Parse(xn.SelectSingleNode("Delay").InnerText);

                    result.Add(playListItem);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd generowanie listy pozycji z dla playlisty (Screen): " + ex.Message + Environment.NewLine, ex);
            }

            return result;

        }

        /// <summary>
        /// Each Item gives HTML and video paths plus the barcode texts of its BarcodeList, kept as
        /// text; a missing element throws, wrapped with the section kind.
        /// </summary>
        private List<IYapLanvovo_PlayListPLUItem> XMlImportujPLUPlayList(XmlNode XMLSekcja)
        {
            List<IYapLanvovo_PlayListPLUItem> result = new List<IYapLanvovo_PlayListPLUItem>();

            try
            {
                IYapLanvovo_PlayListPLUItem playListItem;
                foreach (XmlNode xn in XMLSekcja.SelectNodes("Item"))
                {
                    playListItem = new YapLanvovo_PlayListPLUItem();

                    playListItem.HtmlFile = xn.SelectSingleNode("HtmlFile").InnerText;
                    playListItem.VideoFile = xn.SelectSingleNode("VideoFile").InnerText;

                    foreach (XmlNode li in xn.SelectSingleNode("BarcodeList").SelectNodes("Item"))
                    {
                        playListItem.PluList.Add(li.InnerText);
                    }
                    
                    result.Add(playListItem);
                }


            }
            catch (Exception ex)
            {
                throw new Exception("Błąd generowanie listy pozycji z dla playlisty (PLU): " + ex.Message + Environment.NewLine, ex);
            }

            return result;

        }

        #endregion

        #endregion
        #endregion

        #region "IYapDataObjectKontroler"

        #region "Propercje IYapDataObjectKontroler"

        // obsługa obiektu danych
        public IYapDataObjectFile DaneObiekt
        {
            get
            {
                // When no data object exists, one is created but null is returned for this call;
                // the next read returns the new object.
                IYapDataObjectFile result = null;

                if (_Dane_Obiekt == null)
                {
                    _Dane_Obiekt = new YapLanvovo_File();
                    return result;
                }

                switch (_DaneInterfaceTyp)
                {
                    case YapDataFileTypes.Brarito_DigiScales_V1:
                    case YapDataFileTypes.Brarito_DigiScales_V2:
                    case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                        // The returned object is told its interface type on every read, so the
                        // value is current even after the setter replaced it.
                        result = _Dane_Obiekt;
                        ((YapLanvovo_File)result).DaneInterfaceUstaw = _DaneInterfaceTyp;
                        break;
                    default:
                        throw new Exception("Zły format danych.");
                }

                return result;
            }
            set {
                switch (_DaneInterfaceTyp)
                {
                    case YapDataFileTypes.Brarito_DigiScales_V1:
                    case YapDataFileTypes.Brarito_DigiScales_V2:
                    case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                        // Only a YapLanvovo_File can be assigned; any other implementation makes
                        // the cast throw InvalidCastException.
                        _Dane_Obiekt = (YapLanvovo_File)value;
                        break;
                    default:
                        throw new Exception("Zły format danych.");
                }
            }
        }
        /// <summary>
        /// Plain path holder; nothing is checked when it is set, so a missing file is only found by
        /// the importers.
        /// </summary>
        public string DanePlik
        {
            get { return _DanePlik; }
            set {
                _DanePlik = value;
                
            }
        } 

        #endregion

        #region "Metody IYapDataObjectKontroler"

        // ekportuj informacje o urządzeniach
        public void Ekportuj()
        {
            // Runs only when the data object's command is Read. Importuj sets it to Write, so
            // after an import this method does nothing unless the command is changed elsewhere.
            if (_Dane_Obiekt.Polecenie == YapDataActionTypes.Read)
            {
                YapNET.IYapNET_File tmpYapNET;
                // The export is a YapNET file with a new GUID, the data type, a device list mapped
                // from configured devices, preset keys and report data; YapNETController.Ekportuj
                // writes it to the same DanePlik.
                tmpYapNET = new YapNET.YapNET_File();

                tmpYapNET.DaneInterface = _Dane_Obiekt.DaneInterface;
                tmpYapNET.GUID = Guid.NewGuid().ToString();
                ((IYapDataObjectFile)tmpYapNET).Type = _Dane_Obiekt.Type;

                YapNET.IYapNETDevice dev;
                foreach (IYapLanvovo_Device tmp in _Dane_Obiekt.DeviceList)
                {
                    dev = new YapNET.YapNETDevice();
                    dev.Firmware = tmp.Firmware;
                    dev.IP = tmp.Adres;
                    dev.Interface = tmp.Interface.ToString();
                    // Every exported device gets the same fixed manufacturer text and its address
                    // as IP.
                    dev.Manufacturer = "DIGI";
                    dev.Model = tmp.Model;
                    dev.Name = tmp.Nazwa;
                    tmpYapNET.DeviceList.Add(dev);
                }

                tmpYapNET.PresetKeyList = _Dane_Obiekt.PresetKeyList;
                tmpYapNET.ReportData = _Dane_Obiekt.ReportData;

                YapNET.YapNETController yp = new YapNET.YapNETController();
                yp.DaneObiekt = (IYapDataObjectFile)tmpYapNET;
                yp.DanePlik = _DanePlik;
                yp.Ekportuj();



            }

        }

        // importuj informacje o urządzeniach
        public void Importuj()
        {

            // pobranie typu pliku
            _DaneTyp = YapDataTypes.Unknown;

            // Set to Write before anything else, which also turns Ekportuj into a no-op for this
            // object.
            _Dane_Obiekt.Polecenie = YapDataActionTypes.Write;

            // zaczytanie konfiguracji
            KonfiguracjaOdczytaj();


            // wykrywanie typu pliku
            string file_temp = "";
            // Detection uses the upper-cased name without extension and tests prefixes with
            // IndexOf(...) == 0; "lab_01.xml" becomes "LAB_01" and is a label file. The REQ branch
            // keeps _DaneTyp Unknown, so no import case runs for it.
            file_temp = Path.GetFileNameWithoutExtension(_DanePlik).ToUpper();


            // sprawdzenie czy plik ma numer plus (import na żądanie)
            if (file_temp.IndexOf("REQ") == 0)
            {
                // obslugai plików Request
                RequestWykonaj();
            }

            // klawisz klasy
            else if (file_temp.IndexOf("KYB_") == 0)
            {
                // Files starting KYB_, LAB_, CFG_ or CLR_ are recognised in every format; the
                // import itself is done by YapNET.YapNETController.
                _DaneTyp = YapDataTypes.PresetKeys;
            }

            // etykieta
            else if (file_temp.IndexOf("LAB_") == 0)
            {
                _DaneTyp = YapDataTypes.Label;
            }

            // parametry
            else if (file_temp.IndexOf("CFG_") == 0)
            {
                _DaneTyp = YapDataTypes.ConfigPrams;
            }

            // działania dla plików CLR
            else if (file_temp.IndexOf("CLR_") == 0)
            {
                _DaneTyp = YapDataTypes.Clear;
            }

            // działania dla plików PLU na wyjatkiem plików PLU_0000 w formacie Digiscales
            else if (((_DaneInterfaceTyp == YapDataFileTypes.Brarito_DigiScales_V1) && ((file_temp.IndexOf("PLU_") == 0) || (file_temp.IndexOf("INSCALES") == 0))) || (file_temp.IndexOf("INSCALES2") == 0))
            {
                // PLU is chosen for names starting PLU_ or INSCALES in the Brarito_DigiScales_V1
                // format, or starting INSCALES2 in any format, so a Brarito_DigiScales_V2 file is
                // imported as PLU only under an INSCALES2 name.
                _DaneTyp = YapDataTypes.PLU;
            }
            else if (
                (
                    (_DaneInterfaceTyp == YapDataFileTypes.Brarito_InScalesInSklad_V1)) && (
                    (file_temp.IndexOf("INSCALES") == 0) || (file_temp.IndexOf("SCALEOK") == 0)
                    )
            )
            {
                // For Brarito_InScalesInSklad_V1, names starting INSCALES or SCALEOK are PLU data,
                // so either the data file or its marker file can trigger the import.
                _DaneTyp = YapDataTypes.PLU;
            }

            // działania dla playlist
            else if (
                (
                    _DaneInterfaceTyp == YapDataFileTypes.Brarito_InScalesInSklad_V1)
                    && (file_temp.IndexOf("PL_") == 0
                )
            )
            {
                // PL_ names are playlists only in the Brarito_InScalesInSklad_V1 format; a name
                // that matches no rule keeps _DaneTyp Unknown, and no import case runs.
                _DaneTyp = YapDataTypes.PlayList;
            }

            // import danych wejściowych
            switch (_DaneTyp)
            {
                // plu
                case YapDataTypes.PLU:

                    // import informacji o pochodzeniu PLU
                    if (YapC4.Default.TraceabilityEnable)
                    {
                        // The origin list is loaded once per import, before the importer runs, and
                        // then looked up for each record.
                        _PochodzeniePLUList = ImportujPLUPochodzenie();
                    }
                    
                    switch (_DaneInterfaceTyp)
                    {
                        // digi scales v1
                        case YapDataFileTypes.Brarito_DigiScales_V1:
                            try
                            {
                                // Import errors are logged with the file name and not rethrown, so
                                // RaportGeneruj still runs and moves the file.
                                ImportujDigiScales_V1_ZPliku();
                            }
                            catch (Exception ex)
                            {
                                _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, file_temp, "", "", "Błąd importu: " + ex.Message);
                            }
                            break;
                        // digi scales v2
                        case YapDataFileTypes.Brarito_DigiScales_V2:
                            try
                            {
                                ImportujDigiScales_V2_ZPliku();
                            }
                            catch (Exception ex)
                            {
                                _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, file_temp, "", "", "Błąd importu: " + ex.Message);
                            }
                            break;
                        // inscale in sklad
                        case YapDataFileTypes.Brarito_InScalesInSklad_V1:

                            // The INSCALES.LAST importer runs only when the name is exactly
                            // INSCALES or SCALEOK and both INSCALES.LAST and SCALEOK exist in the
                            // input folder; otherwise PLU import does nothing and nothing is
                            // logged.
                            string dir = Path.GetDirectoryName(_DanePlik);
                            if (Path.GetFileNameWithoutExtension(file_temp) == "INSCALES" || Path.GetFileNameWithoutExtension(file_temp) == "SCALEOK")
                            {
                                if (File.Exists(dir + "\\INSCALES.LAST") && File.Exists(dir + "\\SCALEOK"))
                                {
                                    try
                                    {
                                        ImportujInScaleInSkladZPlikuV2();
                                    }
                                    catch (Exception ex)
                                    {
                                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, file_temp, "", "", "Błąd importu: " + ex.Message);
                                    }
                                }
                            }
                    
                            break;
                    }

                    // przywrócenie playlisty dla plików plu
                    Hashtable hashTable = null;
                    // Playlist backups are restored after every PLU import attempt: one Hashtable
                    // per device with a non-empty DeviceID, stored under that DeviceID.
                    _Dane_Obiekt.PlayListForPlu.Clear();
                    foreach (IYapLanvovo_Device dev in _Dane_Obiekt.DeviceList)
                    {
                        if (dev.DeviceID != "")
                        {
                            hashTable = RestorePlayListForPlu(dev);
                            _Dane_Obiekt.PlayListForPlu.Add(dev.DeviceID, hashTable);
                        }
                    }

                    break;

                // klawisz
                case YapDataTypes.PresetKeys:
                    try
                    {
                        // Keys, labels, parameters, playlists and clear commands each log their
                        // own errors with the file name and carry on.
                        ImportujKlawiature();
                    }
                    catch (Exception ex)
                    {
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, file_temp, "", "", "Błąd importu: " + ex.Message);
                    }
                    break;

                // etykieta
                case YapDataTypes.Label:
                    try
                    {
                        ImportujEtykiety();
                    }
                    catch (Exception ex)
                    {
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, file_temp, "", "", "Błąd importu: " + ex.Message);
                    }
                    break;

                // parametry
                case YapDataTypes.ConfigPrams:
                    try
                    {
                        ImportujParametry();
                    }
                    catch (Exception ex)
                    {
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, file_temp, "", "", "Błąd importu: " + ex.Message);
                    }
                    break;

                // playlist
                case YapDataTypes.PlayList:
                    try
                    {
                        ImportujPlayList();
                    }
                    catch (Exception ex)
                    {
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, file_temp, "", "", "Błąd importu: " + ex.Message);
                    }
                    break;

                // clear
                case YapDataTypes.Clear:

                    try
                    {
                        ImportujPolecenieCLEAR();
                    }
                    catch (Exception ex)
                    {
                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, file_temp, "", "", "Błąd importu: " + ex.Message);
                    }
                    break;
                
                // intescale
                case YapDataTypes.KeyboardImages:
                // KeyboardImages and Text need no import; Unknown matches no case.
                case YapDataTypes.Text:
                    break;
            }
        }

        // importuj pochodzenie towaru dla Plu
        private IList<String> ImportujPLUPochodzenie()
        {
            // Reads the file at TraceabilityFilePath one PLU per line, normalised through Int32 so
            // "0042" becomes "42", skipping empty lines. A missing file or any error, including a
            // non-numeric line, is logged and the list read so far returned.
            IList<string> result = new List<string>();
            
            _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Import listy plu z pochodzeniem towaru.");

            // Settings are reloaded so the file path is read fresh.
            YapC4.Default.Reload();
            string sciezka = YapC4.Default.TraceabilityFilePath;
            
            _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Plik: " + sciezka + ".");

            string pluLine = "";

            try
            {
                if (File.Exists(sciezka))
                {
                    using (TextReader tr = File.OpenText(sciezka))
                    {
                        while ((pluLine = tr.ReadLine()) != null)
                        {
                            if (pluLine != "")
                            {
                                result.Add(Convert.ToInt32(pluLine).ToString());
                            }
                        }
                    }

                    _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Zaimportowano: " + result.Count.ToString() + " danych o pochodzeniu.");
                }
                else
                {
                    _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", "Brak pliku z listą PLU dla pochodzenia towaru: " + sciezka + ".");
                }
             }
            catch(Exception ex)
            {
                _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", "Błąd importu pliku z listą PLU dla pochodzenia towaru: " + ex.Message + ".");
            }

            return result;
        }

        // importuj kasowanie obiektów
        private void ImportujPolecenieCLEAR()
        {
            YapNET.YapNETController tmpYapNET = new YapNET.YapNETController();
            tmpYapNET.DanePlik = _DanePlik;
            // The clear command is parsed by YapNETController; only its ClearDataType and first
            // device are used here.
            tmpYapNET.Importuj();

            _Dane_Obiekt.ClearDataType = ((YapNET.IYapNET_File)tmpYapNET.DaneObiekt).ClearDataType;
            _Dane_Obiekt.Type = YapDataTypes.Clear;

            // obsługa urządzen z listy importu
            YapNET.IYapNETDevice tmpDev = ((YapNET.IYapNET_File)tmpYapNET.DaneObiekt).DeviceList[0];

            // The first configured device that is online and has the address of the file's first
            // device is kept; DeviceList then holds only that device, or nothing when none
            // matches. A file without devices makes the index above throw, which Importuj logs.
            IYapLanvovo_Device znalezione = null;
            foreach (IYapLanvovo_Device dev in _Dane_Obiekt.DeviceList)
            {
                if (dev.OnLine && dev.Adres == tmpDev.IP)
                {
                    znalezione = dev;
                    break;
                }
            }

            _Dane_Obiekt.DeviceList.Clear();
            if (znalezione != null)
            {
                _Dane_Obiekt.DeviceList.Add(znalezione);
            }

            // Extra devices in the file are ignored, with a warning naming the matched device or
            // the requested address.
            if (((YapNET.IYapNET_File)tmpYapNET.DaneObiekt).DeviceList.Count > 1)
            {
                _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "W pliku znajduje się wiecej urządzeń. Kasowanie danych dostepne jest tylko dla pierwszego urządzenia (" + (znalezione != null ? znalezione.Nazwa + " - " + znalezione.Adres : tmpDev.IP) + ").");
            }
        }
        #region "Propedury prywatne IYapDataObjectKontroler.Importuj"

        // obsługa plików request
        private void RequestWykonaj()
        {
        }

        #endregion

        // raport danych wyjścioych
        public void RaportGeneruj(List<IYapLogStatus> Dane)
        {
            // End time is taken first so the user report can print it. Dane holds one status per
            // failure, so any entry marks the run as failed.
            _Stop = DateTime.Now;

            _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "####.");
            _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "#### Logowanie stanu operacji.");
            _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "####.");

            // obsługa danych wyjściowych
            if (Dane.Count != 0)
            {
                _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Komunikacja zakończona z błędami.");
                foreach (IYapLogStatus dan in Dane)
                {
                    // Each failure is logged as an error with its file, device ID and device name.
                    _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, dan.PlikNazwa, dan.UrzadzenieID, dan.UrzadzenieNazwa, "Komunikacja zakończona z błędami.");
                }
            }
            else
            {
                _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Komunikacja zakończona bez błędów.");
            }

            // generowanie raportu użytkownika
            RaportUserGeneruj(Dane);

            // przeniesienie pliku
            if (Dane.Count == 0)
            {
                // No failures: the input gets the _ok suffix in the move step.
                DanePrzenies(false);
            }
            else
            {
                // Any failure: the input gets the _err suffix, except playlists, which stay in
                // place.
                DanePrzenies(true);
            }

            _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "#### Operacja zakończona.");
        }

        #region "Propedury prywatne IYapDataObjectKontroler.RaportGeneruj"

        // przeniesienie danych po wykonaniu
        private void DanePrzenies(bool CzyBlad)
        {
            string DaneDoPliku;
            string DaneDoPlikuTmp;
            try
            {

                // Only the three supported formats are handled; what happens depends on _DaneTyp
                // set by Importuj, so this must follow Importuj on the same object.
                switch (_DaneInterfaceTyp)
                {
                    // Plik Brarito_DigiScales
                    case YapDataFileTypes.Brarito_DigiScales_V1:
                    case YapDataFileTypes.Brarito_DigiScales_V2:
                    case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                        switch (_DaneTyp)
                        {
                            // dla zwykłego tekstu
                            case YapDataTypes.Text:
                            case YapDataTypes.KeyboardImages:
                                break;
                            // plu
                            case YapDataTypes.PLU:
                                // PLU input moves only when a SCALEOK marker exists in the input
                                // folder: DanePlik goes to KatalogTmp as INSCALES_ok or
                                // INSCALES_err, then the marker is deleted. Without a marker the
                                // input stays where it is.
                                if (File.Exists(Path.GetDirectoryName(_DanePlik) + "\\SCALEOK"))
                                {
                                    DaneDoPlikuTmp = "INSCALES";
                                    DaneDoPliku = _YapArgs.KatalogTmp + "\\" + DaneDoPlikuTmp;
                                    DanePrzeniesPlik(CzyBlad, _DanePlik, DaneDoPliku);

                                    DaneDoPlikuTmp = "SCALEOK";
                                    string tmpScaleOk = (Path.GetDirectoryName(_DanePlik) + "\\" + DaneDoPlikuTmp);
                                    DaneUsunPlik(tmpScaleOk);
                                }
                                break;
                            // klawisz
                            case YapDataTypes.PresetKeys:
                                // Key, parameter, label and clear files move to KatalogTmp under
                                // their own name plus _ok or _err; "CFG_01.xml" becomes
                                // "CFG_01.xml_ok".
                                DaneDoPliku = _YapArgs.KatalogTmp + "\\" + Path.GetFileName(_DanePlik);
                                DanePrzeniesPlik(CzyBlad, _DanePlik, DaneDoPliku);
                                break;
                            // Config parametry
                            case YapDataTypes.ConfigPrams:
                                DaneDoPliku = _YapArgs.KatalogTmp + "\\" + Path.GetFileName(_DanePlik);
                                DanePrzeniesPlik(CzyBlad, _DanePlik, DaneDoPliku);
                                break;
                            // Etykiety i parametry WMI
                            case YapDataTypes.Label:
                                DaneDoPliku = _YapArgs.KatalogTmp + "\\" + Path.GetFileName(_DanePlik);
                                DanePrzeniesPlik(CzyBlad, _DanePlik, DaneDoPliku);
                                break;
                            // Kasowanie danych
                            case YapDataTypes.Clear:
                                DaneDoPliku = _YapArgs.KatalogTmp + "\\" + Path.GetFileName(_DanePlik);
                                DanePrzeniesPlik(CzyBlad, _DanePlik, DaneDoPliku);
                                break;
                            // Playlist
                            case YapDataTypes.PlayList:
                                
                                DaneDoPliku = _YapArgs.KatalogTmp + "\\" + Path.GetFileName(_DanePlik);
                                // A failed playlist run leaves the input and every media file
                                // untouched.
                                if (CzyBlad)
                                {
                                    break;
                                }
                                DanePrzeniesPlik(CzyBlad, _DanePlik, DaneDoPliku);


                                // After a successful run the input is moved and every HTML and
                                // video file named in the three playlists is deleted from its
                                // source path; the copies made by BackUpPlayListForPLU remain.
                                _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Kasowanie pliku: " + _DanePlik);

                                string deletedFile;
                                // File.Delete does nothing for a missing file but throws for a
                                // missing folder or locked file, which is wrapped below and stops
                                // the remaining deletions.
                                foreach (IYapLanvovo_PlayListScreenItem playListIteml in _Dane_Obiekt.PlayList.FullScreenPlayList)
                                {
                                    if (playListIteml.HtmlFile != "")
                                    {
                                        deletedFile = playListIteml.HtmlFile;
                                        File.Delete(deletedFile);
                                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Kasowanie pliku: " + deletedFile);
                                    }
                                    if (playListIteml.VideoFile != "")
                                    {
                                        deletedFile = playListIteml.VideoFile;
                                        File.Delete(deletedFile);
                                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Kasowanie pliku: " + deletedFile);
                                    }
                                }
                                foreach (IYapLanvovo_PlayListScreenItem playListIteml in _Dane_Obiekt.PlayList.ContextScreenPlayList)
                                {
                                    if (playListIteml.HtmlFile != "")
                                    {
                                        deletedFile = playListIteml.HtmlFile;
                                        File.Delete(deletedFile);
                                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Kasowanie pliku: " + deletedFile);
                                    }
                                    if (playListIteml.VideoFile != "")
                                    {
                                        deletedFile = playListIteml.VideoFile;
                                        File.Delete(deletedFile);
                                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Kasowanie pliku: " + deletedFile);
                                    }
                                }
                                foreach (IYapLanvovo_PlayListPLUItem playListIteml in _Dane_Obiekt.PlayList.PluPlayListList)
                                {
                                    if (playListIteml.HtmlFile != "")
                                    {
                                        deletedFile = playListIteml.HtmlFile;
                                        File.Delete(deletedFile);
                                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Kasowanie pliku: " + deletedFile);
                                    }
                                    if (playListIteml.VideoFile != "")
                                    {
                                        deletedFile = playListIteml.VideoFile;
                                        File.Delete(deletedFile);
                                        _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Kasowanie pliku: " + deletedFile);
                                    }
                                }

                                break;
                            default:
                                break; ;
                        }
                        break;
                    default:
                        throw new Exception("Błąd formatu danych dla przeniesienia pliku: " + _DaneInterfaceTyp.ToString());
                }

            }
            catch (Exception ex)
            {
                // Any failure in moving or deleting is rethrown with the original as inner
                // exception, so RaportGeneruj fails after the user report was written.
                throw new Exception("Błąd przeniesienia danych: " + ex.Message, ex);
            }
        }

        // przeniesienie pliku po wykonaniu
        private void DanePrzeniesPlik(bool CzyBlad, string PlikIn, string PlikOut)
        {
            // The suffix is appended to the full target name, so "INSCALES" becomes "INSCALES_ok"
            // or "INSCALES_err".
            if (CzyBlad)
            {
                PlikOut = PlikOut + "_err";
            }
            else
            {
                PlikOut = PlikOut + "_ok";
            }

            if (File.Exists(PlikOut))
            {
                // A read-only attribute is cleared before an existing target is deleted, since
                // File.Delete refuses read-only files.
                File.SetAttributes(PlikOut, File.GetAttributes(PlikOut) & ~FileAttributes.ReadOnly);
                File.Delete(PlikOut);
            }

            // In debug mode the input is always copied and stays in place; otherwise a file named
            // INSCALES, with any extension, is copied and every other file moved.
            if (_YapArgs.DebugMode)
            {
                File.Copy(PlikIn, PlikOut);
            }
            else
            {
                if (Path.GetFileNameWithoutExtension(PlikIn).ToUpper() == "INSCALES")
                {
                    File.Copy(PlikIn, PlikOut);
                }
                else
                {
                    File.Move(PlikIn, PlikOut);
                }
            }
        }

        // usunięcie pliku
        private void DaneUsunPlik(string PlikIn)
        {
            File.Delete(PlikIn);
        }

        // raport użytkownika
        private void RaportUserGeneruj(List<IYapLogStatus> Dane)
        {
            string plik = string.Empty;
            // Without a configured UserLogPlik the report goes to a Log folder beside the input as
            // UserLog_<name>.OK or .ERR, and the file with the other extension is deleted so only
            // one of the two exists.
            if (_YapArgs.UserLogPlik == "")
            {
                plik = plik + Path.GetDirectoryName(_DanePlik) + "\\" + "Log";
                if (!Directory.Exists(plik))
                {
                    Directory.CreateDirectory(plik);
                }

                plik = plik + "\\" + "UserLog_" + Path.GetFileNameWithoutExtension(_DanePlik);
                if (Dane.Count == 0)
                {
                    if (File.Exists(plik + ".ERR"))
                    {
                        File.Delete(plik + ".ERR");
                    }
                    plik = plik + ".OK";
                }
                else
                {
                    if (File.Exists(plik + ".OK"))
                    {
                        File.Delete(plik + ".OK");
                    }
                    plik = plik + ".ERR";
                }

            }
            else
            {
                // A configured path is used as is, whatever the outcome.
                plik = _YapArgs.UserLogPlik;
            }

            // czy plik istnieje
            if (File.Exists(plik))
            {
                // zmiana nazwy pliku
                if (!Directory.Exists(Path.GetDirectoryName(plik) + "\\" + "UserLog" + "\\"))
                {
                    // An existing report is moved into a UserLog subfolder with a unique prefix
                    // from YapPlikKontroler.NazwaUnikatowa before the new one is written.
                    Directory.CreateDirectory(Path.GetDirectoryName(plik) + "\\" + "UserLog" + "\\");
                }

                string plik2 = "";
                plik2 = plik2 + Path.GetDirectoryName(plik) + "\\" + "UserLog" + "\\";
                plik2 = plik2 + YapTools.YapPlikKontroler.NazwaUnikatowa() + "_";
                plik2 = plik2 + Path.GetFileName(plik);
                File.Move(plik, plik2);
            }

            // Date and time are built by hand as yyyy-MM-dd and HH:mm:ss with zero padding; month
            // 3 and hour 7 give "-03-" and "07:".
            string data = "";
            data = data + DateTime.Now.Year.ToString() + "-";
            if (DateTime.Now.Month < 10) { data = data + "0"; }
            data = data + DateTime.Now.Month.ToString() + "-";

            if (DateTime.Now.Day < 10) { data = data + "0"; }
            data = data + DateTime.Now.Day.ToString();

            string czas = "";
            if (DateTime.Now.Hour < 10) { czas = czas + "0"; }
            czas = czas + DateTime.Now.Hour.ToString() + ":";

            if (DateTime.Now.Minute < 10) { czas = czas + "0"; }
            czas = czas + DateTime.Now.Minute.ToString() + ":";

            if (DateTime.Now.Second < 10) { czas = czas + "0"; }
            czas = czas + DateTime.Now.Second.ToString();


            // tworzenie pliku
            StreamWriter myStreamWriter = new StreamWriter(plik);


            // zapis informacji informacje o działaniu aplikacji - start
            string tmp;
            tmp = "";
            // Every line starts with the same stamp taken when the report is written; the start
            // and end times come from _Start and _Stop.
            tmp = data + " " + czas + " " + "Start programu: " + _Start.ToShortDateString() + " " + _Start.ToLongTimeString();
            myStreamWriter.WriteLine(tmp);

            bool blad;
            // One line per configured device: "błąd" when any status has an UrzadzenieID equal to
            // the device's address, otherwise "OK".
            foreach (IYapLanvovo_Device urzadzenie in _Dane_Obiekt.DeviceList)
            {
                blad = false;

                tmp = data + " " + czas + " " + "Wysyłanie do urządzenia: " + urzadzenie.Id + " : ";

                foreach (IYapLogStatus logLine in Dane)
                {
                    if (urzadzenie.Adres == logLine.UrzadzenieID)
                    {
                        blad = true;
                        break;
                    }
                }

                if (blad)
                {
                    tmp += "błąd";
                }
                else
                {
                    tmp += "OK";
                }

                myStreamWriter.WriteLine(tmp);
            }


            // zapis informacji informacje o działaniu aplikacji - koniec
            tmp = data + " " + czas + " " + "Koniec programu: " + _Stop.ToShortDateString() + " " + _Stop.ToLongTimeString();
            // End line uses _Stop, set at the start of RaportGeneruj.
            myStreamWriter.WriteLine(tmp);

            // opis czy pojawił się błąd
            if (Dane.Count == 0)
            {
                // Final line states whether any failure was reported, from the count of Dane
                // alone.
                tmp = data + " " + czas + " " + "Aktualizacja urządzeń bez błędów";
                myStreamWriter.WriteLine(tmp);
            }
            else
            {
                tmp = data + " " + czas + " " + "Aktualizacja urządzeń z błędami";
                myStreamWriter.WriteLine(tmp);
            }

            // zamkniecie pliku
            myStreamWriter.Close();
        }
        #endregion
        #region "Dostęp do obiektów z poziomu interface";

        /// <summary>
        /// Creates an empty object of the requested YapLanvovoObjectTypes kind; a Typ of any other
        /// type yields null, and an enum value not listed throws.
        /// </summary>
        public object GenerujObiekt(object Typ)
        {
            object result = null;

            if (Typ is YapLanvovoObjectTypes)
            {
                switch ((YapLanvovoObjectTypes)Typ)
                {
                    case YapLanvovoObjectTypes.Device:
                        result = new YapLanvovo_Device();
                        break;
                    case YapLanvovoObjectTypes.File:
                        result = new YapLanvovo_File();
                        break;
                    case YapLanvovoObjectTypes.Group:
                        result = new YapLanvovo_Group();
                        break;
                    case YapLanvovoObjectTypes.PLU_DigiScales:
                        result = new YapLanvovo_DigiScales_Plu();
                        break;
                    case YapLanvovoObjectTypes.PLU_InSklad:
                        result = new YapLanvovo_InSklad();
                        break;
                    default:
                        throw new Exception("Nieznany typ obiektu: " + Typ.ToString());
                }
            }

            return result;
        }
        
        #endregion

        /// <summary>
        /// Reads configuration, then pings each device marked online ten times and logs ONLINE when
        /// at least 70 percent answer. Results are only logged; OnLine flags are not changed.
        /// </summary>
        public void DeviceOnLineCheck()
        {
            // zaczytanie konfiguracji
            KonfiguracjaOdczytaj();

            // sprawdzenie status online
            YapTools.NET.IYapNetKontroler tmpNET = new YapTools.YapToolsController().NetKontroler();
            // Ten attempts per device give the ratio tested below.
            int proby = 10;
            int odebrane = 0;
            foreach (IYapLanvovo_Device tmp in _Dane_Obiekt.DeviceList)
            {
                if (tmp.OnLine)
                {
                    odebrane = 0;
                    for (int i = 0; i < proby; i++)
                    {
                        if (tmpNET.Ping(tmp.Adres)) odebrane++;
                    }

                    string message = "";
                    message += "Sprawdzenie status online: ";
                    // 7 replies give 70.0 and ONLINE; 6 replies give 60.0 and OFFLINE.
                    if ((((double)odebrane / proby) * 100) >= 70.00)
                    {
                        message += "ONLINE";
                    }
                    else
                    {
                        message += "OFFLINE";
                    }
                    
                    _YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", tmp.Adres, tmp.Nazwa, message);
                }

            }
        }
        #endregion
        #endregion


        
    }
}
