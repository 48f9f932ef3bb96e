/*
 * Shows the YapNET format through YapDataInterfaceController, with the first argument choosing the
 * job. The jobs are writing sample files, listing the classes made for each object type, reading a
 * request file, or importing a data file. An import fills Kontroler.Dane, which is cast to
 * IYapNET_File, printed by YapNETPokaz and then optionally exported, pinged or reported on. Export
 * and report calls return no paths. Their output is found afterwards on disk: YapNETOstatniOut
 * picks the greatest matching OUT_ file name, and YapNETNoweLinieLogu returns only the bytes a
 * call appends to the daily log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.YapTools;

namespace Synenia.Examples
{
    /// <summary>
    /// 003 YapNET wzory DIR: writes a sample file of each importable type and request files to DIR.
    /// 003 YapNET FILE [eksport|online|raport]: imports FILE and prints what came in; "eksport" writes
    /// it back to an OUT_ file beside FILE, "online" pings the file's devices, "raport" writes a
    /// transfer report of one error per device.
    /// 003 YapNET zapytanie FILE [eksport]: prints the request's type, parameters and devices;
    /// "eksport" answers it in an OUT_ file (sample images for Image, sample items for RTReceipt and
    /// RTPlayList, empty lists for the other types).
    /// 003 YapNET obiekty: prints the class made for each object type.
    /// </summary>
    internal static partial class Przyklad003
    {
        /// <summary>
        /// Devices block with one loopback device. YapNETWzory splices it into every sample and
        /// request file, so each of those files names exactly the device 127.0.0.1.
        /// </summary>
        private const string _YapNETUrzadzenia = "<Devices><Device><Ip>127.0.0.1</Ip><Model>SM120</Model><Interface>TCP</Interface>"
            + "<Firmware>1</Firmware><Name>Waga 1</Name><Manufacturer>DIGI</Manufacturer><GUID>1</GUID></Device></Devices>";

        /// <summary>
        /// args[0] picks the job and is read without a length check, so empty args throw
        /// IndexOutOfRangeException. "wzory" returns before any controller exists because it only
        /// writes text files.
        /// </summary>
        private static void YapNET(string[] args)
        {
            if (args[0] == "wzory")
            {
                YapNETWzory(args[1]);
                return;
            }
            // The format is named twice, as the YapArgs string and as the DaneTyp enum. Every
            // later branch uses this one controller.
            var Kontroler = new YapDataInterfaceController(new YapArgs { DaneTyp = "YapNET" });
            Kontroler.DaneTyp = YapDataFileTypes.YapNET;
            if (args[0] == "obiekty")
            {
                // The three format-independent types come from the controller itself. The YapNET
                // types below come from DataControler, looping over every value of
                // YapNETObjectTypes, so each enum member is listed.
                foreach (YapDataInterfaceObjectTypes Typ in new[] { YapDataInterfaceObjectTypes.TextAndFont, YapDataInterfaceObjectTypes.TextAndFontLable, YapDataInterfaceObjectTypes.LogStatus })
                    Console.WriteLine(Typ + " -> " + Kontroler.GenerujObiekt(Typ).GetType().Name);
                foreach (YapNETObjectTypes Typ in Enum.GetValues(typeof(YapNETObjectTypes)))
                    Console.WriteLine("YapNET " + Typ + " -> " + Kontroler.DataControler.GenerujObiekt(Typ).GetType().Name);
                return;
            }
            if (args[0] == "zapytanie")
            {
                // A request file only gets an answer when the third argument is exactly "eksport".
                Kontroler.DanePlik = args[1];
                YapNETZapytanie(Kontroler, args.Length > 2 && args[2] == "eksport");
                return;
            }

            // Any other first argument is a data file path. The cast below throws
            // InvalidCastException if Import leaves Dane as an object that is not an IYapNET_File.
            Kontroler.DanePlik = args[0];
            Kontroler.Import();
            var Dane = (IYapNET_File)Kontroler.Dane;
            Console.WriteLine("Typ: " + Dane.Type + ", urządzenia: " + string.Join(", ", Dane.DeviceList.Select(u => u.Name + " " + u.IP)));
            YapNETPokaz(Dane);
            // A missing second argument becomes "", which matches none of the three independent
            // ifs, so only the printout runs.
            string Zadanie = args.Length > 1 ? args[1] : "";
            if (Zadanie == "eksport")
            {
                // Eksport returns no path, so the file is found by its OUT_ name pattern beside
                // args[0].
                Kontroler.Eksport(Kontroler.Dane);
                Console.WriteLine("Eksport: " + YapNETOstatniOut(args[0]));
            }
            if (Zadanie == "online")
            {
                // DeviceOnLineCheck is passed uncalled; YapNETNoweLinieLogu runs it and keeps only
                // the log lines it appended.
                foreach (string Linia in YapNETNoweLinieLogu(Kontroler.DeviceOnLineCheck))
                    Console.WriteLine(Linia);
            }
            if (Zadanie == "raport")
            {
                // Builds one LogStatus per imported device, keyed by its IP, with the same sample
                // description, so every device is reported as failed. No devices gives an empty
                // list.
                var Bledy = new List<IYapLogStatus>();
                foreach (var Urzadzenie in Dane.DeviceList)
                {
                    var Blad = (IYapLogStatus)Kontroler.GenerujObiekt(YapDataInterfaceObjectTypes.LogStatus);
                    Blad.UrzadzenieID = Urzadzenie.IP;
                    Blad.UrzadzenieNazwa = Urzadzenie.Name;
                    Blad.BladOpis = "Przykładowy błąd transmisji";
                    Bledy.Add(Blad);
                }
                // The lambda defers LogStatusGeneruj until the log's starting length has been
                // recorded.
                foreach (string Linia in YapNETNoweLinieLogu(() => Kontroler.LogStatusGeneruj(Bledy)))
                    Console.WriteLine(Linia);
                // The transfer log is read from the folder of the entry assembly, in code page
                // 1250. ReadAllText throws FileNotFoundException if nothing was written there.
                string Transfer = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Synenia.Driver.YapNetDriverApp.Transfer.log");
                Console.WriteLine(Transfer + ":" + Environment.NewLine + File.ReadAllText(Transfer, Encoding.GetEncoding(1250)));
            }
        }

        /// <summary>
        /// Prints the request, and with Eksport answers an Image, RTReceipt or RTPlayList request.
        /// </summary>
        private static void YapNETZapytanie(YapDataInterfaceController Kontroler, bool Eksport)
        {
            List<string> Parametry;
            List<object> Urzadzenia;
            // Returns the request's type and fills both out lists. Devices arrive as objects, and
            // Cast throws at enumeration if one is not an IYapNETDevice.
            YapDataTypes Typ = Kontroler.ParametryOdczytaj(out Parametry, out Urzadzenia);
            Console.WriteLine("Typ: " + Typ + ", parametry: " + string.Join(", ", Parametry)
                + ", urządzenia: " + string.Join(", ", Urzadzenia.Cast<IYapNETDevice>().Select(u => u.Name + " " + u.IP)));
            if (!Eksport)
                return;

            // The answer is a fresh File object, not the request. It copies the request's type and
            // devices so the answer names the same devices.
            var Dane = (IYapNET_File)Kontroler.DataControler.GenerujObiekt(YapNETObjectTypes.File);
            Dane.Type = Typ;
            Dane.DeviceList = Urzadzenia.Cast<IYapNETDevice>().ToList();
            if (Typ == YapDataTypes.Image)
            {
                // Two solid 16x16 images, red then blue. Numer is ImageList.Count + 1 before each
                // Add, so they get 1 and 2. The using disposes the Graphics before the bitmap is
                // stored.
                foreach (var Kolor in new[] { Color.Red, Color.Blue })
                {
                    var Obraz = (IYapNETImageItem)Kontroler.DataControler.GenerujObiekt(YapNETObjectTypes.ImageItem);
                    Obraz.Numer = Dane.ImageList.Count + 1;
                    Obraz.Obraz = new Bitmap(16, 16);
                    using (var Grafika = Graphics.FromImage(Obraz.Obraz))
                        Grafika.Clear(Kolor);
                    Dane.ImageList.Add(Obraz);
                }
            }
            // PresetKeys answers with an explicitly empty key list.
            if (Typ == YapDataTypes.PresetKeys)
                Dane.PresetKeyList = new List<IYapNETPresetKey>();
            if (Typ == YapDataTypes.RTReceipt)
            {
                // The cast is to the concrete receipt class, not an interface. Two items, PLU 101
                // and 102, each with Weight 500, ActualPrice 3.5 and the current time.
                var Raport = (YapNETRTReceiptBufferFile)Kontroler.DataControler.GenerujObiekt(YapNETObjectTypes.RTReceiptBufferFile);
                foreach (int Plu in new[] { 101, 102 })
                {
                    var Pozycja = (IYapNetRTReceiptBufferFileItem)Kontroler.DataControler.GenerujObiekt(YapNETObjectTypes.RTReceiptBufferFileItem);
                    Pozycja.PluNumber = Plu;
                    Pozycja.Weight = 500;
                    Pozycja.ActualPrice = 3.5;
                    Pozycja.TransactionDateTime = DateTime.Now;
                    Raport.Items.Add(Pozycja);
                }
                Dane.ReportData = Raport;
            }
            if (Typ == YapDataTypes.RTPlayList)
            {
                // The play-list report is built with new rather than GenerujObiekt. It holds one
                // entry for reklama.mp4.
                var Raport = new YapNETRTPlayListLogFile();
                Raport.Items.Add(new YapNetRTPlayListItemLogFileItem { FileName = "reklama.mp4", Count = 3, Duration = 15, LogDateTime = DateTime.Now });
                Dane.ReportData = Raport;
            }
            // The cast selects the Eksport overload that takes IYapDataObjectFile. The output is
            // then looked up beside DanePlik, the request file.
            Kontroler.Eksport((IYapDataObjectFile)Dane);
            Console.WriteLine("Eksport: " + YapNETOstatniOut(Kontroler.DanePlik));
        }

        /// <summary>
        /// Prints the count and the first items of the imported type.
        /// </summary>
        private static void YapNETPokaz(IYapNET_File Dane)
        {
            // Joins the Text of each text-and-font entry with " / ", so entries "A" and "B" give
            // "A / B".
            Func<IEnumerable<IYapDataTextAndFont>, string> Tekst = l => string.Join(" / ", l.Select(t => t.Text));
            // Types without a case, such as Image or RTReceipt, print nothing beyond the header
            // line written before this call.
            switch (Dane.Type)
            {
                case YapDataTypes.PLU:
                    // Price is divided by 100.0 and formatted to two places, so 1234 prints as
                    // 12.34, with the current culture's decimal separator.
                    YapNETLista("PLU", Dane.PluList, p => p.Plu + " \"" + Tekst(p.CommodityTexts) + "\" cena " + (p.Price / 100.0).ToString("0.00")
                        + ", sprzedaż do " + p.SellByTime + ", pakowano " + p.PackedTime);
                    break;
                case YapDataTypes.PLUTexts:
                    YapNETLista("Teksty", Dane.PluTextsList, t => t.TextNumber + " \"" + Tekst(t.TextList) + "\"");
                    break;
                case YapDataTypes.PresetKeys:
                    YapNETLista("Klawisze", Dane.PresetKeyList, k => k.PresetNumber + " \"" + k.PresetName + "\" PLU " + k.PresetRefererToFile + ", kolor " + k.PresetColor);
                    break;
                case YapDataTypes.Label:
                    YapNETLista("Etykiety", Dane.LabelList, e => e.LabelNumber + " " + e.Width + "x" + e.Height + ", pola: "
                        + string.Join(", ", e.ItemsList.Select(p => p.FieldName + " (" + p.X + "; " + p.Y + ")")));
                    break;
                case YapDataTypes.ConfigPrams:
                    // ConfigParams is a single object, not a list, so it is printed directly
                    // rather than through YapNETLista.
                    Console.WriteLine("Sklep: " + Dane.ConfigParams.ShopNameLine1.Text + " / " + Dane.ConfigParams.ShopNameLine2.Text + ", data i czas: " + Dane.ConfigParams.DateTime);
                    break;
                case YapDataTypes.Traceability:
                    YapNETLista("Pochodzenie", Dane.TraceabilityList, t => t.Number + " " + t.CountryOfOrigin.Text + ", partia " + t.LotNumber);
                    break;
                case YapDataTypes.PlayList:
                    YapNETLista("Playlista", Dane.PlayList, p => p.Name + " plik " + p.FileNumber + " " + p.VideoFile + ", " + p.Delay + " ms");
                    break;
                case YapDataTypes.AiCode:
                    YapNETLista("AiCode", Dane.AiCodeList, a => a.Number + " " + a.Name + ", pól " + a.ItemList.Count);
                    break;
                case YapDataTypes.BarcodeFormat:
                    YapNETLista("Kody", Dane.BarCodeList, b => b.Number + " " + b.Name + " " + b.Type + ", pól " + b.ItemList.Count);
                    break;
                case YapDataTypes.Clear:
                    Console.WriteLine("Kasowanie: " + Dane.ClearDataType);
                    break;
                case YapDataTypes.FlexiBarcode:
                    YapNETLista("FlexiBarcode", Dane.FlexiBarcodeList, f => f.BarcodeNumber + " flaga " + f.FlagType + ", cyfr " + f.FlexiBarcodeDigitNumber);
                    break;
                case YapDataTypes.Advertisement:
                    YapNETLista("Reklamy", Dane.AdvertisementList, a => a.TextNumber + " \"" + Tekst(a.TextLineList) + "\"");
                    break;
            }
        }

        /// <summary>
        /// Prints the total count, then at most the first three items through Opis, each indented
        /// two spaces. An empty list prints only "Nazwa: 0".
        /// </summary>
        private static void YapNETLista<T>(string Nazwa, IList<T> Lista, Func<T, string> Opis)
        {
            Console.WriteLine(Nazwa + ": " + Lista.Count);
            foreach (T Element in Lista.Take(3))
                Console.WriteLine("  " + Opis(Element));
        }

        /// <summary>
        /// The newest OUT_ file written for Plik, beside it.
        /// </summary>
        private static string YapNETOstatniOut(string Plik)
        {
            // GetFullPath makes a bare file name resolve to the current directory. Max picks the
            // lexicographically greatest matching path, and returns null when nothing matches. For
            // example, for dane/plu.xml the pattern is OUT_plu_* in the full path of dane.
            return Directory.GetFiles(Path.GetDirectoryName(Path.GetFullPath(Plik)), "OUT_" + Path.GetFileNameWithoutExtension(Plik) + "_*").Max();
        }

        /// <summary>
        /// The lines Akcja adds to today's file of the default log.
        /// </summary>
        private static IEnumerable<string> YapNETNoweLinieLogu(Action Akcja)
        {
            // The log is the file named after the current day (yyyy_MM_dd.log) under
            // CommonApplicationData/SyneniaPlus/YapNetDriver/Log.
            string Log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "SyneniaPlus", "YapNetDriver", "Log", DateTime.Now.ToString("yyyy_MM_dd") + ".log");
            // The length is taken before Akcja runs. A missing file counts as length 0, so
            // everything Akcja writes is returned.
            long Poczatek = File.Exists(Log) ? new FileInfo(Log).Length : 0;
            Akcja();
            // ReadAllBytes throws if Akcja did not create the file. Code page 1250 is single-byte,
            // so the byte offset Poczatek never splits a character. Empty lines are dropped.
            byte[] Bajty = File.ReadAllBytes(Log);
            return Encoding.GetEncoding(1250).GetString(Bajty, (int)Poczatek, Bajty.Length - (int)Poczatek)
                .Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Writes one small file of each importable type and four request files to Katalog.
        /// </summary>
        private static void YapNETWzory(string Katalog)
        {
            // Placeholders: {0} PLU number, {1} price text, {2} sell-by time, {3} commodity text.
            string Plu = "<Plu><PluNr>{0}</PluNr><IsWeighted>1</IsWeighted><Label1Format>1</Label1Format><Label2Format>0</Label2Format>"
                + "<BarcodeFormat>1</BarcodeFormat><EAN>20</EAN><Delete>0</Delete><Group>1</Group><Price>{1}</Price><Tare></Tare>"
                + "<SellByDate>3</SellByDate><SellByTime>{2}</SellByTime><UsedByDate>0</UsedByDate><PackedDate>0</PackedDate>"
                + "<PackedTime>0830</PackedTime><Traceability>0</Traceability><Quantity>0</Quantity><QuantitySymbol></QuantitySymbol>"
                + "<CommodityTexts><Item><Text>{3}</Text><FontSize>S</FontSize></Item></CommodityTexts><Ingredients/><SpecialMessages/><Images/><ImagePcScale/>"
                + "<HtmlFileNamePCScale/><VideoFileNamePCScale/></Plu>";
            // Text-and-font element: string.Format(TF, "Line1", "Sklep") gives
            // <Line1><Text>Sklep</Text><Font>S</Font></Line1>.
            string TF = "<{0}><Text>{1}</Text><Font>S</Font></{0}>";
            // The same field block is used both for an AiCode's single Field and inside its Fields
            // list.
            string Pole = "<DataDigits>14</DataDigits><DataFlag>1</DataFlag><DataSource>S</DataSource><DataType>N</DataType><DataPreset>P</DataPreset><DataSize>Z</DataSize>";
            // Each key is both the Type element of the file and the stem of its file name.
            var Wzory = new Dictionary<string, string>
            {
                { "PLU", string.Format(Plu, 101, "12.34", "1200", "Szynka") + string.Format(Plu, 102, "3.50", "800", "Ser żółty") },
                { "PLUTexts", "<Texts><Number>5</Number>" + string.Format(TF, "Item", "Bez glutenu") + "</Texts>" },
                { "PresetKeys", "<Item><Number>3</Number><KeySwitch>K</KeySwitch><Status>0</Status><CSize>1</CSize><Name>Jabłka</Name>"
                    + "<RefererToFile>101</RefererToFile><ButtonWidth>80</ButtonWidth><ButtonHeight>40</ButtonHeight><SystemFile/><Border>1</Border>"
                    + "<ImageNumber>0</ImageNumber><ImageFile/><DisplayNumber>1</DisplayNumber><PresetColor>2</PresetColor><PositionX>10</PositionX>"
                    + "<PositionY>20</PositionY><PageNumber>1</PageNumber><PresetType>0</PresetType><GroupNumber>4</GroupNumber></Item>" },
                { "Label", "<Label><LabelNumber>7</LabelNumber><Width>58</Width><Height>40</Height><Items><Item><FieldName>Price</FieldName>"
                    + "<X>10.5</X><Y>2</Y><Width>30</Width><Height>8</Height><Status>Print</Status><Angle>0</Angle><FrameBorder>0</FrameBorder>"
                    + "<ImageNumber>0</ImageNumber><Font>M</Font><Texts>" + string.Format(TF, "Item", "Cena") + "</Texts>"
                    + "<NumberOfDigits>6</NumberOfDigits><Alignment>Left</Alignment></Item></Items></Label>" },
                { "ConfigPrams", "<DateTime>True</DateTime><ShopName>" + string.Format(TF, "Line1", "Sklep") + string.Format(TF, "Line2", "Polna 1")
                    + "</ShopName><Pass>1234</Pass>" },
                { "Traceability", "<Item><Number>T1</Number>" + string.Format(TF, "BornCountry", "Polska") + "<FattenCountries>"
                    + string.Format(TF, "Item", "Polska") + "</FattenCountries><SlaughterHouse><Text>R1</Text><Font>S</Font>"
                    + string.Format(TF, "Country", "PL") + "</SlaughterHouse><CuttingHalls/><ReferenceCode/><ReferenceDate/>"
                    + string.Format(TF, "CountryOfOrigin", "PL") + "<GtinNumber/><LinkedGTINNumber/><Kind/><Category/><Type/>"
                    + string.Format(TF, "Breed", "Limousin") + "<LotNumber>L7</LotNumber><EarTag/><EatDate/><Weight>100</Weight>"
                    + "<ContactReference/><SupplierName/><SupplierAddress1/><SupplierAddress2/><SupplierCode/></Item>" },
                { "PlayList", "<Item><Name>FullScreenPlayList</Name><Item><FileNumber>4</FileNumber><HtmlFile/><VideoFile>a.mp4</VideoFile>"
                    + "<StartDateTime/><EndDateTime/><Delay>5</Delay></Item></Item>" },
                { "AiCode", "<AiCode><Number>10</Number><Name>GTIN</Name><Field>" + Pole + "</Field><Fields><Field>" + Pole + "</Field></Fields></AiCode>" },
                { "BarcodeFormat", "<BarcodeFormat><Number>2</Number><Name>EAN13</Name><Type>EAN</Type><Fields><Field>"
                    + "<AiCodeLinkedNumber>10</AiCodeLinkedNumber><StatusField>On</StatusField></Field></Fields></BarcodeFormat>" },
                { "Clear", "<DataType>PLU</DataType>" },
                { "FlexiBarcode", "<Item><BarcodeNumber>1</BarcodeNumber><FlagType>20</FlagType><ItemCodeDigitNumber>5</ItemCodeDigitNumber>"
                    + "<ProgramData1DigitNumber>5</ProgramData1DigitNumber><ProgramData2DigitNumber>0</ProgramData2DigitNumber><ProgramData1/>"
                    + "<ProgramData2/><FlexiBarcodeDigitNumber>13</FlexiBarcodeDigitNumber><CheckDigit/><ProgramData1Shift/><ProgramData2Shift/></Item>" },
                { "Advertisement", "<Item><Number>1</Number><LabelNumber>2</LabelNumber><Line><Text>Promocja</Text><Font>S</Font></Line></Item>" },
            };
            // Four request entries share the parameters 1 and 999. The req_ prefix keeps req_PLU
            // apart from the PLU sample, both in the dictionary and on disk.
            foreach (string Typ in new[] { "PLU", "Image", "RTReceipt", "RTPlayList" })
                Wzory.Add("req_" + Typ, "<Params><Item>1</Item><Item>999</Item></Params>");
            // CreateDirectory does nothing when Katalog already exists, and WriteAllText
            // overwrites earlier samples.
            Directory.CreateDirectory(Katalog);
            foreach (var Wzor in Wzory)
            {
                // The key is lowercased for the file name, so "req_PLU" becomes req_plu.xml. The
                // Type element drops "req_", so that file still declares PLU.
                string Plik = Path.Combine(Katalog, Wzor.Key.ToLower() + ".xml");
                File.WriteAllText(Plik, "<?xml version=\"1.0\" encoding=\"utf-8\"?><File><Type>" + Wzor.Key.Replace("req_", "") + "</Type><CheckSum></CheckSum>"
                    + _YapNETUrzadzenia + "<Data>" + Wzor.Value + "</Data></File>");
                Console.WriteLine(Plik);
            }
        }
    }
}
