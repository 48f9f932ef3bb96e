/*
 * Runs the three Brarito formats through YapDataInterfaceController, each test in fresh folders
 * from StubProces.NowyKatalog. Helpers build fixed-width PLU lines, a configuration folder,
 * YapNET-style files and a controller wired to them. The tests check PLU import with traceability
 * flags, falling back from INI to XML configuration, play-list media handling, Clear files,
 * request export, moving files after a status report, and malformed input. Pochodzenie replaces
 * the settings provider of the static YapC4.Default for its using block, so any code reading those
 * settings meanwhile sees the test values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items;
using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDataInterface.InterfaceConfig;
using Synenia.Driver.YapDigiDevicesController;
using Synenia.YapTools;
using Xunit;

namespace Synenia.Tests
{
    /// <summary>
    /// Brarito jobs through YapDataInterfaceController (DigiScales V1/V2, InScalesInSklad); the
    /// event source SyneniaTesty is the one tests/run.sh registers.
    /// </summary>
    public class BraritoTests
    {
        /// <summary>
        /// Format names passed as DaneTyp. The last test shows that a name outside these three
        /// throws.
        /// </summary>
        const string V1 = "Brarito_DigiScales_V1", V2 = "Brarito_DigiScales_V2", InScales = "Brarito_InScalesInSklad_V1";

        /// <summary>A DigiScales line: 68 characters of fields, 8 info and 15 ingredient lines of 60 (V2: PLU of 5 digits).</summary>
        static string DigiScales(bool Wersja2, int Plu, string Nazwa, int Cena, string Grupa, params string[] Skladniki)
        {
            // Fields: name padded to 30, price as 8 digits, a 13-digit EAN, PLU as 4 digits (5 in
            // V2), "0070N" and the group padded to 8. That gives 68 characters, or 69 in V2. Cena
            // 2599 becomes "00002599", and Plu 101 becomes "0101" or "00101". PadRight never
            // truncates, so a longer name shifts every later field.
            var Linia = new StringBuilder(Nazwa.PadRight(30) + Cena.ToString("D8") + "5901234123457" + Plu.ToString(Wersja2 ? "D5" : "D4") + "0070N" + Grupa.PadRight(8));
            // 23 blocks of 60 characters: blocks 0–7 stay blank for info lines, and blocks 8–22
            // take Skladniki[i-8]. A V1 line is therefore 68 + 1380 = 1448 characters, and
            // ingredients beyond the fifteenth are ignored.
            for (int i = 0; i < 23; i++)
                Linia.Append((i >= 8 && i - 8 < Skladniki.Length ? Skladniki[i - 8] : "").PadRight(60));
            return Linia.ToString();
        }

        /// <summary>An INSCALES.LAST line: EAN at 12, group at 28, name at 33, price at 54, ingredients from 77 in lines of 50.</summary>
        static string InScalesLinia(string Ean, string Nazwa, int Cena, string Grupa, params string[] Skladniki)
        {
            // Offsets: 12-character prefix, EAN at 12, "101" at 25, group at 28, name at 33, "1"
            // at 53, price at 54, a 13-digit block at 62, "01" at 75, ingredients from 77. TrimEnd
            // removes only the last ingredient's padding.
            return "000000001U  " + Ean + "101" + Grupa.PadRight(5) + Nazwa.PadRight(20) + "1" + Cena.ToString("D8") + "1000000000005" + "01" + string.Concat(Skladniki.Select(s => s.PadRight(50))).TrimEnd();
        }

        static void InScalesPliki(string Katalog)
        {
            // Two PLU lines in code page 1250. The empty INSCALES and SCALEOK files sit beside
            // them, and tests pass INSCALES as DanePlik.
            File.WriteAllLines(Path.Combine(Katalog, "INSCALES.LAST"), new[] { InScalesLinia("2201010000000", "Schab", 2299, "12", "wieprzowina", "sól"), InScalesLinia("2000020700000", "Boczek", 1999, "34", "boczek") }, Encoding.GetEncoding(1250));
            File.WriteAllText(Path.Combine(Katalog, "INSCALES"), "");
            File.WriteAllText(Path.Combine(Katalog, "SCALEOK"), "");
        }

        static string Grupa(string Id)
        {
            // Group with barcode 05, label 17, all fonts 2 and no second label.
            return "<Group><ID>" + Id + "</ID><BarcodeID>05</BarcodeID><Label1ID>17</Label1ID><Label2ID/><CommodityNameFont>2</CommodityNameFont><AdditionalInformationFont>2</AdditionalInformationFont><IngredientsFont>2</IngredientsFont></Group>";
        }

        /// <summary>A configuration folder with Urzadzenia.xml (two OnLine scales, play-list DeviceIDs "71" and "93" when asked) and Grupy.xml.</summary>
        static string Konfiguracja(bool PlayList = false)
        {
            string K = StubProces.NowyKatalog();
            string Urzadzenia = "";
            for (int i = 1; i <= 2; i++)
                Urzadzenia += "<Device><ID>" + i + "</ID><Address>127.0.0." + i + "</Address><LabelsFile/><Firmware>100</Firmware><Interface>TCP</Interface><KeyboardsFile/><Model>SM500</Model><Name>Waga " + i
                    + "</Name><OnLine>True</OnLine><Label2ConfigEnable>False</Label2ConfigEnable><Label1IngredientsLineMax>0</Label1IngredientsLineMax><Groups><Group>00000001</Group></Groups>"
                    + "<DeleteBlankLine>False</DeleteBlankLine><PlayList><DeviceID>" + (PlayList ? (i == 1 ? "71" : "93") : "") + "</DeviceID></PlayList></Device>";
            File.WriteAllText(Path.Combine(K, "Urzadzenia.xml"), "<Devices>" + Urzadzenia + "</Devices>");
            File.WriteAllText(Path.Combine(K, "Grupy.xml"), "<Groups>" + Grupa("00000001") + "</Groups>");
            return K;
        }

        static string Tmp(string Konfig)
        {
            // CreateDirectory also returns an existing folder, so tests call Tmp again just to get
            // the path.
            return Directory.CreateDirectory(Path.Combine(Konfig, "tmp")).FullName;
        }

        static YapDataInterfaceController Nowy(string Format, string Konfig, string Plik)
        {
            // An empty UserLogPlik, and event log entries go to the SyneniaTesty source.
            var Kontroler = new YapDataInterfaceController(new YapArgs { DaneTyp = Format, KatalogKonfig = Konfig, KatalogTmp = Tmp(Konfig), UserLogPlik = "", DziennikZdarzenWindows = "SyneniaTesty" });
            Kontroler.DanePlik = Plik;
            return Kontroler;
        }

        /// <summary>A file in the YapNET format (KYB_, LAB_, CFG_, CLR_, REQ_) for the scale 127.0.0.1.</summary>
        static string YapNETPlik(string Katalog, string Nazwa, string Typ, string Dane)
        {
            string Plik = Path.Combine(Katalog, Nazwa);
            File.WriteAllText(Plik, "<File><Type>" + Typ + "</Type><CheckSum/><Devices><Device><Ip>127.0.0.1</Ip><Model>SM500</Model><Interface>TCP</Interface><Firmware>100</Firmware>"
                + "<Name>Waga 1</Name><Manufacturer>DIGI</Manufacturer><GUID>1</GUID></Device></Devices><Data>" + Dane + "</Data></File>");
            return Plik;
        }

        static IYapLanvovo_File Dane(YapDataInterfaceController Kontroler)
        {
            // The Brarito formats leave Dane as an IYapLanvovo_File.
            return (IYapLanvovo_File)Kontroler.Dane;
        }

        /// <summary>
        /// Gives YapC4 the settings a host's .config would hold (TraceabilityEnable, and the file of
        /// PLU numbers with traceability) until disposed.
        /// </summary>
        sealed class Pochodzenie : SettingsProvider, IDisposable
        {
            /// <summary>
            /// File of PLU numbers, one per line, handed out as TraceabilityFilePath.
            /// </summary>
            readonly string _Plik = Path.Combine(StubProces.NowyKatalog(), "pochodzenie.txt");
            /// <summary>
            /// Original provider of each setting, kept so Dispose can put it back.
            /// </summary>
            readonly Dictionary<SettingsProperty, SettingsProvider> _Poprzednie = new Dictionary<SettingsProperty, SettingsProvider>();

            /// <summary>
            /// Every property of YapC4.Default is pointed at this provider before Reload. Reload
            /// then drops any cached values and re-reads them here, so the swap takes effect at
            /// once.
            /// </summary>
            public Pochodzenie(params string[] Plu)
            {
                File.WriteAllLines(_Plik, Plu);
                Initialize("Pochodzenie", null);
                foreach (SettingsProperty Ustawienie in YapC4.Default.Properties)
                {
                    _Poprzednie[Ustawienie] = Ustawienie.Provider;
                    Ustawienie.Provider = this;
                }
                YapC4.Default.Reload();
            }

            public override string ApplicationName { get; set; }

            /// <summary>
            /// TraceabilityEnable reads "True" and TraceabilityFilePath reads _Plik. Every other
            /// setting keeps its default value.
            /// </summary>
            public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext Kontekst, SettingsPropertyCollection Ustawienia)
            {
                var Wartosci = new SettingsPropertyValueCollection();
                foreach (SettingsProperty Ustawienie in Ustawienia)
                    Wartosci.Add(new SettingsPropertyValue(Ustawienie) { SerializedValue = Ustawienie.Name == "TraceabilityEnable" ? "True" : Ustawienie.Name == "TraceabilityFilePath" ? _Plik : Ustawienie.DefaultValue });
                return Wartosci;
            }

            /// <summary>
            /// Writes are ignored, so saving settings during a test changes nothing.
            /// </summary>
            public override void SetPropertyValues(SettingsContext Kontekst, SettingsPropertyValueCollection Wartosci)
            {
            }

            /// <summary>
            /// Restores the saved providers and reloads, so later code reads the real settings
            /// again.
            /// </summary>
            public void Dispose()
            {
                foreach (var Ustawienie in _Poprzednie)
                    Ustawienie.Key.Provider = Ustawienie.Value;
                YapC4.Default.Reload();
            }
        }

        /// <summary>
        /// V1 reads a PLU_ file and V2 reads an INSCALES2_ file. The same two products are written
        /// in each version's PLU width.
        /// </summary>
        [Theory]
        [InlineData(V1, "PLU_0001.txt")]
        [InlineData(V2, "INSCALES2_0001.txt")]
        public void Import_PLU_DigiScales_czyta_pola_i_znaczy_pochodzenie(string Format, string Nazwa)
        {
            string Plik = Path.Combine(StubProces.NowyKatalog(), Nazwa);
            bool Wersja2 = Format == V2;
            File.WriteAllLines(Plik, new[] { DigiScales(Wersja2, 101, "Szynka wiejska", 2599, "00000001", "wieprzowina 90%", "sól"), DigiScales(Wersja2, 102, "Ser żółty", 1850, "00000002", "mleko") }, Encoding.GetEncoding(1250));
            // Import runs inside the using block, so it sees traceability enabled with PLU 102
            // listed.
            var Kontroler = Nowy(Format, Konfiguracja(), Plik);

            using (new Pochodzenie("102"))
                Kontroler.Import();

            Assert.Equal(YapDataTypes.PLU, Kontroler.Dane.Type);
            // KodPlu goes through int.Parse, so "0101" and "00101" both compare as 101.
            // Ingredients come back without their 60-character padding. Only 102 is marked True,
            // and PLU 102's group 00000002 is absent from Grupy.xml yet the item is still
            // imported.
            Assert.Equal(new[] { "101 Szynka wiejska 2599 00000001 wieprzowina 90%|sól False", "102 Ser żółty 1850 00000002 mleko True" },
                Dane(Kontroler).DigiScalesPluList.Select(p => int.Parse(p.KodPlu) + " " + p.Nazwa + " " + p.Cena + " " + p.Grupa + " " + string.Join("|", p.Skladniki) + " " + p.Pochodzenie));
        }

        [Fact]
        public void Import_PLU_InScales_czyta_INSCALES_LAST_i_znaczy_pochodzenie()
        {
            string We = StubProces.NowyKatalog();
            InScalesPliki(We);
            var Kontroler = Nowy(InScales, Konfiguracja(), Path.Combine(We, "INSCALES"));

            // Only 207 is listed, so Boczek is expected True and Schab False. The expected
            // ItemCode values 0101 and 0207 are the codes read for the two EANs.
            using (new Pochodzenie("207"))
                Kontroler.Import();

            Assert.Equal(YapDataTypes.PLU, Kontroler.Dane.Type);
            Assert.Equal(new[] { "0101 Schab 2299 12 wieprzowina|sól False", "0207 Boczek 1999 34 boczek True" },
                Dane(Kontroler).InScalesPluList.Select(p => p.ItemCode + " " + p.ItemName + " " + p.UnitPrice + " " + p.ItemGroup + " " + string.Join("|", p.Skladniki) + " " + p.Pochodzenie));
        }

        [Fact]
        public void Bez_konfiguracji_XML_czyta_Machines_ini_i_Config_ini_i_zapisuje_XML_a_Grupy_OR_zastepuje_Grupy()
        {
            // The folder has no Urzadzenia.xml or Grupy.xml, only the two INI files with "\n" line
            // ends.
            string K = StubProces.NowyKatalog();
            File.WriteAllText(Path.Combine(K, "Machines.ini"), "[1]\nAdres=127.0.0.1\nNazwa=Waga 1\nNumer=1\nOnLine=1\nGrupa=00000001;00000002\n[2]\nAdres=127.0.0.2\nNazwa=Waga 2\nNumer=2\n");
            File.WriteAllText(Path.Combine(K, "Config.ini"), "[domyslna]\nBarCode=05\nEtykieta=17\nFontTowar=2\nFontInfDodatkowe=2\nFontSkladniki=2\n[00000001]\nBarCode=06\nEtykieta=18\nFontTowar=3\nFontInfDodatkowe=3\nFontSkladniki=3\n");
            string Plik = Path.Combine(StubProces.NowyKatalog(), "PLU_0001.txt");
            File.WriteAllLines(Plik, new[] { DigiScales(false, 101, "Szynka", 2599, "00000001") });
            var Kontroler = Nowy(V1, K, Plik);

            Kontroler.Import();

            // Device 2 has no OnLine or Grupa keys, so it reads False with an empty group list.
            // The [domyslna] section becomes group ID -1.
            Assert.Equal(new[] { "1 Waga 1 127.0.0.1 True 00000001;00000002", "2 Waga 2 127.0.0.2 False " },
                Dane(Kontroler).DeviceList.Select(u => u.Id + " " + u.Nazwa + " " + u.Adres + " " + u.OnLine + " " + string.Join(";", u.GrupaLista)));
            Assert.Equal(new[] { "-1 05 17 2", "00000001 06 18 3" }, Dane(Kontroler).GroupsList.Select(g => g.ID + " " + g.BarCodeMain + " " + g.Etykieta1 + " " + g.NazwaFont));
            // The written Urzadzenia.xml holds a comment naming the first type DeviceFactory
            // reports, and Grupy.xml holds barcode 06 from section [00000001].
            Assert.Contains("<!--" + new DeviceFactory().GetSupportedDeviceTypes()[0] + "-->", File.ReadAllText(Path.Combine(K, "Urzadzenia.xml")));
            Assert.Contains("<BarcodeID>06</BarcodeID>", File.ReadAllText(Path.Combine(K, "Grupy.xml")));

            File.WriteAllText(Path.Combine(K, "Grupy_OR.xml"), "<Groups>" + Grupa("00000099") + "</Groups>");
            // A second controller over the same folder and PLU file, now with Grupy_OR.xml
            // present. It is expected to yield only group 00000099.
            Kontroler = Nowy(V1, K, Plik);
            Kontroler.Import();

            Assert.Equal(new[] { "00000099" }, Dane(Kontroler).GroupsList.Select(g => g.ID));
        }

        [Fact]
        public void Play_lista_zapisuje_kopie_i_usuwa_media_a_import_PLU_ja_przywraca()
        {
            string K = Konfiguracja(true);
            string We = StubProces.NowyKatalog();
            string Html = Path.Combine(We, "plu.html");
            File.WriteAllText(Html, "<p>Schab</p>");
            string PL = Path.Combine(We, "PL_0001.xml");
            // The play list targets DeviceID 93, matching device 2 of Konfiguracja(true). It names
            // plu.html by absolute path and lists the EANs of the INSCALES.LAST lines.
            File.WriteAllText(PL, "<File><Type>PlayList</Type><Devices><DeviceID>93</DeviceID></Devices><Data><Item><Name>PluPlayList</Name><Items><Item><HtmlFile>" + Html
                + "</HtmlFile><VideoFile></VideoFile><BarcodeList><Item>2201010000000</Item><Item>2000020700000</Item></BarcodeList></Item></Items></Item></Data></File>");
            var Kontroler = Nowy(InScales, K, PL);

            Kontroler.Import();
            // Reporting with no errors is the step after which the media copy, its deletion and
            // the _ok file are checked.
            Kontroler.LogStatusGeneruj(new List<IYapLogStatus>());

            Assert.Equal(YapDataTypes.PlayList, Kontroler.Dane.Type);
            Assert.Equal("<p>Schab</p>", File.ReadAllText(Path.Combine(K, "PlayListPluTmp", "93", "PLU", "plu.html")));
            Assert.False(File.Exists(Html));
            Assert.True(File.Exists(Path.Combine(Tmp(K), "PL_0001.xml_ok")));

            InScalesPliki(We);
            Kontroler = Nowy(InScales, K, Path.Combine(We, "INSCALES"));
            Kontroler.Import();

            // The later INSCALES import maps device "93" to a Hashtable keyed by PLU number, and
            // both products point at the copied plu.html.
            var Lista = (Hashtable)Dane(Kontroler).PlayListForPlu["93"];
            Assert.Equal(new[] { "101", "207" }, Lista.Keys.Cast<string>().OrderBy(p => p));
            Assert.EndsWith("plu.html", ((IYapLanvovo_PlayListPLUItem)Lista["207"]).HtmlFile);
        }

        [Fact]
        public void CLR_w_V1_importuje_sie_i_zostawia_urzadzenie_z_pliku()
        {
            // A V1 controller given a Clear file in the YapNET layout.
            var Kontroler = Nowy(V1, Konfiguracja(), YapNETPlik(StubProces.NowyKatalog(), "CLR_0001.xml", "Clear", "<DataType>PLU</DataType>"));

            Kontroler.Import();

            Assert.Equal(YapDataTypes.Clear, Kontroler.Dane.Type);
            Assert.Equal(YapDataTypes.PLU, Dane(Kontroler).ClearDataType);
            // The device list comes from the Clear file's own single device, not the two in the
            // configuration.
            Assert.Equal(new[] { "127.0.0.1" }, Dane(Kontroler).DeviceList.Select(u => u.Adres));
        }

        [Theory]
        [InlineData(V1)]
        [InlineData(V2)]
        public void Eksport_zadania_odczytu_zapisuje_plik_OUT_z_urzadzeniami_i_klawiszami(string Format)
        {
            string K = Konfiguracja();
            string We = StubProces.NowyKatalog();
            // Importing this keyboard file first supplies the PresetKeyList that the answer
            // carries.
            var Klawiatura = Nowy(Format, K, YapNETPlik(We, "KYB_0001.xml", "PresetKeys", "<Item><Number>7</Number><KeySwitch>0</KeySwitch><Status>1</Status><CSize>1</CSize><Name>Szynka</Name>"
                + "<RefererToFile>7</RefererToFile><ButtonWidth>1</ButtonWidth><ButtonHeight>1</ButtonHeight><SystemFile/><Border>0</Border><ImageNumber>0</ImageNumber><ImageFile/><DisplayNumber>0</DisplayNumber>"
                + "<PresetColor>0</PresetColor><PositionX>0</PositionX><PositionY>0</PositionY><PageNumber>1</PageNumber><PresetType>Normal</PresetType><GroupNumber/></Item>"));
            Klawiatura.Import();
            var Kontroler = Nowy(Format, K, YapNETPlik(We, "REQ_0001.xml", "PresetKeys", "<Params><Item>1</Item></Params>"));
            List<string> Parametry;
            List<object> Urzadzenia;
            var Odczyt = (IYapLanvovo_File)Kontroler.DataControler.GenerujObiekt(YapLanvovoObjectTypes.File);

            // The answer takes its type and devices from the request, is marked as a Read, and is
            // exported as IYapDataObjectFile.
            Odczyt.Type = Kontroler.ParametryOdczytaj(out Parametry, out Urzadzenia);
            Odczyt.Polecenie = YapDataActionTypes.Read;
            Odczyt.DeviceList = Urzadzenia.Cast<IYapLanvovo_Device>().ToList();
            Odczyt.PresetKeyList = Dane(Klawiatura).PresetKeyList;
            Kontroler.Eksport((IYapDataObjectFile)Odczyt);

            var Out = new XmlDocument();
            // Single requires exactly one OUT_REQ_0001_*.xml beside the request in We.
            Out.Load(Directory.GetFiles(We, "OUT_REQ_0001_*.xml").Single());
            Assert.Equal("PresetKeys", Out.SelectSingleNode("File/Type").InnerText);
            Assert.Equal("127.0.0.1 DIGI Waga 1", Out.SelectSingleNode("File/Devices/Device/Ip").InnerText + " " + Out.SelectSingleNode("File/Devices/Device/Manufacturer").InnerText + " " + Out.SelectSingleNode("File/Devices/Device/Name").InnerText);
            Assert.Equal("7 Szynka", Out.SelectSingleNode("File/Data/Item/Number").InnerText + " " + Out.SelectSingleNode("File/Data/Item/Name").InnerText);
        }

        [Fact]
        public void Raport_przenosi_plik_do_KatalogTmp_jako_ok_lub_err_i_zapisuje_raport_uzytkownika()
        {
            string K = Konfiguracja();
            string We = StubProces.NowyKatalog();
            string Plu = Path.Combine(We, "PLU_0001.txt");
            File.WriteAllLines(Plu, new[] { DigiScales(false, 101, "Szynka", 2599, "00000001") });
            // The SCALEOK marker is made here to check that the report removes it.
            File.WriteAllText(Path.Combine(We, "SCALEOK"), "");
            var Kontroler = Nowy(V1, K, Plu);
            Kontroler.Import();

            Kontroler.LogStatusGeneruj(new List<IYapLogStatus>());

            // After a clean report the PLU file is gone, and Tmp holds INSCALES_ok rather than a
            // PLU_0001 name. The user log is We/Log/UserLog_PLU_0001.OK.
            Assert.True(File.Exists(Path.Combine(Tmp(K), "INSCALES_ok")));
            Assert.False(File.Exists(Plu));
            Assert.False(File.Exists(Path.Combine(We, "SCALEOK")));
            Assert.EndsWith("Aktualizacja urządzeń bez błędów", File.ReadAllText(Path.Combine(We, "Log", "UserLog_PLU_0001.OK")).TrimEnd());

            Kontroler = Nowy(V1, K, YapNETPlik(We, "CLR_0001.xml", "Clear", "<DataType>PLU</DataType>"));
            Kontroler.Import();
            var Blad = (IYapLogStatus)Kontroler.GenerujObiekt(YapDataInterfaceObjectTypes.LogStatus);
            Blad.UrzadzenieID = "127.0.0.1";

            Kontroler.LogStatusGeneruj(new List<IYapLogStatus> { Blad });

            Assert.True(File.Exists(Path.Combine(Tmp(K), "CLR_0001.xml_err")));
            string Raport = File.ReadAllText(Path.Combine(We, "Log", "UserLog_CLR_0001.ERR"));
            Assert.Contains("Wysyłanie do urządzenia: 1 : błąd", Raport);
            Assert.Contains("Aktualizacja urządzeń z błędami", Raport);
        }

        [Fact]
        public void Linia_zlej_dlugosci_konczy_import_na_niej_a_nieznany_DaneTyp_rzuca()
        {
            string K = Konfiguracja();
            string Plik = Path.Combine(StubProces.NowyKatalog(), "PLU_0001.txt");
            // The middle line is cut to 1000 of its 1448 characters.
            File.WriteAllLines(Plik, new[] { DigiScales(false, 101, "Szynka", 2599, "00000001"), DigiScales(false, 102, "Ser", 1850, "00000001").Substring(0, 1000), DigiScales(false, 103, "Boczek", 1999, "00000001") });
            var Kontroler = Nowy(V1, K, Plik);

            Kontroler.Import();

            // The type stays PLU, but import stops at the short line, so only 0101 survives and
            // 103 is never read.
            Assert.Equal(YapDataTypes.PLU, Kontroler.Dane.Type);
            Assert.Equal(new[] { "0101" }, Dane(Kontroler).DigiScalesPluList.Select(p => p.KodPlu));
            // The lambda covers both constructing the controller and importing, so the
            // ArgumentException may come from either step for the unknown format name.
            Assert.Throws<ArgumentException>(() => Nowy("Brarito_DigiScales_V3", K, Plik).Import());
        }
    }
}
