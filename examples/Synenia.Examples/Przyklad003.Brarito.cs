using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.YapTools;

namespace Synenia.Examples
{
    /// <summary>
    /// 003 Brarito_DigiScales_V1|Brarito_DigiScales_V2|Brarito_InScalesInSklad_V1 FILE KONFIG TMP [EVENTLOG]:
    /// imports FILE (configuration from KONFIG), prints what it read and writes the report (the input
    /// goes to TMP as _ok, a PLU file only beside SCALEOK, as INSCALES_ok); a REQ* FILE is a read
    /// request, exported to an OUT_ file beside it; FILE "online" pings the configured devices.
    /// </summary>
    internal static partial class Przyklad003
    {
        private static void Brarito(string Format, string[] a)
        {
            var Kontroler = new YapDataInterfaceController(new YapArgs
            {
                DaneTyp = Format, KatalogKonfig = a[1], KatalogTmp = a[2], UserLogPlik = "",
                DziennikZdarzenWindows = a.Length > 3 ? a[3] : "SyneniaPrzyklad",
            });
            Kontroler.DanePlik = a[0];
            if (a[0] == "online")
            {
                foreach (string Linia in YapNETNoweLinieLogu(Kontroler.DeviceOnLineCheck).Where(l => l.Contains("status online")))
                    Console.WriteLine(Linia);
                return;
            }
            if (Path.GetFileName(a[0]).ToUpper().StartsWith("REQ"))
            {
                List<string> Parametry;
                List<object> Urzadzenia;
                var Dane = (IYapLanvovo_File)Kontroler.DataControler.GenerujObiekt(YapLanvovoObjectTypes.File);
                Dane.Type = Kontroler.ParametryOdczytaj(out Parametry, out Urzadzenia);
                Dane.Polecenie = YapDataActionTypes.Read;
                Dane.DeviceList = Urzadzenia.Cast<IYapLanvovo_Device>().ToList();
                Kontroler.Eksport((IYapDataObjectFile)Dane);
                Console.WriteLine("Eksport " + Dane.Type + ": " + YapNETOstatniOut(a[0]));
                return;
            }

            Kontroler.Import();
            var Plik = (IYapLanvovo_File)Kontroler.Dane;
            Console.WriteLine("Typ: " + Plik.Type + ", urządzenia: " + string.Join(", ", Plik.DeviceList.Select(u => u.Id + " " + u.Nazwa + " " + u.Adres)));
            foreach (IYapLanvovo_DigiScales_Plu p in Plik.DigiScalesPluList)
                Console.WriteLine("PLU " + p.KodPlu + " \"" + p.Nazwa + "\" cena " + p.Cena + " grupa " + p.Grupa + (p.Pochodzenie ? " (pochodzenie)" : "") + ": " + string.Join(" | ", p.Skladniki));
            foreach (IYapLanvovo_InScales p in Plik.InScalesPluList)
                Console.WriteLine("PLU " + p.ItemCode + " \"" + p.ItemName + "\" cena " + p.UnitPrice + " grupa " + p.ItemGroup + (p.Pochodzenie ? " (pochodzenie)" : "") + ": " + string.Join(" | ", p.Skladniki));
            foreach (DictionaryEntry Lista in Plik.PlayListForPlu)
                Console.WriteLine("Play lista PLU urządzenia " + Lista.Key + ": " + string.Join(", ", ((Hashtable)Lista.Value).Keys.Cast<string>()));
            if (Plik.Type == YapDataTypes.PlayList)
                Console.WriteLine("Play lista " + Plik.PlayList.DeviceID + ": pełny ekran " + Plik.PlayList.FullScreenPlayList.Count + ", kontekst " + Plik.PlayList.ContextScreenPlayList.Count + ", PLU " + Plik.PlayList.PluPlayListList.Count);
            if (Plik.Type == YapDataTypes.PresetKeys)
                Console.WriteLine("Klawisze: " + string.Join(", ", Plik.PresetKeyList.Select(k => k.PresetNumber + " " + k.PresetName)));
            if (Plik.Type == YapDataTypes.Label)
                Console.WriteLine("Etykiety: " + string.Join(", ", Plik.LabelList.Select(l => l.LabelNumber)));
            if (Plik.Type == YapDataTypes.ConfigPrams)
                Console.WriteLine("Sklep: " + Plik.ConfigParams.ShopNameLine1.Text);
            if (Plik.Type == YapDataTypes.Clear)
                Console.WriteLine("Kasowanie: " + Plik.ClearDataType);

            Kontroler.LogStatusGeneruj(new List<IYapLogStatus>());
            Console.WriteLine("Raport: " + string.Join(", ", Directory.GetFiles(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(a[0])), "Log"))));
            Console.WriteLine("W " + a[2] + ": " + string.Join(", ", Directory.GetFiles(a[2]).Select(Path.GetFileName)));
        }
    }
}
