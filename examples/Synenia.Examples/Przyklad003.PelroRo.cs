using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;
using Synenia.Driver.YapDataInterface.DataObjects.PelroRo;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.InterfaceConfig;
using Synenia.YapTools;

namespace Synenia.Examples
{
    /// <summary>
    /// 003 PelroRo_V1 wzory DIR: writes urzadzenia.xml (127.0.0.1 online), referencje.txt,
    /// artykuly.txt (with one line too short) and flexi.xml to DIR.
    /// 003 PelroRo_V1 DEVICES REFERENCES ARTICLES | DEVICES FLEXI: imports the PLUs or flexi barcodes
    /// and prints them, pings the online devices and makes the report, printing the log lines of
    /// both; with errors and EmailSendStatus the report is mailed as Synenia.Examples.exe.config says.
    /// </summary>
    internal static partial class Przyklad003
    {
        private static void PelroRo(string[] args)
        {
            if (args[0] == "wzory")
            {
                PelroRoWzory(args[1]);
                return;
            }
            var Kontroler = new YapDataInterfaceController(new YapArgs { DaneTyp = "PelroRo_V1", ARGS = args });
            Kontroler.Import();
            var Dane = (IYapPelroRo_File)Kontroler.Dane;
            Console.WriteLine("Typ: " + Dane.Type + ", urządzenia: " + string.Join(", ", Dane.DeviceList.Select(u => u.Id + " " + u.Description + " " + u.Address)));
            foreach (var Plu in Dane.PLUList.OrderBy(p => p.PLUCode))
                Console.WriteLine("PLU " + Plu.PLUCode + " (referencja " + Plu.ReferenceCode + "): " + Plu.Name.TrimEnd() + ", cena " + Plu.Price.Trim());
            foreach (var Flexi in Dane.FlexiBarcodeList ?? Enumerable.Empty<IYapNETFlexiBarcode>())
                Console.WriteLine("Flexi barcode " + Flexi.BarcodeNumber + ": flaga " + Flexi.FlagType + ", " + Flexi.FlexiBarcodeDigitNumber + " cyfr");
            Console.WriteLine("E-mail: " + YapPelroRo.Default.EmailSendStatus + ", " + YapPelroRo.Default.SMTP_Address + ":" + YapPelroRo.Default.SMTP_Port
                + " -> " + YapPelroRo.Default.Admin1_EmailAddress + ", " + YapPelroRo.Default.Admin2_EmailAddress);
            foreach (string Linia in YapNETNoweLinieLogu(() => { Kontroler.DeviceOnLineCheck(); Kontroler.LogStatusGeneruj(new List<IYapLogStatus>()); }))
                Console.WriteLine(Linia);
        }

        private static void PelroRoWzory(string Katalog)
        {
            Directory.CreateDirectory(Katalog);
            File.WriteAllText(Path.Combine(Katalog, "urzadzenia.xml"), "<Devices><Device><ID>1</ID><Model>SM120</Model><Address>127.0.0.1</Address><OnLine>true</OnLine>"
                + "<DeleteBlankLine>false</DeleteBlankLine><Description>Waga 1</Description><Interface>TCP</Interface></Device></Devices>");
            File.WriteAllText(Path.Combine(Katalog, "referencje.txt"), "00000012001\r\n00000013002\r\n", Encoding.GetEncoding(1250));
            File.WriteAllText(Path.Combine(Katalog, "artykuly.txt"), "00000012" + "Ser żółty".PadRight(40) + "     25.90\r\n"
                + "00000013" + "Szynka".PadRight(40) + "     19.99\r\n" + "00000014Za krótka linia\r\n", Encoding.GetEncoding(1250));
            File.WriteAllText(Path.Combine(Katalog, "flexi.xml"), "<File><Type>FlexiBarcode</Type><CheckSum/><Devices/><Data><Item><BarcodeNumber>4</BarcodeNumber><FlagType>29</FlagType>"
                + "<ItemCodeDigitNumber>5</ItemCodeDigitNumber><ProgramData1DigitNumber>5</ProgramData1DigitNumber><ProgramData2DigitNumber>0</ProgramData2DigitNumber>"
                + "<ProgramData1>W</ProgramData1><ProgramData2>N</ProgramData2><FlexiBarcodeDigitNumber>13</FlexiBarcodeDigitNumber><CheckDigit>1</CheckDigit>"
                + "<ProgramData1Shift>0</ProgramData1Shift><ProgramData2Shift>0</ProgramData2Shift></Item></Data></File>");
            Console.WriteLine("Zapisano wzory PelroRo w " + Katalog);
        }
    }
}
