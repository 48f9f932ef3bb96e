using System;
using System.Collections.Generic;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Waga = Synenia.Driver.YapDigiSM120TCPDevice.YapDigiSM120TCPDevice;

namespace Synenia.Examples
{
    /// <summary>
    /// 001 IP PORT: sends three PLUs to an SM-120 scale, reads them back, deletes them and reads the
    /// specification records, printing what comes back.
    /// </summary>
    internal static class Przyklad001
    {
        public static void Uruchom(string[] args)
        {
            string Ip = args.Length > 0 ? args[0] : "127.0.0.1";
            int Port = args.Length > 1 ? int.Parse(args[1]) : 3001;
            var Urzadzenie = new Waga(Ip, Port, YapDeviceConnectionTypes.TCP, 21);
            Urzadzenie.Connect();

            Urzadzenie.SendRecord(new YapDigiPluFile { PLUNumber = 101 });
            Urzadzenie.SendAllRecords(new List<YapDigiAbstractFile> { new YapDigiPluFile { PLUNumber = 205 }, new YapDigiPluFile { PLUNumber = 150 } });
            Console.WriteLine("Wysłano PLU 101, 205, 150");

            Console.WriteLine("Odczyt PLU 205: " + Opis(Urzadzenie.GetRecord(205, YapDeviceSupportedFileTypes.PLU)));
            foreach (YapDigiAbstractFile Rekord in Urzadzenie.GetAllRecords(YapDeviceSupportedFileTypes.PLU))
                Console.WriteLine("Wszystkie PLU: " + Opis(Rekord));

            Urzadzenie.DeleteRecord(150, YapDeviceSupportedFileTypes.PLU);
            Console.WriteLine("Po usunięciu PLU 150 zostało: " + Urzadzenie.GetAllRecords(YapDeviceSupportedFileTypes.PLU).Count);
            Urzadzenie.DeleteAllRecords(YapDeviceSupportedFileTypes.PLU);
            Console.WriteLine("Po usunięciu wszystkich zostało: " + Urzadzenie.GetAllRecords(YapDeviceSupportedFileTypes.PLU).Count);

            foreach (YapDigiAbstractFile Rekord in Urzadzenie.GetAllRecords(YapDeviceSupportedFileTypes.Specification))
                Console.WriteLine("Specyfikacja: " + Opis(Rekord));
        }

        private static string Opis(YapDigiAbstractFile Rekord)
        {
            YapDigiSpecificationFile Specyfikacja = Rekord as YapDigiSpecificationFile;
            string Tekst = Specyfikacja != null ? " \"" + Specyfikacja.Text + "\"" : "";
            return Rekord.GetType().Name + " nr " + Rekord.RecordNumber + Tekst + (Rekord.IsCorrupted ? " (uszkodzony: " + Rekord.CorruptedInfo + ")" : "");
        }
    }
}
