/*
 * Drives YapDataInterfaceController in YapNET mode against XML files that the test helpers build
 * by string concatenation. Zapisz wraps a Data fragment in a File element with a Type, an empty
 * CheckSum and one loopback device. Importuj reads such a file back, and EksportujIImportuj also
 * exports it and re-imports the OUT_ file written beside it. Eksportuj fills a file object made by
 * the format controller's factory and loads the written XML for XPath checks. The other tests
 * cover the request-file reader, the object factories, the default and transfer logs, the online
 * check and the error messages for missing or unsupported input.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.YapTools;
using Xunit;

namespace Synenia.Tests
{
    /// <summary>
    /// YapNET files through YapDataInterfaceController: import, export, request file, objects,
    /// transfer report and online check.
    /// </summary>
    public class YapNETTests
    {
        /// <summary>
        /// Every file written by Zapisz carries this single device. Later asserts rely on its
        /// loopback IP and the name Waga 1, including the online-check log line.
        /// </summary>
        const string Urzadzenia = "<Devices><Device><Ip>127.0.0.1</Ip><Model>SM120</Model><Interface>TCP</Interface>"
            + "<Firmware>1</Firmware><Name>Waga 1</Name><Manufacturer>DIGI</Manufacturer><GUID>1</GUID></Device></Devices>";

        /// <summary>
        /// Builds one element by plain concatenation with no escaping, so nested markup passed as
        /// Tekst stays markup. For example, E("PluNr", 101) gives &lt;PluNr&gt;101&lt;/PluNr&gt;.
        /// </summary>
        static string E(string Nazwa, object Tekst)
        {
            return "<" + Nazwa + ">" + Tekst + "</" + Nazwa + ">";
        }

        /// <summary>Element z Text i Font (lub FontSize).</summary>
        static string TF(string Nazwa, string Tekst, string Czcionka = "Font")
        {
            // For example, TF("Line1", "Sklep") gives
            // <Line1><Text>Sklep</Text><Font>S</Font></Line1>. With Czcionka "FontSize", the
            // second child is named FontSize instead.
            return E(Nazwa, E("Text", Tekst) + E(Czcionka, "S"));
        }

        static string Puste(string Nazwy)
        {
            // Turns a space-separated list of names into empty elements. For example, "A B" gives
            // <A/><B/>. It is used for the fields a test leaves blank.
            return string.Concat(Nazwy.Split(' ').Select(n => "<" + n + "/>"));
        }

        static string Zapisz(string Katalog, string Nazwa, string Typ, string Dane)
        {
            string Plik = Path.Combine(Katalog, Nazwa);
            // The root is File, holding Type, an empty CheckSum, the Devices block and then the
            // Data fragment in that order.
            File.WriteAllText(Plik, "<?xml version=\"1.0\" encoding=\"utf-8\"?><File>" + E("Type", Typ) + "<CheckSum></CheckSum>"
                + Urzadzenia + E("Data", Dane) + "</File>");
            return Plik;
        }

        static YapDataInterfaceController Kontroler(string Plik)
        {
            // The format is set both through YapArgs.DaneTyp and through the DaneTyp property. The
            // export test further down shows that YapArgs alone is enough for export.
            var Kontroler = new YapDataInterfaceController(new YapArgs { DaneTyp = "YapNET" });
            Kontroler.DaneTyp = YapDataFileTypes.YapNET;
            Kontroler.DanePlik = Plik;
            return Kontroler;
        }

        static IYapNET_File Importuj(string Typ, string Dane)
        {
            // Each import uses a fresh folder with the input named we.xml, so no earlier OUT_ file
            // can interfere.
            var Kontroler = YapNETTests.Kontroler(Zapisz(StubProces.NowyKatalog(), "we.xml", Typ, Dane));
            Kontroler.Import();
            // Confirms that the Type element was parsed into the enum member with the same name
            // before the data is cast and returned.
            Assert.Equal(Typ, Kontroler.Dane.Type.ToString());
            return (IYapNET_File)Kontroler.Dane;
        }

        /// <summary>Importuje plik, eksportuje go do OUT_ obok i importuje to, co powstało.</summary>
        static IYapNET_File EksportujIImportuj(string Typ, string Dane)
        {
            string Katalog = StubProces.NowyKatalog();
            var Kontroler = YapNETTests.Kontroler(Zapisz(Katalog, "we.xml", Typ, Dane));
            Kontroler.Import();
            Kontroler.Eksport(Kontroler.Dane);
            // Export writes OUT_ plus the input name without extension plus a suffix beside the
            // input. Single asserts that the fresh folder holds exactly one such file.
            var Powrot = YapNETTests.Kontroler(Directory.GetFiles(Katalog, "OUT_we_*.xml").Single());
            Powrot.Import();
            return (IYapNET_File)Powrot.Dane;
        }

        /// <summary>Eksportuje dane zbudowane w kodzie i zwraca katalog oraz plik OUT_.</summary>
        static XmlDocument Eksportuj(YapDataTypes Typ, Action<IYapNET_File> Wypelnij, out string Katalog)
        {
            Katalog = StubProces.NowyKatalog();
            // raport.xml is never created. Only its folder and name feed the OUT_raport_ file
            // name.
            var Kontroler = YapNETTests.Kontroler(Path.Combine(Katalog, "raport.xml"));
            // The file and device objects come from the format controller's factory rather than
            // from constructors, so the test goes through the same creation path as the driver.
            var Dane = (IYapNET_File)Kontroler.DataControler.GenerujObiekt(YapNETObjectTypes.File);
            var Waga = (IYapNETDevice)Kontroler.DataControler.GenerujObiekt(YapNETObjectTypes.Device);
            Waga.IP = "127.0.0.1";
            Waga.Name = "Waga 1";
            Dane.DeviceList.Add(Waga);
            Dane.Type = Typ;
            Wypelnij(Dane);
            Kontroler.Eksport((IYapDataObjectFile)Dane);
            var Xml = new XmlDocument();
            // The written file is loaded as XML so that tests can assert on nodes instead of going
            // through the importer.
            Xml.Load(Directory.GetFiles(Katalog, "OUT_raport_*.xml").Single());
            return Xml;
        }

        /// <summary>
        /// Builds one Plu element. Cena is the price text and Sprzedaz and Pakowanie are the
        /// sell-by and packed times written as digits. The imports below show "1200" read as 12:00,
        /// "0830" as 8:30, "800" as 8:00 and "0" as zero.
        /// </summary>
        static string Plu(int Nr, string Cena, string Nazwa, string Sprzedaz, string Pakowanie)
        {
            return "<Plu>" + E("PluNr", Nr) + E("IsWeighted", 1) + E("Label1Format", 1) + E("Label2Format", 0) + E("BarcodeFormat", 1)
                + E("EAN", 20) + E("Delete", 0) + E("Group", 1) + E("Price", Cena) + "<Tare></Tare>" + E("SellByDate", 3)
                + E("SellByTime", Sprzedaz) + E("UsedByDate", 0) + E("PackedDate", 0) + E("PackedTime", Pakowanie)
                + E("Traceability", 0) + E("Quantity", 0) + "<QuantitySymbol></QuantitySymbol>"
                + E("CommodityTexts", TF("Item", Nazwa, "FontSize")) + Puste("Ingredients SpecialMessages Images ImagePcScale HtmlFileNamePCScale VideoFileNamePCScale")
                + "</Plu>";
        }

        /// <summary>
        /// One preset key with Number 3, PresetColor 2, DisplayNumber 1 and GroupNumber 4. These
        /// are the values the key tests assert after import and after the round trip.
        /// </summary>
        const string Klawisz = "<Item><Number>3</Number><KeySwitch>K</KeySwitch><Status>0</Status><CSize>1</CSize><Name>Jabłka</Name>"
            + "<RefererToFile>101</RefererToFile><ButtonWidth>80</ButtonWidth><ButtonHeight>40</ButtonHeight><SystemFile></SystemFile>"
            + "<Border>1</Border><ImageNumber>0</ImageNumber><ImageFile></ImageFile><DisplayNumber>1</DisplayNumber>"
            + "<PresetColor>2</PresetColor><PositionX>10</PositionX><PositionY>20</PositionY><PageNumber>1</PageNumber>"
            + "<PresetType>0</PresetType><GroupNumber>4</GroupNumber></Item>";

        /// <summary>
        /// A 58 by 40 label with one Price field at X 10.5 and one text, Cena. The decimal point in
        /// X is what the culture test depends on.
        /// </summary>
        const string Etykieta = "<Label><LabelNumber>7</LabelNumber><Width>58</Width><Height>40</Height><Items><Item>"
            + "<FieldName>Price</FieldName><X>10.5</X><Y>2</Y><Width>30</Width><Height>8</Height><Status>Print</Status>"
            + "<Angle>0</Angle><FrameBorder>0</FrameBorder><ImageNumber>0</ImageNumber><Font>M</Font>"
            + "<Texts><Item><Text>Cena</Text><Font>M</Font></Item></Texts><NumberOfDigits>6</NumberOfDigits>"
            + "<Alignment>Left</Alignment></Item></Items></Label>";

        static string Pole()
        {
            // The six data elements of one field. The AiCode test uses it both as the single Field
            // and inside Fields.
            return E("DataDigits", 14) + E("DataFlag", 1) + E("DataSource", "S") + E("DataType", "N") + E("DataPreset", "P") + E("DataSize", "Z");
        }

        [Fact]
        public void Import_PLU_czyta_numery_nazwy_cene_w_groszach_i_czasy()
        {
            // Both prices become hundredths: "19.99" gives 1999 and "3" gives 300.
            var Dane = Importuj("PLU", Plu(101, "19.99", "Szynka", "1200", "0830") + Plu(102, "3", "Ser żółty", "800", "0"));

            Assert.Equal(new[] { 101, 102 }, Dane.PluList.Select(p => p.Plu));
            Assert.Equal(new[] { 1999, 300 }, Dane.PluList.Select(p => p.Price));
            Assert.Equal("Ser żółty", Dane.PluList[1].CommodityTexts[0].Text);
            // The last two digits are read as minutes and the rest as hours, so "800" gives 8:00
            // and "1200" gives 12:00.
            Assert.Equal(new[] { new TimeSpan(12, 0, 0), new TimeSpan(8, 0, 0) }, Dane.PluList.Select(p => p.SellByTime));
            Assert.Equal(new[] { new TimeSpan(8, 30, 0), TimeSpan.Zero }, Dane.PluList.Select(p => p.PackedTime));
            Assert.Equal("127.0.0.1", Dane.DeviceList[0].IP);
        }

        [Fact]
        public void Import_PLUTexts_czyta_numer_i_tekst()
        {
            // Number becomes TextNumber, and each Item inside Texts becomes one entry of TextList.
            var Dane = Importuj("PLUTexts", E("Texts", E("Number", 5) + TF("Item", "Bez glutenu")));
            Assert.Equal(5, Dane.PluTextsList.Single().TextNumber);
            Assert.Equal("Bez glutenu", Dane.PluTextsList[0].TextList.Single().Text);

            // A second item checks that the export keeps both texts in their original order.
            var Powrot = EksportujIImportuj("PLUTexts", E("Texts", E("Number", 5) + TF("Item", "Bez glutenu") + TF("Item", "Bez laktozy")));
            Assert.Equal(new[] { "Bez glutenu", "Bez laktozy" }, Powrot.PluTextsList.Single().TextList.Select(t => t.Text));
        }

        [Fact]
        public void Import_PresetKeys_czyta_numer_i_kolor()
        {
            var Klawisz = Importuj("PresetKeys", YapNETTests.Klawisz).PresetKeyList.Single();
            Assert.Equal(3, Klawisz.PresetNumber);
            // The raw number 2 is cast to the enum, so the test does not depend on the name of any
            // enum member.
            Assert.Equal((YapPresetColorTypes)2, Klawisz.PresetColor);
            Assert.Equal(1, Klawisz.DisplayNumber);
        }

        [Fact]
        public void Import_Label_czyta_numer_i_pola()
        {
            var Etykieta = Importuj("Label", YapNETTests.Etykieta).LabelList.Single();
            // LabelNumber and Width stay strings, "7" and "58", while X is parsed into a double.
            Assert.Equal("7", Etykieta.LabelNumber);
            Assert.Equal("Price", Etykieta.ItemsList.Single().FieldName);
            Assert.Equal(10.5, Etykieta.ItemsList[0].X);
        }

        [Fact]
        public void Import_ulamkow_z_kropka_nie_zalezy_od_kultury()
        {
            string Skladnik = E("Nutrition", E("Item", E("Key", "Fat") + E("CustomName", "") + E("Percentage", 5) + E("Quantity", "1.5") + E("QuantityUnit", "g")));
            // The thread culture is switched for the import and restored in finally, so that other
            // tests running on this thread keep their own culture.
            CultureInfo Kultura = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                Assert.Equal(10.5, Importuj("Label", YapNETTests.Etykieta).LabelList.Single().ItemsList[0].X);
                // The Nutrition element is spliced in just before the closing Plu tag, and its
                // Quantity of "1.5" must come back as 1.5.
                Assert.Equal(1.5, Importuj("PLU", Plu(101, "1", "Ser", "0", "0").Replace("</Plu>", Skladnik + "</Plu>")).PluList.Single().NutritionList.Single().Quantity);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = Kultura;
            }
        }

        [Fact]
        public void Import_ConfigPrams_czyta_haslo_i_nazwe_sklepu()
        {
            // Pass 1234 is read into a string password, "1234", and the shop name lines become
            // text objects.
            var Dane = Importuj("ConfigPrams", E("DateTime", "True") + E("ShopName", TF("Line1", "Sklep") + TF("Line2", "Polna 1")) + E("Pass", 1234));
            Assert.Equal("1234", Dane.ConfigParams.Password);
            Assert.Equal("Sklep", Dane.ConfigParams.ShopNameLine1.Text);
        }

        [Fact]
        public void Import_Traceability_czyta_numer()
        {
            // A Traceability item with most fields empty via Puste and an empty CuttingHalls
            // element. Only the Number is asserted.
            var Dane = Importuj("Traceability", E("Item", E("Number", "T1") + TF("BornCountry", "Polska") + E("FattenCountries", TF("Item", "Polska"))
                + E("SlaughterHouse", E("Text", "R1") + E("Font", "S") + TF("Country", "PL")) + "<CuttingHalls></CuttingHalls>"
                + TF("CountryOfOrigin", "PL") + TF("Breed", "B") + E("Weight", 100)
                + Puste("ReferenceCode ReferenceDate GtinNumber LinkedGTINNumber Kind Category Type LotNumber EarTag EatDate ContactReference SupplierName SupplierAddress1 SupplierAddress2 SupplierCode")));
            Assert.Equal("T1", Dane.TraceabilityList.Single().Number);
        }

        [Fact]
        public void Import_PlayList_czyta_numer_pliku()
        {
            var Dane = Importuj("PlayList", E("Item", E("Name", "FullScreenPlayList")
                + E("Item", E("FileNumber", 4) + E("VideoFile", "a.mp4") + E("Delay", 5) + Puste("HtmlFile StartDateTime EndDateTime"))));
            Assert.Equal(4, Dane.PlayList.Single().FileNumber);
            // A Delay of 5 in the file is read as 5000.
            Assert.Equal(5000, Dane.PlayList[0].Delay);
        }

        [Fact]
        public void Import_AiCode_czyta_numer()
        {
            // The file holds both a single Field and a Fields block with one Field, yet ItemList
            // must hold exactly one entry.
            var Dane = Importuj("AiCode", E("AiCode", E("Number", 10) + E("Name", "GTIN") + E("Field", Pole()) + E("Fields", E("Field", Pole()))));
            Assert.Equal(10, Dane.AiCodeList.Single().Number);
            Assert.Single(Dane.AiCodeList[0].ItemList);
        }

        [Fact]
        public void Import_BarcodeFormat_czyta_numer()
        {
            var Dane = Importuj("BarcodeFormat", E("BarcodeFormat", E("Number", 2) + E("Name", "EAN13") + E("Type", "EAN")
                + E("Fields", E("Field", E("AiCodeLinkedNumber", 10) + E("StatusField", "On")))));
            Assert.Equal(2, Dane.BarCodeList.Single().Number);
            Assert.Equal(10, Dane.BarCodeList[0].ItemList.Single().AiCodeLinkedNumber);
        }

        [Fact]
        public void Import_Clear_czyta_typ_do_skasowania()
        {
            // The DataType text of a Clear file is parsed into YapDataTypes as the type to clear.
            Assert.Equal(YapDataTypes.PresetKeys, Importuj("Clear", E("DataType", "PresetKeys")).ClearDataType);
        }

        [Fact]
        public void Import_FlexiBarcode_czyta_numer()
        {
            var Dane = Importuj("FlexiBarcode", E("Item", E("BarcodeNumber", 1) + E("FlagType", 20) + E("ItemCodeDigitNumber", 5)
                + E("ProgramData1DigitNumber", 5) + E("ProgramData2DigitNumber", 0) + E("FlexiBarcodeDigitNumber", 13)
                + Puste("ProgramData1 ProgramData2 CheckDigit ProgramData1Shift ProgramData2Shift")));
            Assert.Equal(1, Dane.FlexiBarcodeList.Single().BarcodeNumber);
        }

        [Fact]
        public void Import_Advertisement_czyta_numer_i_linie()
        {
            var Dane = Importuj("Advertisement", E("Item", E("Number", 1) + E("LabelNumber", 2) + TF("Line", "Promocja")));
            Assert.Equal(1, Dane.AdvertisementList.Single().TextNumber);
            Assert.Equal("Promocja", Dane.AdvertisementList[0].TextLineList.Single().Text);
        }

        [Fact]
        public void Eksport_i_import_PLU_oddaje_cene_i_czasy()
        {
            // On the round trip "12.34" becomes 1234 and survives export and re-import, together
            // with both times and the name.
            var Plu = EksportujIImportuj("PLU", YapNETTests.Plu(101, "12.34", "Szynka", "1200", "0830")).PluList.Single();
            Assert.Equal(101, Plu.Plu);
            Assert.Equal(1234, Plu.Price);
            Assert.Equal(new TimeSpan(12, 0, 0), Plu.SellByTime);
            Assert.Equal(new TimeSpan(8, 30, 0), Plu.PackedTime);
            Assert.Equal("Szynka", Plu.CommodityTexts.Single().Text);

            // A controller that takes the format from YapArgs alone exports too.
            string Katalog = StubProces.NowyKatalog();
            // The file object here is built with constructors, and the controller gets only
            // YapArgs, with no DaneTyp property set.
            var Dane = new YapNET_File { Type = YapDataTypes.PLU };
            Dane.DeviceList.Add(new YapNETDevice { IP = "127.0.0.1", Name = "Waga 1" });
            Dane.PluList.Add(Plu);
            // plu.xml does not exist. Export still writes OUT_plu_ plus a suffix into the same
            // folder.
            new YapDataInterfaceController(new YapArgs { DaneTyp = "YapNET" }) { DanePlik = Path.Combine(Katalog, "plu.xml") }.Eksport(Dane);
            Assert.Single(Directory.GetFiles(Katalog, "OUT_plu_*.xml"));
        }

        [Fact]
        public void Eksport_i_import_PresetKeys_oddaje_klawisz_i_kolor()
        {
            var Klawisz = EksportujIImportuj("PresetKeys", YapNETTests.Klawisz).PresetKeyList.Single();
            Assert.Equal(3, Klawisz.PresetNumber);
            Assert.Equal("Jabłka", Klawisz.PresetName);
            Assert.Equal((YapPresetColorTypes)2, Klawisz.PresetColor);
            Assert.Equal(4, Klawisz.GroupNumber);
        }

        [Fact]
        public void Eksport_i_import_Label_oddaje_etykiete()
        {
            var Etykieta = EksportujIImportuj("Label", YapNETTests.Etykieta).LabelList.Single();
            Assert.Equal("58", Etykieta.Width);
            Assert.Equal(10.5, Etykieta.ItemsList.Single().X);
            Assert.Equal("Cena", Etykieta.ItemsList[0].TextList.Single().Text);
        }

        [Fact]
        public void Eksport_Image_zapisuje_pliki_png()
        {
            string Katalog;
            var Xml = Eksportuj(YapDataTypes.Image, Dane =>
            {
                // Two blank 4 by 3 bitmaps, numbered 1 and 2.
                foreach (int Numer in new[] { 1, 2 })
                    Dane.ImageList.Add(new YapNETImageItem { Numer = Numer, Obraz = new Bitmap(4, 3) });
            }, out Katalog);

            // The XML lists each ImageNumber in order, and each image is written as its number
            // followed by .png beside the output file.
            Assert.Equal(new[] { "1", "2" }, Xml.SelectNodes("File/Data/Image/ImageNumber").Cast<XmlNode>().Select(n => n.InnerText));
            foreach (string Png in new[] { "1.png", "2.png" })
            {
                // The PNG is opened inside a using block, so the bitmap is disposed right after
                // its width is checked.
                using (var Obraz = new Bitmap(Path.Combine(Katalog, Png)))
                    Assert.Equal(4, Obraz.Width);
            }
        }

        [Fact]
        public void Eksport_RTReceipt_i_RTPlayList_zapisuje_pozycje()
        {
            string Katalog;
            var Paragon = Eksportuj(YapDataTypes.RTReceipt, Dane =>
            {
                // Report data is written under File/Report instead of File/Data, one Item per
                // entry in list order.
                var Raport = new YapNETRTReceiptBufferFile();
                Raport.Items.Add(new YapNETRTReceiptBufferFileItem { PluNumber = 101, EANData = "2000101" });
                // The second entry has no EANData. SelectSingleNode therefore takes the first
                // item's value, 2000101.
                Raport.Items.Add(new YapNETRTReceiptBufferFileItem { PluNumber = 102 });
                Dane.ReportData = Raport;
            }, out Katalog);
            Assert.Equal(new[] { "101", "102" }, Paragon.SelectNodes("File/Report/Item/PluNumber").Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Equal("2000101", Paragon.SelectSingleNode("File/Report/Item/EANData").InnerText);

            // Katalog is overwritten by this second export, and only the play-list XML is checked
            // from here on.
            var Lista = Eksportuj(YapDataTypes.RTPlayList, Dane =>
            {
                var Raport = new YapNETRTPlayListLogFile();
                Raport.Items.Add(new YapNetRTPlayListItemLogFileItem { FileName = "reklama.mp4", Count = 3 });
                Dane.ReportData = Raport;
            }, out Katalog);
            Assert.Equal("reklama.mp4", Lista.SelectSingleNode("File/Report/Item/FileName").InnerText);
            Assert.Equal("3", Lista.SelectSingleNode("File/Report/Item/Count").InnerText);
        }

        [Fact]
        public void ParametryOdczytaj_zwraca_typ_parametry_i_urzadzenia()
        {
            string Katalog = StubProces.NowyKatalog();
            // A request file whose Params hold two Item values. They come back as strings in file
            // order, and the device list comes back as objects.
            var Kontroler = YapNETTests.Kontroler(Zapisz(Katalog, "req.xml", "PLU", E("Params", E("Item", 1) + E("Item", 999))));
            List<string> Parametry;
            List<object> Urzadzenia;

            // The returned type is read from the file's Type element, here PLU.
            Assert.Equal(YapDataTypes.PLU, Kontroler.ParametryOdczytaj(out Parametry, out Urzadzenia));
            Assert.Equal(new[] { "1", "999" }, Parametry);
            Assert.Equal("127.0.0.1", ((IYapNETDevice)Urzadzenia.Single()).IP);

            // A request of type Clear is rejected, and the message contains the type name.
            Kontroler.DanePlik = Zapisz(Katalog, "zly.xml", "Clear", E("Params", ""));
            Assert.Contains("Nieznany polecenie do odczytuj danych: Clear", Assert.Throws<Exception>(() => Kontroler.ParametryOdczytaj(out Parametry, out Urzadzenia)).Message);
            // A missing request file gets its own error message.
            Kontroler.DanePlik = Path.Combine(Katalog, "brak.xml");
            Assert.Contains("Brak pliku REQ", Assert.Throws<Exception>(() => Kontroler.ParametryOdczytaj(out Parametry, out Urzadzenia)).Message);
        }

        [Fact]
        public void GenerujObiekt_daje_klase_dla_kazdego_typu_a_nieznany_rzuca()
        {
            // An empty file path is enough here because creating objects does not read any file.
            var Kontroler = YapNETTests.Kontroler("");
            Assert.IsAssignableFrom<IYapDataTextAndFont>(Kontroler.GenerujObiekt(YapDataInterfaceObjectTypes.TextAndFont));
            Assert.IsAssignableFrom<IYapDataTextAndFontLabel>(Kontroler.GenerujObiekt(YapDataInterfaceObjectTypes.TextAndFontLable));
            Assert.IsAssignableFrom<IYapLogStatus>(Kontroler.GenerujObiekt(YapDataInterfaceObjectTypes.LogStatus));
            // An undefined enum value, here 99, makes the interface-level factory throw.
            Assert.Throws<Exception>(() => Kontroler.GenerujObiekt((YapDataInterfaceObjectTypes)99));

            var Klasy = new Dictionary<YapNETObjectTypes, Type>
            {
                { YapNETObjectTypes.Device, typeof(YapNETDevice) }, { YapNETObjectTypes.CuttingHallsItem, typeof(YapNETCuttingHallsItem) },
                { YapNETObjectTypes.File, typeof(YapNET_File) }, { YapNETObjectTypes.ImageItem, typeof(YapNETImageItem) },
                { YapNETObjectTypes.Label, typeof(YapNETLabel) }, { YapNETObjectTypes.LabelItem, typeof(YapNETLabelItem) },
                { YapNETObjectTypes.PLU, typeof(YapNETPlu) }, { YapNETObjectTypes.PresetKey, typeof(YapNETPresetKey) },
                { YapNETObjectTypes.RTReceiptBufferFile, typeof(YapNETRTReceiptBufferFile) },
                { YapNETObjectTypes.RTReceiptBufferFileItem, typeof(YapNETRTReceiptBufferFileItem) },
                { YapNETObjectTypes.TraceabiltyItem, typeof(YapNETTraceabilityItem) }, { YapNETObjectTypes.PLUTexts, typeof(YapNETPluTexts) },
                { YapNETObjectTypes.AICode, typeof(YapNETAiCode) }, { YapNETObjectTypes.AICodeItem, typeof(YapNETAiCodeItem) },
                { YapNETObjectTypes.Barcode, typeof(YapNETBarcode) }, { YapNETObjectTypes.BarcodeItem, typeof(YapNETBarcodeItem) },
                { YapNETObjectTypes.AdditionalBarcodeFormats, typeof(YapNETAdditionalBarcodeFormatsItem) },
            };
            // The map must have as many entries as YapNETObjectTypes has members, so every member
            // is covered. IsType below then requires the exact class, not a subclass.
            Assert.Equal(Enum.GetValues(typeof(YapNETObjectTypes)).Length, Klasy.Count);
            foreach (var Para in Klasy)
                Assert.IsType(Para.Value, Kontroler.DataControler.GenerujObiekt(Para.Key));
            Assert.Throws<Exception>(() => Kontroler.DataControler.GenerujObiekt((YapNETObjectTypes)99));
        }

        /// <summary>Linie dopisane przez akcję do dziennego pliku domyślnego logu.</summary>
        internal static string[] NoweLinieLogu(Action Akcja)
        {
            // Remembers the byte length of today's default log before the action, or 0 if the file
            // does not exist yet. It then decodes only the bytes appended after that point as code
            // page 1250 and splits them on Environment.NewLine, dropping empty pieces. The action
            // must leave the file in place, because it is read unconditionally afterwards.
            string Log = StubProces.LogDomyslny;
            long Poczatek = File.Exists(Log) ? new FileInfo(Log).Length : 0;
            Akcja();
            byte[] Bajty = File.ReadAllBytes(Log);
            return Encoding.GetEncoding(1250).GetString(Bajty, (int)Poczatek, Bajty.Length - (int)Poczatek)
                .Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void LogStatusGeneruj_z_dwoma_bledami_pisze_dwie_linie()
        {
            var Kontroler = YapNETTests.Kontroler("");
            var Bledy = new List<IYapLogStatus>();
            foreach (string Id in new[] { "1", "2" })
            {
                // Each status comes from the interface factory and gets a device ID and a
                // description. The two entries differ only in the suffix 1 or 2.
                var Blad = (IYapLogStatus)Kontroler.GenerujObiekt(YapDataInterfaceObjectTypes.LogStatus);
                Blad.UrzadzenieID = Id;
                Blad.BladOpis = "Brak połączenia " + Id;
                Bledy.Add(Blad);
            }
            // LogStatusGeneruj needs the format controller, which reading DataControler builds.
            Assert.NotNull(Kontroler.DataControler);
            // The transfer log is expected beside the entry assembly of the test run. It is
            // deleted in finally so that the next run does not find old lines in it.
            string Transfer = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Synenia.Driver.YapNetDriverApp.Transfer.log");
            try
            {
                var Linie = NoweLinieLogu(() => Kontroler.LogStatusGeneruj(Bledy));

                // Only Error lines are kept, and the last tab field of each must be the
                // description, in the order the statuses were given.
                Assert.Equal(new[] { "Brak połączenia 1", "Brak połączenia 2" }, Linie.Where(l => l.StartsWith("Error")).Select(l => l.Split('\t').Last()));
                // The transfer log must hold exactly one line per status, in the same order,
                // carrying the device ID and the description in the asserted format.
                Assert.Equal(new[] { "Błąd transmisji nr FE\t<1 : Brak połączenia 1>", "Błąd transmisji nr FE\t<2 : Brak połączenia 2>" },
                    File.ReadAllLines(Transfer, Encoding.GetEncoding(1250)));
            }
            finally
            {
                File.Delete(Transfer);
            }
        }

        [Fact]
        public void DeviceOnLineCheck_loguje_ONLINE_dla_127_0_0_1()
        {
            // A Clear file is imported only to load its device list, which DeviceOnLineCheck then
            // works through.
            var Kontroler = YapNETTests.Kontroler(Zapisz(StubProces.NowyKatalog(), "we.xml", "Clear", E("DataType", "PLU")));
            Kontroler.Import();

            var Linie = NoweLinieLogu(Kontroler.DeviceOnLineCheck);

            // The log line holds the IP, the device name and the status text, separated by tabs.
            Assert.Contains(Linie, l => l.Contains("127.0.0.1\tWaga 1\tSprawdzenie status online: ONLINE"));
        }

        [Fact]
        public void Bledy_brak_pliku_wejsciowego_istniejacy_plik_wyjsciowy_i_typ_bez_eksportu()
        {
            string Katalog = StubProces.NowyKatalog();
            var Kontroler = YapNETTests.Kontroler(Path.Combine(Katalog, "brak.xml"));
            // Importing from a missing path throws with this exact message rather than returning
            // empty data.
            Assert.Equal("Błąd importu pliku: Brak pliku z danymi wejściowymi.", Assert.Throws<Exception>(() => Kontroler.Import()).Message);

            // A Traceability file with empty Data still imports, but the type has no export.
            Kontroler.DanePlik = Zapisz(Katalog, "we.xml", "Traceability", "");
            Kontroler.Import();
            Assert.Equal("Brak obsługi eksportu danych dla danego typu: Traceability", Assert.Throws<Exception>(() => Kontroler.Eksport(Kontroler.Dane)).Message);
            // The rejected export must not leave a partial OUT_ file behind.
            Assert.Empty(Directory.GetFiles(Katalog, "OUT_*"));

            // With the type switched to one that exports, DataControler is pointed at the existing
            // we.xml. Its Ekportuj then refuses with the file-exists message instead of writing
            // over that file.
            Kontroler.Dane.Type = YapDataTypes.PLU;
            Kontroler.DataControler.DanePlik = Kontroler.DanePlik;
            Assert.Equal("Plik z danymi wyjściowymi istnieje.", Assert.Throws<Exception>(() => Kontroler.DataControler.Ekportuj()).Message);
        }
    }
}
