/*
 * Reads command-line arguments and INI files into configuration fields, builds a list of network
 * devices, and turns an input file into an in-memory data object. That object holds either
 * fixed-width PLU records, a FlexiBarcode list taken from another controller, or an XML playlist.
 * The constructor runs the whole configuration chain, so W, I, T and the file paths are fixed
 * before Importuj is called. _Dane_Obiekt is the shared state: configuration fills its DeviceList,
 * Importuj fills PluList or the playlists, and RaportGeneruj checks status entries against
 * DeviceList before writing a tab-separated output file and then an empty semaphore file. PLU
 * playlists are copied to a folder beside the assembly and read back during the default PLU
 * import.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Diagnostics;
using System.Collections.Generic;

using Synenia.YapLog;
using Synenia.YapTools;
using Synenia.YapTools.Ini;
using Synenia.YapTools.NET;

using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items;

using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
    /// <summary>
    /// Implements IYapDataObjectKontroler for the SM_ETH device family; all configuration is read
    /// once in the constructor, and later calls (Importuj, RaportGeneruj, DeviceOnLineCheck) work
    /// on the fields and the data object that it prepared.
    /// </summary>
    internal class YapSMEthController : IYapDataObjectKontroler
    {
        #region pola prywatne
        /// <summary>
        /// Command-line arguments; only ARGS[0..2] are read, as W=, I= and T= in that order, by
        /// KonfiguracjaParametryInterpretuj.
        /// </summary>
        private YapArgs _YapArgs;
        /// <summary>
        /// The single data object that every method reads and fills; it must exist before
        /// KonfiguracjaOdczytaj runs because device reading appends to its DeviceList.
        /// </summary>
        private YapSmEth_File _Dane_Obiekt = null;  //obiekt danychh
        private int _ParametrI = 0;                 //paramerty
        /// <summary>
        /// T value selecting the input layout: 1 to 6 pick how many fixed-width fields each PLU
        /// line has, 98 routes to the FlexiBarcode import and 99 to the XML playlist import.
        /// </summary>
        private int _ParametrT = 0;                  //paramerty
        /// <summary>
        /// W value: 0 keeps every configured device, any other number keeps only the device whose
        /// INI section number equals it.
        /// </summary>
        private int _ParametrW = 0;                 //paramerty
        /// <summary>
        /// Each Czy... value is paired with a ...Status flag; the flag turns true only when the
        /// supplementary INI has the key, and only then does the value replace the flag read from
        /// each PLU line.
        /// </summary>
        private bool _CzyDrukowacSpozycDoDnia = false;                 //paramerty
        /// <summary>
        /// True once CzyDrukowacSpozycDoDnia appears in the supplementary INI, even if its value is
        /// not "1".
        /// </summary>
        private bool _CzyDrukowacSpozycDoDniaStatus = false;                 //paramerty
        private bool _CzyDrukowacSprzedazDoDnia = false;                 //paramerty
        private bool _CzyDrukowacSprzedazDoDniaStatus = false;                 //paramerty
        private bool _CzyDrukowacPakowanoDnia = false;                 //paramerty
        private bool _CzyDrukowacPakowanoDniaStatus = false;                 //paramerty
        private bool _CzyDrukowacPakowanoOGodzinieCzasZWagi = false;                 //paramerty
        /// <summary>
        /// The PakowanoOGodzinieCzasZWagi option has no field in the input line, so it reaches a
        /// PLU only through this status flag.
        /// </summary>
        private bool _CzyDrukowacPakowanoOGodzinieCzasZWagiStatus = false;                 //paramerty
        /// <summary>
        /// True only when the supplementary INI value is exactly "1"; the constructor copies it to
        /// the data object after configuration.
        /// </summary>
        private bool _OdczytObrazkaDlaPLU = false;                 //paramerty
        

        private string _MiejsceProdukcji = string.Empty;        //miejsce produkcji - tylko dla UP
        /// <summary>
        /// When non-empty, replaces the one-character font code of every kept name field read from
        /// a PLU line.
        /// </summary>
        private string _FontNazwa = string.Empty;        //font dla nazwy towaru
        /// <summary>
        /// When non-empty, replaces the font code of every kept ingredient field, in both the T=2
        /// block and the extra T=6 block.
        /// </summary>
        private string _FontSkladniki = string.Empty;        //font dla składników
        private YapToolsController _YapToolsKontroler = null;   //pomoniczy kontroler funkcji tekstowych
        private YapLogController _YapLogController = null;      //kontroler logów
        /// <summary>
        /// Shared XML document used by playlist import, backup and restore; each of them assigns a
        /// fresh XmlDocument, so it holds only the most recently used document.
        /// </summary>
        private XmlDocument _XMLKontroler = null;               //do obsługi xml
        //pliki konfiguracyjne
        private string _PlikIn = string.Empty;                                                                          //plik wejściowy
        /// <summary>
        /// Output path for RaportGeneruj; any existing file there is deleted during configuration,
        /// before the supplementary INI can change the path.
        /// </summary>
        private string _PlikOut = string.Empty;                                                                          //plik wyjściowy
        /// <summary>
        /// Semaphore path; RaportGeneruj creates this as an empty file only after the output file
        /// is closed.
        /// </summary>
        private string _PlikSemafor = string.Empty;                                                                     //plik semafora
        //ustawienia
        private string _PlikSmEthIni = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Sm_Eth.ini"; //plik konfiguracyjny sc.eth
        private string _PlikSmEthParametryIni = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Sm_Eth_Parametry.ini"; //plik konfiguracyjny sc.eth - tylko parametry uruchomienia

        private string _PlikWagiIni = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Wagi.ini";   //plik konfiguracyjne wag
        /// <summary>
        /// Optional file: it adds more devices through the same numbered sections as Wagi.ini and
        /// holds per-device options in sections named by device address.
        /// </summary>
        private string _PlikWagiParamentryIni = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Wagi_Parametry.ini";   //plik konfiguracyjny wag - uzupelniajacy

        /// <summary>
        /// Encoding used only when reading the fixed-width PLU input; the supplementary INI key
        /// WejscieStronaKodowa can replace it.
        /// </summary>
        private string _DaneKodowanieZnakow = "windows-1250";                        //DaneKodowanieZnakow

        /// <summary>
        /// Picture number overrides as strings: empty means leave the PLU value alone; once the
        /// supplementary INI exists, each one defaults to "-1" and is applied to every PLU.
        /// </summary>
        private string _Rysunek1 = string.Empty;
        private string _Rysunek2 = string.Empty;
        private string _Rysunek3 = string.Empty;
        private string _Rysunek4 = string.Empty;
        private string _Rysunek5 = string.Empty;
        private string _Rysunek6 = string.Empty;
        private string _Rysunek7 = string.Empty;
        private string _Rysunek8 = string.Empty;
        private string _Rysunek9 = string.Empty;
        private string _Rysunek10 = string.Empty;
        /// <summary>
        /// Stays -1 unless the supplementary INI has a SklepNumer that int.TryParse accepts.
        /// </summary>
        private int _SklepNumer = -1;
        private string _YapNETWEBServiceAddress = "";
        private string _Rysunek = string.Empty;
        #endregion

        #region dodatkowe pola prywatne

        /// <summary>
        /// Assembly folder, set in the constructor after configuration; the PLU playlist backup and
        /// restore build their PlayListPluTmp path from it, so it must be set before Importuj runs.
        /// </summary>
        string _KonfiguracjaSciezka = string.Empty;

        #endregion

        #region konstruktor
        /// <summary>
        /// Order matters here: the data object is created first, then configuration fills its
        /// device list and the fields, and only after that are the derived values copied into the
        /// data object.
        /// </summary>
        public YapSMEthController(YapArgs Parametry)
        {
            this._YapArgs = Parametry;

            //tworze obiekty pomocnicze
            this._YapToolsKontroler = new YapToolsController();
            this._YapLogController = new YapLogController();
            // Type starts as PLU and is changed only by the FlexiBarcode import or by the Type
            // element of a playlist XML.
            this._Dane_Obiekt = new YapSmEth_File();
            this._Dane_Obiekt.Type = YapDataTypes.PLU;

            //konfiguracja pliku
            KonfiguracjaOdczytaj();
            // Copied after KonfiguracjaOdczytaj because the supplementary INI sets these values
            // there; copying earlier would pass the defaults (-1 and an empty address).
            this._Dane_Obiekt.SklepNumer = this._SklepNumer;
            this._Dane_Obiekt.YapNETWEBServiceAddress = _YapNETWEBServiceAddress;
            // Set last, yet no configuration step reads it; only the later playlist backup and
            // restore use it.
            _KonfiguracjaSciezka = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            this._Dane_Obiekt.OdczytObrazkaDlaPLU = this._OdczytObrazkaDlaPLU;
        }
        #endregion

        #region metody interefejsy

        /// <summary>
        /// The getter recreates an empty data object if it was set to null, so callers never get
        /// null back.
        /// </summary>
        public IYapDataObjectFile DaneObiekt
        {
            get
            {
                if (this._Dane_Obiekt == null)
                {
                    this._Dane_Obiekt = new YapSmEth_File();
                }
                return this._Dane_Obiekt;
            }
            // The cast throws InvalidCastException for any IYapDataObjectFile that is not a
            // YapSmEth_File.
            set { this._Dane_Obiekt = (YapSmEth_File)value; }
        }

        public string DanePlik
        {
            get { return _PlikIn; }
            set { }
        }

        public int ParametrI
        {
            get { return _ParametrI; }
        }

        public int ParametrT
        {
            get { return _ParametrT; }
        }

        public int ParametrW
        {
            get { return _ParametrW; }
        }

        /// <summary>
        /// The setter changes only the controller field; the copy made in the constructor on
        /// _Dane_Obiekt keeps its old value.
        /// </summary>
        public int SklepNumer
        {
            get { return this._SklepNumer; }
            set { this._SklepNumer = value; }
        }

        #endregion

        #region Ekportuj

        /// <summary>
        /// Funkcja exportu danych do formatu
        /// </summary>
        public void Ekportuj()
        {
        }

        #endregion

        #region Importuj

        /// <summary>
        /// Funkcja importu danych w postaci XML
        /// </summary>
        public void Importuj()
        {
            // Collects every raw line of the input file; the whole file is read before any line is
            // parsed.
            List<string> Dane = new List<string>();

            //naniesienia danych z zrodla
            if (!File.Exists(this._PlikIn))
            {
                // The input file must exist for every T value, including 98 and 99, because the
                // check comes before the switch.
                throw new Exception("Brak pliku z danymi wejściowymi." + this._PlikIn);
            }


            // 98 and 99 are handled separately; every other T value, including 0 when more than
            // three arguments were given, falls through to the fixed-width PLU parser.
            switch (this._ParametrT)
            {
                case 98:
                    ImportujFlexiBarCode();
                    break;

                case 99:
                    ImportujPlayList();
                    break;

                default:
                    StreamReader DaneWejscieRejestrator = null;
                    string Linia = string.Empty;
                    int DaneLiczba = 0;
                    DaneLiczba = 0;

                    // The encoding name comes from _DaneKodowanieZnakow; Encoding.GetEncoding
                    // throws for an unknown name before any line is read.
                    DaneWejscieRejestrator = new StreamReader(this._PlikIn, System.Text.Encoding.GetEncoding(this._DaneKodowanieZnakow));
                    while ((Linia = DaneWejscieRejestrator.ReadLine()) != null)
                    {
                        Dane.Add(Linia);
                        DaneLiczba++;
                    }
                    DaneWejscieRejestrator.Close();

                    // The logged count is the number of raw lines, empty lines included;
                    // ImportujPlu later fails on any line too short for its layout.
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._PlikIn, "", "", "Odczytano: " + Dane.Count.ToString() + " linii z pliku wejściowego.");
                    // Parsing must finish before the playlist restore below; an exception here
                    // skips the restore and leaves PlayListForPlu as it was.
                    ImportujPlu(Dane);

                    Hashtable PlayListAsHashTable = null;
                    //backUpPlayListy - dla PLU
                    this._Dane_Obiekt.PlayListForPlu.Clear();
                    // PlayListForPlu is cleared first so repeated imports do not add to earlier
                    // entries; then, for each device with a MovieID set (not -1), the backed-up
                    // PLU playlist is read and stored under the MovieID text.
                    foreach (IYapSmEth_Device MyDeviceItem in this._Dane_Obiekt.DeviceList)
                    {
                        if (MyDeviceItem.MovieID != -1)
                        {
                            // Returns an empty table when no backup file exists for this MovieID,
                            // so devices without a previous playlist import still get an entry.
                            PlayListAsHashTable = RestorePlayListForPlu(MyDeviceItem);
                            this._Dane_Obiekt.PlayListForPlu.Add(MyDeviceItem.MovieID.ToString(), PlayListAsHashTable);
                        }
                    }
                    break;
            }
        }
        #endregion

        #region ImportujDane

        /// <summary>
        /// Funkcja mporuje dane z kasy
        /// </summary>
        private void ImportujFlexiBarCode()
        {
            // The FlexiBarcode input is parsed entirely by the YapNET controller, which reads the
            // same input path this controller got from its INI files.
            Synenia.Driver.YapDataInterface.DataObjects.YapNET.YapNETController YapNETKontroler = new Driver.YapDataInterface.DataObjects.YapNET.YapNETController();
            YapNETKontroler.DanePlik = this._PlikIn;
            YapNETKontroler.Importuj();
            // Only the FlexiBarcode list is taken over; the data object's Type is switched so
            // later code treats the file as FlexiBarcode instead of PLU.
            this._Dane_Obiekt.FlexiBarcodeList = ((Synenia.Driver.YapDataInterface.DataObjects.YapNET.IYapNET_File)YapNETKontroler.DaneObiekt).FlexiBarcodeList;
            this._Dane_Obiekt.Type = YapDataTypes.FlexiBarcode;
        }

        /// <summary>
        /// Funkcja mporuje dane z kasy
        /// </summary>
        /// <param name="DaneLinie">Dane w postacie liści z pliku</param>
        private void ImportujPlu(List<string> DaneLinie)
        {

            // PluList is emptied first, so each import holds only the PLUs from the current file.
            this._Dane_Obiekt.PluList.Clear();
            IYapSmEth_Plu Plu;
            IYapDataTextAndFont Pole;
            int indexStart = 0;
            string Dana = string.Empty;
            string Linia = "";
            

            // Any parse error on a line is rethrown with that line's text; the import stops at the
            // first bad line, and PLUs from earlier lines stay in PluList.
            try
            {

                foreach (string DaneLinia in DaneLinie)
                {
                    Linia = DaneLinia;
                    Plu = new YapSmEth_Plu();
                    //pole 0 - akcja
                    indexStart = 0;
                    // Layout is strictly positional: indexStart advances by each field's width,
                    // and Substring throws when a line is shorter than the layout for the current
                    // T. Offset 0 holds a one-digit action code.
                    Dana = DaneLinia.Substring(indexStart, 1);
                    Plu.Akcja =  int.Parse(Dana);
                    //pole 1 - plu
                    indexStart = indexStart + 1;
                    // Offsets 1-8 hold the PLU number; int.Parse accepts leading zeros and
                    // surrounding blanks, so "00001234" gives 1234.
                    Dana = DaneLinia.Substring(indexStart, 8);
                    Plu.NumerPlu = int.Parse(Dana);
                    //pole 2-5 pola midi + tekst
                    indexStart = indexStart + 8;
                 
                   
                   
                    //pole 2-5 pola midi + tekst
                   
                    for (int i = 1; i <= 4; i++)
                    {
                        // Four name fields follow, each 1 font character plus 29 text characters,
                        // so they cover offsets 9 to 128; the text is right-trimmed of spaces
                        // only.
                        Pole = new YapDataTextAndFont();
                        Dana = DaneLinia.Substring(indexStart, 1);
                        Pole.Font = Dana;
                        indexStart = indexStart + 1;
                        Dana = DaneLinia.Substring(indexStart, 29);
                        Pole.Text = Dana.TrimEnd(' ');
                        indexStart = indexStart + 29;
                        // A field whose font character is a space is dropped, whatever its text;
                        // only kept fields get the configured name font.
                        if (Pole.Font != " ")
                        {
                            if (this._FontNazwa != "")
                            {
                                Pole.Font = this._FontNazwa;
                            }
                            Plu.NazwaLista.Add(Pole);
                        }
                    }
                    //pole 6 - CenaJednostkowa
                    Dana = DaneLinia.Substring(indexStart, 8);
                    // An eight-digit unit price parsed as a whole number, with no decimal point in
                    // the line.
                    Plu.CenaJednostkowa = int.Parse(Dana);
                    indexStart = indexStart + 8;
                    //pole 7 - CzyWazony
                    Plu.CzyWazony = true;
                    // The weighed flag is inverted: "1" marks the PLU as not weighed, any other
                    // character leaves it weighed.
                    Dana = DaneLinia.Substring(indexStart, 1);
                    if (Dana=="1")
                    {
                        Plu.CzyWazony = false;
                    }
                    indexStart = indexStart + 1;
                    //pole 8 - BarCode
                    Dana = DaneLinia.Substring(indexStart, 2);
                    // Two-digit label format code cast to the enum without a range check.
                    Plu.EtykietaTyp = (YapSmEth_LabelFormatTypes)int.Parse(Dana);
                    indexStart = indexStart + 2;

                    Dana = DaneLinia.Substring(indexStart, 2);
                    // Raw barcode type codes are shifted: 00-13 become code+1 (05 gives 6), 14-32
                    // are kept, and 33 or more become code-12 (35 gives 23); the raw number is
                    // kept separately.
                    Plu.BarCodeTyp = (YapSmEth_EanTypes)int.Parse(Dana);

                    if (int.Parse(Dana)<=13)
                    {
                        Plu.BarCodeTyp = (YapSmEth_EanTypes)(int.Parse(Dana) + 1);
                    }
                    else if (int.Parse(Dana) >= 33)
                    {
                        Plu.BarCodeTyp = (YapSmEth_EanTypes)(int.Parse(Dana) - 12);
                    }

                    // Stores the unshifted two-digit code, so both forms are available.
                    Plu.BarCodeTypAsInt = int.Parse(Dana);
                    indexStart = indexStart + 2;
                    Dana = DaneLinia.Substring(indexStart, 14);
                    // The 14-character barcode data is stored exactly as read, trailing blanks
                    // included.
                    Plu.BarCodeDane = Dana;
                    indexStart = indexStart + 14;
                    //pole 15 - GrupaNumer
                    Dana = DaneLinia.Substring(indexStart, 4);
                    // Four-digit group number ending at offset 159.
                    Plu.GrupaNumer = int.Parse(Dana);
                    indexStart = indexStart + 4;
                    // The per-line flag is "1" for true; if the supplementary INI had the key, the
                    // INI value replaces it for every PLU.
                    Plu.CzyDrukowacSprzedazDoDnia = false;
                    Dana = DaneLinia.Substring(indexStart, 1);
                    if (Dana=="1")
                    {
                        Plu.CzyDrukowacSprzedazDoDnia = true;
                    }
                    if (this._CzyDrukowacSprzedazDoDniaStatus)
                    {
                        Plu.CzyDrukowacSprzedazDoDnia = this._CzyDrukowacSprzedazDoDnia;
                    }
                    indexStart = indexStart + 1;
                    //pole 18 - Sprzedaz DoDnia
                    Dana = DaneLinia.Substring(indexStart, 3);
                    // Three-digit sell-by day count; int.Parse accepts blanks around digits but
                    // throws on an all-blank field.
                    Plu.SprzedazDoDnia = int.Parse(Dana);
                    indexStart = indexStart + 3;
                    //pole 18 - Sprzedaz DoGodziny
                    Dana = DaneLinia.Substring(indexStart, 4);
                    // HHMM becomes a TimeSpan, so "1430" gives 14:30; the same digits are also
                    // stored as the integer 1430.
                    Plu.SprzedazDoGodziny = new TimeSpan(int.Parse(Dana.Substring(0,2)), int.Parse(Dana.Substring(2,2)),0);
                    Plu.SprzedazDoGodzinyAsInt = int.Parse(Dana);
                    indexStart = indexStart + 4;

                    // Same rule as the sell-by flag: the line's "1" is used unless the INI status
                    // flag forces the configured value.
                    Plu.CzyDrukowacSpozycDoDnia = false;
                    Dana = DaneLinia.Substring(indexStart, 1);
                    if (Dana == "1")
                    {
                        Plu.CzyDrukowacSpozycDoDnia = true;
                    }
                    if (this._CzyDrukowacSpozycDoDniaStatus)
                    {
                        Plu.CzyDrukowacSpozycDoDnia = this._CzyDrukowacSpozycDoDnia;
                    }
                    indexStart = indexStart + 1;
                    
                    //pole 22 - SpozycDoDnia
                    Dana = DaneLinia.Substring(indexStart, 3);
                    // Three-digit use-by day count.
                    Plu.SpozycDoDnia = int.Parse(Dana);
                    indexStart = indexStart + 3;

                    // The packed-on flag follows the same line-or-INI rule; the packed-time option
                    // is set only from the INI, because the line has no field for it.
                    Plu.CzyDrukowacPakowanoDnia = false;
                    Dana = DaneLinia.Substring(indexStart, 1);
                    if (Dana == "1")
                    {
                        Plu.CzyDrukowacPakowanoDnia = true;
                    }
                    if (this._CzyDrukowacPakowanoDniaStatus)
                    {
                        Plu.CzyDrukowacPakowanoDnia = this._CzyDrukowacPakowanoDnia;
                    }
                    if (this._CzyDrukowacPakowanoOGodzinieCzasZWagiStatus)
                    {
                        Plu.CzyDrukowacPakowanoOGodzinieCzasZWagi = this._CzyDrukowacPakowanoOGodzinieCzasZWagi;
                    }
                    indexStart = indexStart + 1;
                    
                    //pole 24 - PakowanoDnia
                    Dana = DaneLinia.Substring(indexStart, 3);
                    // Three-digit packed-on day count.
                    Plu.PakowanoDnia = int.Parse(Dana);
                    indexStart = indexStart + 3;

                    
                    //pole 25 - PakowanoOGodzinie
                    Dana = DaneLinia.Substring(indexStart, 4);
                    // HHMM packing time, for example "0815" gives 8:15 and the integer 815.
                    Plu.PakowanoOGodzinie = new TimeSpan(int.Parse(Dana.Substring(0, 2)), int.Parse(Dana.Substring(2, 2)), 0);
                    Plu.PakowanoOGodzinieAsInt = int.Parse(Dana);
                    indexStart = indexStart + 4;
                    
                    //pole 26 - Tara
                    Dana = DaneLinia.Substring(indexStart, 4);
                    // Four-digit tare value; with it the T=1 layout ends at offset 184.
                    Plu.TaraIlosc = int.Parse(Dana);
                    indexStart = indexStart + 4;

                    //pole 27 - SymbolJednostki
                    Dana = DaneLinia.Substring(indexStart, 1);
                    // One-character unit symbol, the last field of the base layout, which needs
                    // 185 characters in all.
                    Plu.SymbolJednostki = Dana;
                    indexStart = indexStart + 1;
                    
                    // T=2, 3, 4 and 6 add ingredients and discounts: 15 fields of 50 characters
                    // plus 59 characters of discount data, so a T=2 line needs 994 characters.
                    if ((this._ParametrT == 2)
                            | (this._ParametrT == 3)
                            | (this._ParametrT == 4)
                            | (this._ParametrT == 6))
                    {
                        //pole 29-43 pola midi + tekst
                        for (int i = 1; i <= 15; i++)
                        {
                            // Each ingredient field is 1 font character plus 49 text characters;
                            // fields with a blank font character are dropped.
                            Pole = new YapDataTextAndFont();
                            Dana = DaneLinia.Substring(indexStart, 1);
                            Pole.Font = Dana;
                            indexStart = indexStart + 1;
                            Dana = DaneLinia.Substring(indexStart, 49);
                            Pole.Text = Dana.TrimEnd(' ');
                            indexStart = indexStart + 49;
                            if (Pole.Font != " ")
                            {
                                if (this._FontSkladniki != "")
                                {
                                    Pole.Font = this._FontSkladniki;
                                }
                                Plu.SkladnikiLista.Add(Pole);
                            }
                        }
                        //pole 45 - start
                        //pole 45 - RabatTyp
                        Dana = DaneLinia.Substring(indexStart, 2);
                        // Two-digit discount type and then a one-digit strike-through type, both
                        // cast to enums without range checks.
                        Plu.RabatTyp = (YapSmEth_RabatTypes)int.Parse(Dana);
                        indexStart = indexStart + 2;
                        //pole 46 - PrzekreslenieTaryfy
                        Dana = DaneLinia.Substring(indexStart, 1);
                        Plu.RabatPrzekreslenieTyp = (YapSmEth_RabatPrzekreslenieTypes)int.Parse(Dana);
                        indexStart = indexStart + 1;
                        //pole 47 - DP
                        string Rok = string.Empty;
                        string Miesiac = string.Empty;
                        string Dzien = string.Empty;
                        string Godzina = string.Empty;
                        string Minuta = string.Empty;
                        // Start date as YYYYMMDD with blanks read as zeros; eight blanks become
                        // "00000000" and give DateTime.MinValue, while an impossible date makes
                        // the DateTime constructor throw.
                        Dana = DaneLinia.Substring(indexStart, 8).Replace(" ","0");

                        Rok = Dana.Substring(0, 4);
                        Miesiac = Dana.Substring(4, 2);
                        Dzien = Dana.Substring(6, 2);
                        if (Dana != "00000000")
                        {
                            Plu.RabatDataRozpoczecia = new DateTime(int.Parse(Rok), int.Parse(Miesiac), int.Parse(Dzien));
                        }
                        else
                        {
                            Plu.RabatDataRozpoczecia = DateTime.MinValue;
                        }
                        indexStart = indexStart + 8;
                        //pole 48 - DPGodzinaTime
                        Dana = DaneLinia.Substring(indexStart, 4);
                        // The start time reuses the year, month and day just parsed, so it is a
                        // full DateTime; when the date is MinValue the time is MinValue whatever
                        // its digits.
                        Godzina = Dana.Substring(0,2);
                        Minuta = Dana.Substring(2,2);
                        if (Plu.RabatDataRozpoczecia!=DateTime.MinValue)
                        {
                            Plu.RabatGodzinaRozpoczecia = new DateTime(int.Parse(Rok), int.Parse(Miesiac), int.Parse(Dzien), int.Parse(Godzina),int.Parse(Minuta),0);
                        }
                        else
                        {
                            Plu.RabatGodzinaRozpoczecia = DateTime.MinValue;
                        }
                        indexStart = indexStart + 4;
                       
                        
                        //pole 49 - DK
                        Dana = DaneLinia.Substring(indexStart, 8).Replace(" ","0");
                        Rok = Dana.Substring(0, 4);
                        Miesiac = Dana.Substring(4, 2);
                        Dzien = Dana.Substring(6, 2);

                        if (Dana != "00000000")
                        {
                            Plu.RabatDataZakonczenia = new DateTime(int.Parse(Rok), int.Parse(Miesiac), int.Parse(Dzien));
                        }
                        else
                        {
                            Plu.RabatDataZakonczenia = DateTime.MinValue;
                        }
                        indexStart = indexStart + 8;
                        //pole 50 - DKGodzinaTime
                        Dana = DaneLinia.Substring(indexStart, 4);
                        Godzina = Dana.Substring(0, 2);
                        Minuta = Dana.Substring(2, 2);
                        if (Plu.RabatDataZakonczenia!= DateTime.MinValue)
                        {
                            Plu.RabatGodzinaZakonczenia = new DateTime(int.Parse(Rok), int.Parse(Miesiac), int.Parse(Dzien), int.Parse(Godzina), int.Parse(Minuta), 0);
                        }
                        else
                        {
                            Plu.RabatGodzinaZakonczenia = DateTime.MinValue;
                        }
                        indexStart = indexStart + 4;
                        
                        //pole 51 - Prog1
                        Dana = DaneLinia.Substring(indexStart, 8);
                        // Two thresholds and their values, each eight digits, complete the
                        // discount block.
                        Plu.Rabat1Prog = int.Parse(Dana);
                        indexStart = indexStart + 8;
                        //pole 52 - Cena1
                        Dana = DaneLinia.Substring(indexStart, 8);
                        Plu.Rabat1ProgWartosc = int.Parse(Dana);
                        indexStart = indexStart + 8;
                        //pole 53 - Prog2
                        Dana = DaneLinia.Substring(indexStart, 8);
                        Plu.Rabat2Prog = int.Parse(Dana);
                        indexStart = indexStart + 8;
                        //pole 54 - Cena2
                        Dana = DaneLinia.Substring(indexStart, 8);
                        Plu.Rabat2ProgWartosc = int.Parse(Dana);
                        indexStart = indexStart + 8;
                    }
                    // T=3, 4 and 6 add a four-digit function key number, so a T=3 line needs 998
                    // characters.
                    if ((this._ParametrT == 3)
                            | (this._ParametrT == 4)
                            | (this._ParametrT == 6))
                    {
                        //pole 54 - KlawiszFunkcyjnyNumer
                        Dana = DaneLinia.Substring(indexStart, 4);
                        Plu.KlawiszFunkcyjnyNumer = int.Parse(Dana);
                        indexStart = indexStart + 4;
                    }
                    // T=4 and 6 add a two-digit picture number stored as picture 1, so a T=4 line
                    // needs 1000 characters.
                    if ((this._ParametrT == 4)
                            | (this._ParametrT == 6))
                    {
                        //pole 55 - Numer rysunku
                        Dana = DaneLinia.Substring(indexStart, 2);
                        Plu.NumerRysunku1 = int.Parse(Dana);
                        indexStart = indexStart + 2;
                    }

                    
                        
                    // Configured picture numbers replace the line values; once the supplementary
                    // INI exists each one is at least "-1", so picture 1 from the line is replaced
                    // as well.
                    if (this._Rysunek1!="")
                    {
                        Plu.NumerRysunku1 = int.Parse(this._Rysunek1);
                    }
                    if (this._Rysunek2 != "")
                    {
                        Plu.NumerRysunku2 = int.Parse(this._Rysunek2);
                    }
                    if (this._Rysunek3 != "")
                    {
                        Plu.NumerRysunku3 = int.Parse(this._Rysunek3);
                    }
                    if (this._Rysunek4 != "")
                    {
                        Plu.NumerRysunku4 = int.Parse(this._Rysunek4);
                    }
                    if (this._Rysunek5 != "")
                    {
                        Plu.NumerRysunku5 = int.Parse(this._Rysunek5);
                    }
                    if (this._Rysunek6 != "")
                    {
                        Plu.NumerRysunku6 = int.Parse(this._Rysunek6);
                    }
                    if (this._Rysunek7 != "")
                    {
                        Plu.NumerRysunku7 = int.Parse(this._Rysunek7);
                    }
                    if (this._Rysunek8 != "")
                    {
                        Plu.NumerRysunku8 = int.Parse(this._Rysunek8);
                    }
                    if (this._Rysunek9 != "")
                    {
                        Plu.NumerRysunku9 = int.Parse(this._Rysunek9);
                    }
                    if (this._Rysunek10 != "")
                    {
                        Plu.NumerRysunku10 = int.Parse(this._Rysunek10);
                    }
                    // T=5 reaches this check only after the base fields parse; it throws on the
                    // first line, and the catch below wraps the message with that line's text.
                    if (this._ParametrT == 5)
                    {
                        throw new Exception("Parametr T5 nie jest obługiwany - prosze o kontakt z Synenia Plus Sp. z o.o.");
                    }
                    // T=6 appends 24 more ingredient fields of 50 characters each, so a T=6 line
                    // needs 2200 characters; this text is not trimmed, and the blank check below
                    // uses a whitespace regex instead.
                    if (this._ParametrT == 6)
                    {
                        //pole 29-43 - pola midi + tekst
                        
                        for (int i = 1; i <= 24; i++)
                        {
                            Pole = new YapDataTextAndFont();
                            Dana = DaneLinia.Substring(indexStart, 1);
                            Pole.Font = Dana;
                            indexStart = indexStart + 1;
                            Dana = DaneLinia.Substring(indexStart, 49);
                            Pole.Text = Dana;
                            indexStart = indexStart + 49;
                            if (Pole.Font != " ")
                            {
                                if (this._FontSkladniki != "")
                                {
                                    Pole.Font = this._FontSkladniki;
                                }
                                Plu.SkladnikiLista.Add(Pole);
                            }
                        }
                    }
                    //teraz usun wartosci puste
                    bool RemovePuste = true;
                    // Walks the ingredients from the end, removing trailing entries that are all
                    // whitespace until the first non-blank one; inner blanks become a single
                    // space. Example: "A", "", "B", "  ", "" becomes "A", " ", "B".
                    if (Plu.SkladnikiLista.Count>0)
                    {
                        string SkladnikBezBialychZnakow = "";
                        //usun pozycje wolne
                        for (int i = Plu.SkladnikiLista.Count; i > 0; i--)
                        {
                            SkladnikBezBialychZnakow = Plu.SkladnikiLista[i-1].Text;
                            // Removes every whitespace character only for the test; the stored
                            // text is left unchanged unless it turns out to be blank.
                            SkladnikBezBialychZnakow = Regex.Replace(SkladnikBezBialychZnakow, @"\s+", "");
                            if ((SkladnikBezBialychZnakow == "") & (RemovePuste))
                            {
                                Plu.SkladnikiLista.RemoveAt(i-1);
                            }
                            else
                            {
                                RemovePuste = false;
                                //wykonaj clear jezeli nie pusto
                                if (SkladnikBezBialychZnakow=="")
                                {
                                    // Inner blank entries are kept as one space so the ingredient
                                    // lines keep their positions.
                                    SkladnikBezBialychZnakow = " ";
                                    Plu.SkladnikiLista[i - 1].Text = SkladnikBezBialychZnakow;
                                }
                            }
                        }
                    }

                    // A PLU is added only after its whole line has parsed; a failing line adds
                    // nothing.
                    this._Dane_Obiekt.PluList.Add(Plu);


                }
            }
            catch (Exception ex)
            {
                // The inner exception is kept, and the failing line is appended so the bad record
                // can be found in the file.
                throw new Exception("Błąd importu: " + ex.Message + Environment.NewLine +
                    "Linia: " + Linia, ex);
            }
        }

        /// <summary>
        /// Funkckja interpetuje parametry konfiguracyjne
        /// </summary>
        private void KonfiguracjaParametryInterpretuj()
        {
            // With fewer than two arguments, the usage text and the arguments received are printed
            // to the console and then thrown, which stops construction.
            if (this._YapArgs.ARGS.Length < 2)
            {
                string Opis = "";
                Opis = Opis + "Sm_Eth " + Environment.NewLine;
                Opis = Opis + "Zła ilość parametrów: " + Environment.NewLine;

                Opis += "Aktualne parametry: ";
                foreach (string Parametr in this._YapArgs.ARGS)
                {
                    Opis = Opis + "[" + Parametr + "] ";
                }
                Opis += Environment.NewLine;

                Opis = Opis + "SM_eth.exe W=0 I=1 T=2 " + Environment.NewLine;
                Opis = Opis + "gdzie: " + Environment.NewLine;
                Opis = Opis + "W= numer wagi zgodny z numerem podanym w pliku konfiguracyjnym Wagi.ini ( 0 – wszystkie wagi) " + Environment.NewLine;
                Opis = Opis + "I= uruchomienie programu z interfejsem użytkownika lub bez interfejsu. " + Environment.NewLine;
                Opis = Opis + "1 – z interfejsem " + Environment.NewLine;
                Opis = Opis + "0 – bez interfejsu " + Environment.NewLine;
                Opis = Opis + "T= wybór typu pliku z danymi " + Environment.NewLine;
                Opis = Opis + "1 – bez składników i rabatów " + Environment.NewLine;
                Opis = Opis + "2 – plik zawiera dane składników i rabatów " + Environment.NewLine;
                Opis = Opis + "3 – plik zawiera dane jw. oraz nr klawisza funkcyjnego " + Environment.NewLine;
                Opis = Opis + "4 – plik zawiera dane jw. oraz nr rysunku " + Environment.NewLine;
                Opis = Opis + "5 – prosze o kontakt z serwisem Synenia Plus " + Environment.NewLine;
                Opis = Opis + "6 – plik zawiera dane jw. oraz dodatkowe linie składników (39l) " + Environment.NewLine;
                Opis = Opis + Environment.NewLine;
                Console.Write(Opis);
                throw new Exception("Błąd: " + Opis);
            }

            try
            {
                string ParametryUruhomienia = "";
                ParametryUruhomienia = ParametryUruhomienia + "Parametry uruchomienia aplikacji: ";
                foreach (string Parametr in this._YapArgs.ARGS)
                {
                    ParametryUruhomienia = ParametryUruhomienia + Parametr + " ";
                }
                this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", ParametryUruhomienia);

                // Replace strips "W=" wherever it occurs and int.Parse reads the rest, so "W=3"
                // gives 3; any non-number ends in the wrapped "Błąd parametrów" exception.
                this._ParametrW = int.Parse(this._YapArgs.ARGS[0].Replace("W=", ""));
                this._ParametrI = int.Parse(this._YapArgs.ARGS[1].Replace("I=", ""));
                // With exactly two arguments T defaults to 1; with more than three, T keeps its
                // field value 0 unless the supplementary INI sets it.
                if (this._YapArgs.ARGS.Length ==2)
                {
                    this._ParametrT = 1;
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Domyślny parametr T = 1");
                }
                else if (this._YapArgs.ARGS.Length == 3)
                {
                    this._ParametrT = int.Parse(this._YapArgs.ARGS[2].Replace("T=", ""));
                }
                
            }
            catch (Exception ex)
            {
                // Wraps parse failures while keeping the original exception as the inner
                // exception.
                throw new Exception("Błąd parametrów: " + ex.Message, ex);
            }
        }
        #endregion

        #region KonfiguracjaOdczytaj

        /// <summary>
        /// Funkcja odczytuej konfigurację z pliku
        /// </summary>
        private void KonfiguracjaOdczytaj()
        {
            this.KonfiguracjaParametryInterpretuj();
            this.KonfiguracjaOdczytajSciezki();
            int DeviceCountBase = 0;
            int DeviceCountParameters = 0;
            // Devices from Wagi.ini are read first and counted; the supplementary pass then
            // appends more, and the difference is its count.
            this._Dane_Obiekt.DeviceList.Clear();
            this.KonfiguracjaOdczytajUrzadzenia(true);
            DeviceCountBase = this._Dane_Obiekt.DeviceList.Count;
            this.KonfiguracjaOdczytajUrzadzenia(false);
            DeviceCountParameters = this._Dane_Obiekt.DeviceList.Count - DeviceCountBase;
            this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Odczytano podstawową konfigurację urządzeń: " + DeviceCountBase.ToString());
            if (DeviceCountParameters>0)
            {
                this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Odczytano dodatkową konfigurację urządzeń: " + DeviceCountParameters.ToString());
            }
            string ParametryUruchomieniowe = "";
            ParametryUruchomieniowe = "";
            ParametryUruchomieniowe = ParametryUruchomieniowe + "Aktualne parametry uruchomieniowe: ";
            ParametryUruchomieniowe = ParametryUruchomieniowe + "W="+ this._ParametrW.ToString() + " ";
            ParametryUruchomieniowe = ParametryUruchomieniowe + "I=" + this._ParametrI.ToString() + " ";
            ParametryUruchomieniowe = ParametryUruchomieniowe + "T=" + this._ParametrT.ToString() + " ";
            this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", ParametryUruchomieniowe);
            ParametryUruchomieniowe = "";
            ParametryUruchomieniowe = ParametryUruchomieniowe + "Aktualne scieżki do plików: ";
            this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", ParametryUruchomieniowe);
            ParametryUruchomieniowe = "";
            ParametryUruchomieniowe = ParametryUruchomieniowe + "PlikIn= " + this._PlikIn +" ";
            this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", ParametryUruchomieniowe);
            ParametryUruchomieniowe = "";
            ParametryUruchomieniowe = ParametryUruchomieniowe + "PlikOut= " + this._PlikOut + " ";
            this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", ParametryUruchomieniowe);
            ParametryUruchomieniowe = "";
            ParametryUruchomieniowe = ParametryUruchomieniowe + "PlikSemafor= " + this._PlikSemafor + " ";
            this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", ParametryUruchomieniowe);
        }

        /// <summary>
        /// Odczyt konfiguracji sciezek
        /// </summary>
        private void KonfiguracjaOdczytajSciezki()
        {
            // Sm_Eth.ini is required; without it construction fails.
            if (!File.Exists(this._PlikSmEthIni))
            {
                throw new Exception("Brak wymaganego pliku: " + this._PlikSmEthIni);
            }

            // Input, output and semaphore paths come from section Zbiory; the supplementary file
            // may replace them.
            IYapIniController Ini = this._YapToolsKontroler.IniKontroler(this._PlikSmEthIni);
            this._PlikIn = Ini.Odczytaj("Zbiory", "DaneWej");
            this._PlikOut = Ini.Odczytaj("Zbiory", "DaneWyj");
            this._PlikSemafor = Ini.Odczytaj("Zbiory", "SemaforWyj");

            // Old output and semaphore files are removed at start-up, using the paths from
            // Sm_Eth.ini only.
            if (File.Exists(this._PlikOut))
            {
                File.Delete(this._PlikOut);
            }


            if (File.Exists(this._PlikSemafor))
            {
                File.Delete(this._PlikSemafor);
            }

            this.KonfiguracjaDodatkowaOdczytaj();

        }

        /// <summary>
        /// Reads Sm_Eth_Parametry.ini when it exists; each key that is present and non-empty
        /// replaces the current value and is logged, and missing keys leave values as they were.
        /// </summary>
        private void KonfiguracjaDodatkowaOdczytaj()
        {
            if (File.Exists(this._PlikSmEthParametryIni))
            {
                this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", " $$$$$$ Znaleziono plik z konfiguracja dodatkową $$$$$$.");
                IYapIniController Ini = this._YapToolsKontroler.IniKontroler(this._PlikSmEthParametryIni);
                string WartoscPar = "";
                
                WartoscPar = Ini.Odczytaj("Zbiory", "DaneWej");
                if (WartoscPar !="")
                {
                    this._PlikIn = WartoscPar;
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano parametr: DaneWej: " + WartoscPar);
                }
                WartoscPar = Ini.Odczytaj("Zbiory", "DaneWyj");
                if (WartoscPar != "")
                {
                    this._PlikOut = WartoscPar;
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano parametr: DaneWyj: " + WartoscPar);
                }
                WartoscPar = Ini.Odczytaj("Zbiory", "SemaforWyj");
                if (WartoscPar!="")
                {
                    this._PlikSemafor = WartoscPar;
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano parametr: SemaforWyj: " + WartoscPar);
                }
                WartoscPar = Ini.Odczytaj("Opcje", "WejscieStronaKodowa");
                if (WartoscPar!="")
                {
                    this._DaneKodowanieZnakow = WartoscPar;
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano parametr: WejscieStronaKodowa: " + WartoscPar);
                }
                // Convert.ToInt32 throws on a non-numeric value, which ends construction with that
                // exception unwrapped.
                WartoscPar = Ini.Odczytaj("Opcje", "ParametrW");
                if (WartoscPar!="")
                {
                    this._ParametrW = Convert.ToInt32(WartoscPar);
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano parametr: ParametrW: " + WartoscPar);
                }
                WartoscPar = Ini.Odczytaj("Opcje", "ParametrI");
                if (WartoscPar != "")
                {
                    this._ParametrI = Convert.ToInt32(WartoscPar);
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano parametr: ParametrI: " + WartoscPar);
                }
                WartoscPar = Ini.Odczytaj("Opcje", "ParametrT");
                if (WartoscPar != "")
                {
                    this._ParametrT = Convert.ToInt32(WartoscPar);
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano parametr: ParametrT: " + WartoscPar);
                }
                //format do wielowielikosci liter nazwa towaru
                WartoscPar = Ini.Odczytaj("Opcje", "FontNazwa");
                if (WartoscPar != "")
                {
                    this._FontNazwa = WartoscPar;
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano wielkość liter dla nazwy towaru: " + WartoscPar);
                }
                //format do wielowielikosci liter skladniki
                WartoscPar = Ini.Odczytaj("Opcje", "FontSkladniki");
                if (WartoscPar != "")
                {
                    this._FontSkladniki = WartoscPar;
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano wielkość liter dla składników: " + WartoscPar);
                }
                //OdczytObrazkaDlaPLU
                WartoscPar = Ini.Odczytaj("Opcje", "OdczytObrazkaDlaPLU");
                if (WartoscPar != "")
                {
                    // Any value other than "1", for example "0" or "yes", turns the option off.
                    this._OdczytObrazkaDlaPLU = false;
                    if (WartoscPar =="1")
                    {
                        this._OdczytObrazkaDlaPLU = true;
                    }
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Dodano parametr: OdczytObrazkaDlaPLU: " + WartoscPar);
                }

                //rysunki
                this._Rysunek = "-1";
                // Sets every picture override to "-1" before reading the keys, so a missing key
                // still forces -1 onto each PLU.
                this._Rysunek1 = "-1";
                this._Rysunek2 = "-1";
                this._Rysunek3 = "-1";
                this._Rysunek4 = "-1";
                this._Rysunek5 = "-1";
                this._Rysunek6 = "-1";
                this._Rysunek7 = "-1";
                this._Rysunek8 = "-1";
                this._Rysunek9 = "-1";
                this._Rysunek10 = "-1";
                
                WartoscPar = Ini.Odczytaj("Opcje", "Rysunek1");
                if (WartoscPar != "")
                {
                    this._Rysunek1 = WartoscPar;
                }
                WartoscPar = Ini.Odczytaj("Opcje", "Rysunek2");
                if (WartoscPar != "")
                {
                    this._Rysunek2 = WartoscPar;
                }
                WartoscPar = Ini.Odczytaj("Opcje", "Rysunek3");
                if (WartoscPar != "")
                {
                    this._Rysunek3 = WartoscPar;
                }
                WartoscPar = Ini.Odczytaj("Opcje", "Rysunek4");
                if (WartoscPar != "")
                {
                    this._Rysunek4 = WartoscPar;
                }
                WartoscPar = Ini.Odczytaj("Opcje", "Rysunek5");
                if (WartoscPar != "")
                {
                    this._Rysunek5 = WartoscPar;
                }
                WartoscPar = Ini.Odczytaj("Opcje", "Rysunek6");
                if (WartoscPar != "")
                {
                    this._Rysunek6 = WartoscPar;
                }
                WartoscPar = Ini.Odczytaj("Opcje", "Rysunek7");
                if (WartoscPar != "")
                {
                    this._Rysunek7 = WartoscPar;
                }
                WartoscPar = Ini.Odczytaj("Opcje", "Rysunek8");
                if (WartoscPar != "")
                {
                    this._Rysunek8 = WartoscPar;
                }
                WartoscPar = Ini.Odczytaj("Opcje", "Rysunek9");
                if (WartoscPar != "")
                {
                    this._Rysunek9 = WartoscPar;
                }
                WartoscPar = Ini.Odczytaj("Opcje", "Rysunek10");
                if (WartoscPar != "")
                {
                    this._Rysunek10 = WartoscPar;
                }
                WartoscPar = Ini.Odczytaj("Opcje", "SklepNumer");
                if (WartoscPar != "")
                {
                    int Wartosc = -1;
                    // A non-numeric SklepNumer is only logged, and the shop number stays -1.
                    if (int.TryParse(WartoscPar,out Wartosc))
                    {
                        this._SklepNumer = Wartosc;
                    }
                    else
                    {
                        this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Brak numer sklepu.");
                    }

                }
                //YapNETWEBServiceAddress
                WartoscPar = Ini.Odczytaj("Opcje", "YapNETWEBServiceAddress");
                if (WartoscPar != "")
                {
                    this._YapNETWEBServiceAddress = WartoscPar;
                }

                // A present key switches on the override; only "1" makes the value true, and any
                // other value forces false on every PLU.
                WartoscPar = Ini.Odczytaj("Opcje", "CzyDrukowacSpozycDoDnia");
                if (WartoscPar != "")
                {
                    if (WartoscPar == "1")
                    {
                        this._CzyDrukowacSpozycDoDnia = true;
                    }
                    this._CzyDrukowacSpozycDoDniaStatus = true;
                }

                WartoscPar = Ini.Odczytaj("Opcje", "CzyDrukowacSprzedazDoDnia");
                if (WartoscPar != "")
                {
                    if (WartoscPar == "1")
                    {
                        this._CzyDrukowacSprzedazDoDnia = true;
                    }
                    this._CzyDrukowacSprzedazDoDniaStatus = true;
                }

                WartoscPar = Ini.Odczytaj("Opcje", "CzyDrukowacPakowanoDnia");
                if (WartoscPar != "")
                {
                    if (WartoscPar == "1")
                    {
                        this._CzyDrukowacPakowanoDnia = true;
                    }
                    this._CzyDrukowacPakowanoDniaStatus = true;
                }

                WartoscPar = Ini.Odczytaj("Opcje", "CzyDrukowacPakowanoOGodzinieCzasZWagi");
                if (WartoscPar != "")
                {
                    if (WartoscPar == "1")
                    {
                        this._CzyDrukowacPakowanoOGodzinieCzasZWagi = true;
                    }
                    this._CzyDrukowacPakowanoOGodzinieCzasZWagiStatus = true;
                }

            }

        }
        

        /// <summary>
        /// Odczyt konfiguracji urzadzenia
        /// </summary>
        private void KonfiguracjaOdczytajUrzadzenia(bool Podstawowe)
        {
            // Reads devices from Wagi.ini when Podstawowe is true, or from Wagi_Parametry.ini
            // otherwise; only the main file is required, and a missing supplementary file is
            // skipped.
            string Plik = this._PlikWagiIni;

            if (!Podstawowe)
            {
                Plik = this._PlikWagiParamentryIni;
            }

            if (!File.Exists(Plik))
            {
                if (Podstawowe)
                {
                    throw new Exception("Brak wymaganego pliku: " + Plik);
                }
                else
                {
                    return;
                }
            }


            IYapIniController Ini = this._YapToolsKontroler.IniKontroler(Plik);
            IYapSmEth_Device Device = null;
            // Sections "1" to "255" are probed by number; the section number becomes the device
            // ID.
            for (int i = 1; i <= 255; i++)
            {
                string WartoscPar = Ini.Odczytaj(i.ToString(), "Adres");
                // A section whose Adres is empty or "0" is treated as no device.
                if (WartoscPar != "0" & WartoscPar !="")
                {
                    Device = new YapSmEth_Device();
                    Device.Adres = Ini.Odczytaj(i.ToString(), "Adres");
                    Device.ID = i;
                    Device.Nazwa = Ini.Odczytaj(i.ToString(), "Nazwa");
                    // Only devices matching W, or all when W is 0, are kept and get their
                    // per-address options; both passes use this filter.
                    if (this._ParametrW == 0 | this._ParametrW == i)
                    {
                        this.KonfiguracjaDodatkowaOdczytajUrzadzenia(Device);
                        this._Dane_Obiekt.DeviceList.Add(Device);
                    }
                }
            }
        }

        /// <summary>
        /// Applies per-device options from Wagi_Parametry.ini, looked up in a section named by the
        /// device's current address, for example a section named by its IP address.
        /// </summary>
        private void KonfiguracjaDodatkowaOdczytajUrzadzenia(IYapSmEth_Device Urzadzenie)
        {
            if (File.Exists(this._PlikWagiParamentryIni))
            {
                IYapIniController Ini = this._YapToolsKontroler.IniKontroler(this._PlikWagiParamentryIni);
                string WartoscPar = "";

                WartoscPar = Ini.Odczytaj(Urzadzenie.Adres, "Nazwa");
                if (WartoscPar != "")
                {
                    Urzadzenie.Nazwa = WartoscPar;
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano parametr dla urządzenia: " + Urzadzenie.ID.ToString() + ": Nazwa: " + WartoscPar);
                }
                WartoscPar = Ini.Odczytaj(Urzadzenie.Adres, "DeleteBlankLine");
                if (WartoscPar != "")
                {
                    // Boolean.Parse accepts only "true" or "false" in any letter case; "1" throws
                    // and ends construction.
                    Urzadzenie.DeleteBlankLine = Boolean.Parse(WartoscPar);
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Dodano opcje: DeleteBlankLine: " + Urzadzenie.ID.ToString() + ":" + WartoscPar);
                }
                WartoscPar = Ini.Odczytaj(Urzadzenie.Adres, "TCPPort");
                if (WartoscPar != "")
                {
                    Urzadzenie.TCPPort = WartoscPar;
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Dodano opcje: TCPPort: " + Urzadzenie.ID.ToString() + ":" + WartoscPar);
                }
                WartoscPar = Ini.Odczytaj(Urzadzenie.Adres, "FTPCommandPort");
                if (WartoscPar != "")
                {
                    Urzadzenie.FTPCommandPort = WartoscPar;
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Dodano opcje: FTPCommandPort: " + Urzadzenie.ID.ToString() + ":" + WartoscPar);
                }
                WartoscPar = Ini.Odczytaj(Urzadzenie.Adres, "FTPDataPortMIN");
                if (WartoscPar != "")
                {
                    Urzadzenie.FTPDataPortMIN = WartoscPar;
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Dodano opcje: FTPDataPortMIN: " + Urzadzenie.ID.ToString() + ":" + WartoscPar);
                }
                WartoscPar = Ini.Odczytaj(Urzadzenie.Adres, "FTPDataPortMAX");
                if (WartoscPar != "")
                {
                    Urzadzenie.FTPDataPortMAX = WartoscPar;
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Dodano opcje: FTPDataPortMA: " + Urzadzenie.ID.ToString() + ":" + WartoscPar);
                }
                WartoscPar = Ini.Odczytaj(Urzadzenie.Adres, "FtpActiveModeIPAddressAutoMode");
                if (WartoscPar != "")
                {
                    Urzadzenie.FtpActiveModeIPAddressAutoMode = Boolean.Parse(WartoscPar);
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Dodano opcje: FtpActiveModeIPAddressAutoMode: " + Urzadzenie.ID.ToString() + ":" + WartoscPar);
                }
                WartoscPar = Ini.Odczytaj(Urzadzenie.Adres, "FtpActiveModeIPAddress");
                if (WartoscPar != "")
                {
                    Urzadzenie.FtpActiveModeIPAddress = WartoscPar;
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Dodano opcje: FtpActiveModeIPAddress: " + Urzadzenie.ID.ToString() + ":" + WartoscPar);
                    if (Urzadzenie.FtpActiveModeIPAddress=="")
                    {
                        Urzadzenie.FtpActiveModeIPAddress = "127.0.0.1";
                    }
                }
                WartoscPar = Ini.Odczytaj(Urzadzenie.Adres, "FtpActiveModeGetExternalIPAddressUrl");
                if (WartoscPar != "")
                {
                    Urzadzenie.FtpActiveModeGetExternalIPAddressUrl = WartoscPar;
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Dodano opcje: FtpActiveModeGetExternalIPAddressUrl: " + Urzadzenie.ID.ToString() + ":" + WartoscPar);
                }
                WartoscPar = Ini.Odczytaj(Urzadzenie.Adres, "MovieID");
                if (WartoscPar!="")
                {
                    // A MovieID from here makes the device take part in the PLU playlist restore
                    // during Importuj.
                    Urzadzenie.MovieID = Convert.ToInt32(WartoscPar);
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano parametr dla urządzenia: " + Urzadzenie.ID.ToString() + ": MovieID: " + WartoscPar);
                }
                WartoscPar = Ini.Odczytaj(Urzadzenie.Adres, "Firmware");
                if (WartoscPar != "")
                {
                    Urzadzenie.Firmware = WartoscPar;
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano parametr dla urządzenia: " + Urzadzenie.ID.ToString() + ": Firmware: " + WartoscPar);
                }
                // The address is replaced last, because every lookup above uses the old address as
                // the section name.
                WartoscPar = Ini.Odczytaj(Urzadzenie.Adres, "Adres");
                if (WartoscPar != "")
                {
                    Urzadzenie.Adres = WartoscPar;
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano parametr dla urządzenia: " + Urzadzenie.ID.ToString() + ":Adres: " + WartoscPar);
                }

            }
        }

        #endregion

        #region RaportGeneruj

        /// <summary>
        /// Głowna funkcaj generująca raport do zewnatrz
        /// </summary>
        /// <param name="Dane"></param>
        public void RaportGeneruj(List<IYapLogStatus> Dane)
        {
            // Writes one tab-separated line per status whose device ID matches a configured device
            // address; the output and the semaphore are written even when no line matches.
            YapSmEth_BledyTypes Bledy = YapSmEth_BledyTypes.unknown;
            List<string> DaneLinia = new List<string>();
            string DaneLiniaNowa = string.Empty;
            foreach (IYapLogStatus StatusNew in Dane)
            {
                // Only the first digit of BladID picks the error enum value, so 305 maps to 3; a
                // negative ID starts with "-" and makes int.Parse throw.
                Bledy = (YapSmEth_BledyTypes)(int.Parse(StatusNew.BladID.ToString()[0].ToString()));
                DaneLiniaNowa = string.Empty;
                // Columns are device name, device ID, the position written twice, the error name
                // without "X_", and the description without CRLF pairs.
                DaneLiniaNowa = DaneLiniaNowa + StatusNew.UrzadzenieNazwa + "\t";
                DaneLiniaNowa = DaneLiniaNowa + StatusNew.UrzadzenieID + "\t";
                DaneLiniaNowa = DaneLiniaNowa + StatusNew.Pozycja.ToString() + "\t";
                DaneLiniaNowa = DaneLiniaNowa + StatusNew.Pozycja.ToString() + "\t";
                DaneLiniaNowa = DaneLiniaNowa + Bledy.ToString().Replace("X_", "") + "\t";
                DaneLiniaNowa = DaneLiniaNowa + StatusNew.BladOpis.Replace("\r\n", "") + Environment.NewLine;
                bool UrzadzenieSprawdzenie = false;
                // A status is kept only if its UrzadzenieID equals some device's Adres, which
                // compares the ID with the address text.
                foreach (IYapSmEth_Device Urzadzenie in this._Dane_Obiekt.DeviceList)
                {
                    if (StatusNew.UrzadzenieID == Urzadzenie.Adres)
                    {
                        UrzadzenieSprawdzenie = true;
                        break;
                    }
                }
                if (UrzadzenieSprawdzenie)
                {
                    DaneLinia.Add(DaneLiniaNowa);
                }
                
                
            }
            if (File.Exists(this._PlikOut))
            {
                File.Delete(this._PlikOut);
            }
            // The output is always rewritten in ISO-8859-2, whatever encoding was set for the
            // input.
            StreamWriter DaneWyjscieRejestrator = new StreamWriter(this._PlikOut, false, System.Text.Encoding.GetEncoding("iso-8859-2"));
            foreach (string DaneLiniaToWrite in DaneLinia)
            {
                DaneWyjscieRejestrator.Write(DaneLiniaToWrite);
            }
            
            DaneWyjscieRejestrator.Close();
            if (File.Exists(this._PlikSemafor))
            {
                File.Delete(this._PlikSemafor);
            }
            // The empty semaphore is created only after the output file is closed, so it appears
            // after the report is complete.
            StreamWriter DaneSemaforWyjscieRejestrator = new StreamWriter(this._PlikSemafor, false, System.Text.Encoding.GetEncoding("iso-8859-2"));
            DaneSemaforWyjscieRejestrator.Close();
        }

        #endregion

        #region GenerujObiekt

        /// <summary>
        /// Generacja obiektu dancyh
        /// </summary>
        /// <param name="Typ">Typ obiektu</param>
        /// <returns>Obiekt</returns>
        public object GenerujObiekt(object Typ)
        {
            // Returns a new empty object for a YapSmEthObjectTypes value, throws for an unlisted
            // enum value, and returns null when Typ is not that enum at all.
            object DaneObiektNowy = null;

            if (Typ is YapSmEthObjectTypes)
            {
                switch ((YapSmEthObjectTypes)Typ)
                {
                    case YapSmEthObjectTypes.Device:
                        DaneObiektNowy = new YapSmEth_Device();
                        break;
                    case YapSmEthObjectTypes.ConfigFile:
                        DaneObiektNowy = new YapSmEth_ConfigFile();
                        break;
                    case YapSmEthObjectTypes.File:
                        DaneObiektNowy = new YapSmEth_File();
                        break;
                    case YapSmEthObjectTypes.PLU:
                        DaneObiektNowy = new YapSmEth_Plu();
                        break;
                    default:
                        throw new Exception("Nieznany typ obiektu: " + Typ.ToString());
                }
            }

            return DaneObiektNowy;
        }

        #endregion

        #region UrzadzenieMovieIDRead

        /// <summary>
        /// Returns the MovieID text of the first device whose ID equals W, or an empty string when
        /// none matches.
        /// </summary>
        private string UrzadzenieMovieIDRead()
        {
            foreach (IYapSmEth_Device MyDeviceItem in this._Dane_Obiekt.DeviceList)
            {
                if (MyDeviceItem.ID == this._ParametrW)
                {
                    //jezeli odnaleziono urzadzeania
                    return MyDeviceItem.MovieID.ToString();
                }
            }

            return "";

        }

        #endregion

        #region ImportujPLayListy

        /// <summary>
        /// Builds the input path with a .tmp extension, so C:\dane\plu.txt gives C:\dane\plu.tmp.
        /// </summary>
        private string GenerujPlikNazwaTmp()
        {
            string Sciezka = Path.GetDirectoryName(this._PlikIn);
            string Rozszerzenie = Path.GetExtension(this._PlikIn);
            string Nazwa = Path.GetFileNameWithoutExtension(this._PlikIn);

           return  Sciezka + "\\" + Nazwa + ".tmp";

        }

        /// <summary>
        /// import playlist
        /// </summary>
        private void ImportujPlayList()
        {

            // Playlists go to exactly one device, so W must name one device.
            if (this._ParametrW == 0)
            {
                throw new Exception("Wysyłka multimediów możliwa tylko dla jednego urządzenia.");
            }
            

            // Only an old .tmp file beside the input is removed here; nothing in this method
            // writes a new one.
            string PlikNazwaTmp = this.GenerujPlikNazwaTmp();
            if (File.Exists(PlikNazwaTmp))
            {
                File.Delete(PlikNazwaTmp);
            }

            // The input must be XML with root File, containing Type and Data; a missing node
            // causes a NullReferenceException.
            this._XMLKontroler = new XmlDocument();
            this._XMLKontroler.Load(this._PlikIn);
            XmlNode FileSekcja = this._XMLKontroler.SelectSingleNode("File");

            //typ danych "Play"
            String TypXML = FileSekcja.SelectSingleNode("Type").InnerText;
            try
            {
                // Enum.Parse matches the Type text against YapDataTypes names and is
                // case-sensitive; any failure becomes "Nieznany typ danych".
                this._Dane_Obiekt.Type = (YapDataTypes)Enum.Parse(typeof(YapDataTypes), TypXML);
            }
            catch
            {
                throw new Exception("Nieznany typ danych: " + TypXML);
            }


            // Uses the MovieID of the selected device as the playlist's device ID, or an empty
            // string when no device matches W.
            this._Dane_Obiekt.PlayList.DeviceID = this.UrzadzenieMovieIDRead();


            // Each Data/Item names one playlist kind; an item with an unknown name stops the whole
            // import.
            foreach (XmlNode Item in FileSekcja.SelectSingleNode("Data").SelectNodes("Item"))
            {
                switch (Item.SelectSingleNode("Name").InnerText)
                {
                    case "FullScreenPlayList":
                        this._Dane_Obiekt.PlayList.FullScreenPlayList = XMlImportujScreenPlayList(Item.SelectSingleNode("Items"));
                        break;
                    case "ContextScreenPlayList":
                        this._Dane_Obiekt.PlayList.ContextScreenPlayList = XMlImportujScreenPlayList(Item.SelectSingleNode("Items"));
                        break;
                    case "PluPlayList":
                        // The PLU playlist is also backed up for the first device in the list,
                        // which must hold at least one device; after the W filter that is the
                        // device chosen by W.
                        this._Dane_Obiekt.PlayList.PluPlayListList = XMlImportujPLUPlayList(Item.SelectSingleNode("Items"));
                        //zrob pBackup dla plu
                        this.BackUpPlayListForPLU(this._Dane_Obiekt.PlayList.PluPlayListList, this._Dane_Obiekt.DeviceList[0]);
                        break;
                    default:
                        throw new Exception("Nieznanna playlista: " + Item.SelectSingleNode("Name").InnerText);
                }
            }



        }

        /// <summary>
        /// Copies the media files of a PLU playlist into &lt;assembly
        /// folder&gt;\PlayListPluTmp\&lt;MovieID&gt;\PLU and writes PluPlayList.tmp describing
        /// them; errors are logged, never thrown.
        /// </summary>
        private void BackUpPlayListForPLU(List<IYapSmEth_PlayListPLUItem> PlayListPLU, IYapSmEth_Device Device)
        {
            string KopiaSciezka = "";
            KopiaSciezka = this._KonfiguracjaSciezka + "\\PlayListPluTmp";

            string PlikPluPlayListaNazwa = "PluPlayList.tmp";
            try
            {
                if (!Directory.Exists(KopiaSciezka))
                {
                    Directory.CreateDirectory(KopiaSciezka);
                }
            
                // One folder per MovieID keeps the backups of different devices apart;
                // RestorePlayListForPlu rebuilds the same path.
                KopiaSciezka = KopiaSciezka + @"\" + Device.MovieID.ToString();
                if (!Directory.Exists(KopiaSciezka))
                {
                    Directory.CreateDirectory(KopiaSciezka);
                }

                KopiaSciezka = KopiaSciezka + @"\PLU";
                if (!Directory.Exists(KopiaSciezka))
                {
                    Directory.CreateDirectory(KopiaSciezka);
                }
                else
                {
                    // Existing files in the PLU folder are deleted so only the current playlist
                    // remains; failures while deleting are ignored.
                    try
                    {
                        DirectoryInfo DirectoryRemove = new DirectoryInfo(KopiaSciezka);
                        foreach (System.IO.FileInfo file in DirectoryRemove.GetFiles()) file.Delete();
                    }
                    catch
                    {
                    }
                }

                // Builds File/Item elements with VideoFile, HtmlFile and a PluPlayList of Item/PLU
                // nodes, the shape that RestorePlayListForPlu reads.
                this._XMLKontroler = new XmlDocument();
                XmlNode XMLNode = this._XMLKontroler.CreateXmlDeclaration("1.0", "UTF-8", null);
                this._XMLKontroler.AppendChild(XMLNode);
                XmlNode FileSekcja = this._XMLKontroler.CreateElement("File");
                this._XMLKontroler.AppendChild(FileSekcja);

                XmlNode ItemPluItemNazwSekcja = null;
                XmlNode PluPlayListSekcja = null;
                string Plik = "";
                foreach (IYapSmEth_PlayListPLUItem Item in PlayListPLU)
                {
                    ItemPluItemNazwSekcja = this._XMLKontroler.CreateElement("Item");
                    FileSekcja.AppendChild(ItemPluItemNazwSekcja);
                    Plik = "";
                    // A missing source file is logged and its element is written empty; a found
                    // file is copied under its bare name, so two sources with the same name end as
                    // one copy.
                    if (Item.VideoFile!="")
                    {
                        if (!File.Exists(Item.VideoFile))
                        {
                            this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", "Brak pliku video: " + Item.VideoFile);
                        }
                        else
                        {
                            Plik = KopiaSciezka + "\\" + Path.GetFileName(Item.VideoFile);
                            if (File.Exists(Plik))
                            {
                                File.Delete(Plik);
                            }
                            File.Copy(Item.VideoFile, Plik);
                        }
                    }
                    // The element stores the path of the copy, not the original path, so a restore
                    // points at the backed-up file.
                    PluPlayListSekcja = this._XMLKontroler.CreateElement("VideoFile");
                    PluPlayListSekcja.AppendChild(this._XMLKontroler.CreateTextNode(Plik));
                    ItemPluItemNazwSekcja.AppendChild(PluPlayListSekcja);
                    Plik = "";
                    if (Item.HtmlFile!="")
                    {
                        if (!File.Exists(Item.HtmlFile))
                        {
                            this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", "Brak pliku obrazka: " + Item.HtmlFile);
                        }
                        else
                        {
                            Plik = KopiaSciezka + "\\" + Path.GetFileName(Item.HtmlFile);
                            if (File.Exists(Plik))
                            {
                                File.Delete(Plik);
                            }
                            File.Copy(Item.HtmlFile, Plik);
                        }
                    }
                    PluPlayListSekcja = this._XMLKontroler.CreateElement("HtmlFile");
                    PluPlayListSekcja.AppendChild(this._XMLKontroler.CreateTextNode(Plik));
                    ItemPluItemNazwSekcja.AppendChild(PluPlayListSekcja);
                    XmlNode PluList = this._XMLKontroler.CreateElement("PluPlayList");
                    ItemPluItemNazwSekcja.AppendChild(PluList);
                    // Every PLU of the item gets its own Item/PLU node inside PluPlayList.
                    foreach (IYapSMEth_PlayListPlu PLUItem in Item.PluList)
                    {
                        XmlNode PLUTypeNode = this._XMLKontroler.CreateElement("PLU");
                        PLUTypeNode.AppendChild(this._XMLKontroler.CreateTextNode(PLUItem.PLU));
                        PluPlayListSekcja = this._XMLKontroler.CreateElement("Item");
                        PluPlayListSekcja.AppendChild(PLUTypeNode);
                        PluList.AppendChild(PluPlayListSekcja);
                    }
                    
                }

                // The XML is saved inside the PLU folder together with the copied media.
                this._XMLKontroler.Save(KopiaSciezka + "\\" + PlikPluPlayListaNazwa);
            }
            catch (Exception ex)
            {
                // Backup failures are only logged, so the playlist import itself still succeeds.
                string ExceptionMassage = "Błąd wykonania kopi play listy dla plu: " + ex.Message;
                this._YapLogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Error, DateTime.Now, this._PlikIn, "", "", ExceptionMassage);
            }
        }

        /// <summary>
        /// Restore play Lisat
        /// </summary>
        private Hashtable RestorePlayListForPlu(IYapSmEth_Device Device)
        {
            // Rebuilds a PLU-to-playlist map from the backup: each PLU becomes its own playlist
            // item holding that one PLU and the item's video and HTML paths.
            Hashtable PlayListAsHashtable = new Hashtable();
            string KopiaSciezka = "";
            KopiaSciezka = this._KonfiguracjaSciezka + "\\PlayListPluTmp";
            
            KopiaSciezka = KopiaSciezka + @"\" + Device.MovieID.ToString();

            KopiaSciezka = KopiaSciezka + @"\PLU";
            string PlikPluPlayListaNazwa = "PluPlayList.tmp";
            try
            {
                // With no backup file the empty table is returned.
                if (File.Exists(KopiaSciezka + @"\" + PlikPluPlayListaNazwa)) {
                    this._XMLKontroler = new XmlDocument();
                    this._XMLKontroler.Load(KopiaSciezka + @"\" + PlikPluPlayListaNazwa);
                    XmlNode PlyListNazwSekcja = this._XMLKontroler.SelectSingleNode("File");

                    string VideoFile = "";
                    string HtmlFile = "";
                    IYapSMEth_PlayListPlu MyPluItem = null;
                    long ID = 0;
                    foreach (XmlNode Item in PlyListNazwSekcja.SelectNodes("Item"))
                    {
                       
                       

                        VideoFile = Item.SelectSingleNode("VideoFile").InnerText;
                        HtmlFile = Item.SelectSingleNode("HtmlFile").InnerText;
                        IYapSmEth_PlayListPLUItem MyPlayListPluItemItem = null;
                        foreach (XmlNode PlayListPluItem in Item.SelectSingleNode("PluPlayList").SelectNodes("Item"))
                        {
                            MyPlayListPluItemItem = new YapSmEth_PlayListPLUItem();
                            MyPlayListPluItemItem.HtmlFile = HtmlFile;
                            MyPlayListPluItemItem.VideoFile = VideoFile;

                            MyPluItem = new YapSMEth_PlayListPlu();
                            MyPluItem.PLU = PlayListPluItem.SelectSingleNode("PLU").InnerText;
                            MyPlayListPluItemItem.PluList.Add(MyPluItem);
                            // The PLU text goes through long, so "00012" becomes key "12";
                            // non-numeric text throws.
                            ID = Convert.ToInt64(MyPluItem.PLU);
                            // Hashtable.Add throws on a repeated PLU; the catch then logs a
                            // warning and the table keeps only the entries added before the
                            // failure.
                            PlayListAsHashtable.Add(ID.ToString(), MyPlayListPluItemItem);
                            
                            
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Read errors are only logged as a warning, and the entries added so far are still
                // returned.
                this._YapLogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Warning, DateTime.Now, this._PlikIn, Device.Adres, "", "Błąd odczytu playlisty dla PLU: " + ex.Message);
            }

            return PlayListAsHashtable;
        }
        #endregion

        #region XMlImportujScreenPlayList

        /// <summary>
        /// Converts each Item under the given node into a screen playlist entry; a missing child
        /// node or an unparsable value aborts the whole list with a wrapped exception.
        /// </summary>
        private List<IYapSmEth_PlayListScreenItem> XMlImportujScreenPlayList(XmlNode XMLSekcja)
        {
            List<IYapSmEth_PlayListScreenItem> Dane = new List<IYapSmEth_PlayListScreenItem>();

            try
            {
                IYapSmEth_PlayListScreenItem DaneItem;
                foreach (XmlNode Item in XMLSekcja.SelectNodes("Item"))
                {
                    DaneItem = new YapSmEth_PlayListScreenItem();
                    // DateTime.Parse uses the current culture, so the same text can give different
                    // dates on differently configured machines.
                    DaneItem.EndDateTime = DateTime.Parse(Item.SelectSingleNode("EndDateTime").InnerText);
                    DaneItem.StartDateTime = DateTime.Parse(Item.SelectSingleNode("StartDateTime").InnerText);
                    DaneItem.FileNumber = int.Parse(Item.SelectSingleNode("FileNumber").InnerText);
                    DaneItem.HtmlFile = Item.SelectSingleNode("HtmlFile").InnerText;
                    DaneItem.VideoFile = Item.SelectSingleNode("VideoFile").InnerText;
                    DaneItem.Delay = int.Parse(Item.SelectSingleNode("Delay").InnerText);
                    Dane.Add(DaneItem);
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Błąd generowanie listy pozycji z dla playlisty (Screen): " + ex.Message + Environment.NewLine, ex);
            }

            return Dane;
        }

        #endregion

        #region XMlImportujPluPlayList

        /// <summary>
        /// Converts Item nodes into PLU playlist entries, reading PLUs from PluList/Item/PLU;
        /// entries without any PLU are logged and left out.
        /// </summary>
        private List<IYapSmEth_PlayListPLUItem> XMlImportujPLUPlayList(XmlNode XMLSekcja)
        {
            List<IYapSmEth_PlayListPLUItem> Dane = new List<IYapSmEth_PlayListPLUItem>();

            try
            {
                IYapSmEth_PlayListPLUItem DaneItem;
                foreach (XmlNode Item in XMLSekcja.SelectNodes("Item"))
                {
                    DaneItem = new YapSmEth_PlayListPLUItem();
                    DaneItem.HtmlFile = Item.SelectSingleNode("HtmlFile").InnerText;
                    DaneItem.VideoFile = Item.SelectSingleNode("VideoFile").InnerText;
                    foreach (XmlNode PluList in Item.SelectSingleNode("PluList").SelectNodes("Item"))
                    {
                        IYapSMEth_PlayListPlu MyItemPlu = new YapSMEth_PlayListPlu();
                        MyItemPlu.PLU = PluList.SelectSingleNode("PLU").InnerText;
                        DaneItem.PluList.Add(MyItemPlu);
                    }
                    // An entry with media but no PLU cannot be tied to any product, so it is
                    // dropped with a warning instead of failing the import.
                    if (DaneItem.PluList.Count == 0)
                    {
                        
                        this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, this._PlikIn, "", "", "Brak listy plu dla mediów.");
                    }
                    else
                    {
                        Dane.Add(DaneItem);
                    }

                }

            }
            catch (Exception ex)
            {
                throw new Exception("Błąd generowanie listy pozycji z dla playlisty (PLU): " + ex.Message + Environment.NewLine, ex);
            }

            return Dane;
        }





        /// <summary>
        /// Funkcja sprawdza status online wag: każda waga jest pingowana 10 razy, ONLINE gdy odpowie
        /// co najmniej 70%
        /// </summary>
        public void DeviceOnLineCheck()
        {
            // Pings every configured device 10 times and logs ONLINE or OFFLINE per device;
            // results are only logged, nothing is stored.
            IYapNetKontroler NetKontroler = new YapToolsController().NetKontroler();
            int ProbyLiczba = 10;
            int OdpowiedziLiczba = 0;
            string OnLine;

            foreach (IYapSmEth_Device Urzadzenie in this._Dane_Obiekt.DeviceList)
            {
                OdpowiedziLiczba = 0;
                for (int i = 0; i < ProbyLiczba; i++)
                {
                    if (NetKontroler.Ping(Urzadzenie.Adres))
                    {
                        OdpowiedziLiczba++;
                    }
                }

                OnLine = "Sprawdzenie status online: ";
                // 7 answers out of 10 give 70 and count as ONLINE; 6 give 60 and count as OFFLINE.
                if (((double)OdpowiedziLiczba / ProbyLiczba) * 100 >= 70)
                {
                    OnLine += "ONLINE";
                }
                else
                {
                    OnLine += "OFFLINE";
                }
                this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", Urzadzenie.Adres, Urzadzenie.Nazwa, OnLine);
            }
        }

        #endregion
    }
}
