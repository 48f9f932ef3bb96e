/*
 * Exercises the Waga driver against a StubProces built on sm120_scale.py, whose Port each device
 * reaches over TCP through Polacz. Each test opens its own stub in a using block and writes
 * records with SendRecord or SendAllRecords. It then reads them back with GetRecord or
 * GetAllRecords to check what was kept, how deletions and a full store surface as YapDevice
 * exceptions, and which file types are refused. Options such as --no-data, --spec and --limit
 * change how the stub answers. The last test checks the EncodeHelper BCD helpers alone.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Synenia.Driver;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDevice.Exceptions;
using Synenia.Driver.YapDigiFiles;
using Xunit;
using Waga = Synenia.Driver.YapDigiSM120TCPDevice.YapDigiSM120TCPDevice;

namespace Synenia.Tests
{
    public class Driver001Tests
    {
        private const YapDeviceSupportedFileTypes PLU = YapDeviceSupportedFileTypes.PLU;

        /// <summary>
        /// Connect is called before returning, so every test body starts with a connected device
        /// and makes no connect call of its own.
        /// </summary>
        private static Waga Polacz(StubProces Stub)
        {
            var Urzadzenie = new Waga("127.0.0.1", Stub.Port, YapDeviceConnectionTypes.TCP, 21);
            Urzadzenie.Connect();
            return Urzadzenie;
        }

        private static YapDigiPluFile Plu(int Numer)
        {
            return new YapDigiPluFile { PLUNumber = Numer };
        }

        /// <summary>
        /// Keeps the order GetAllRecords returned, so the array comparisons below also check the
        /// order of the records.
        /// </summary>
        private static int[] Numery(List<YapDigiAbstractFile> Rekordy)
        {
            return Rekordy.Select(r => r.RecordNumber).ToArray();
        }

        [Fact]
        public void SendRecord_i_GetRecord_zwracaja_numer_PLU()
        {
            using (var Stub = new StubProces("sm120_scale.py"))
            {
                Waga Urzadzenie = Polacz(Stub);
                Urzadzenie.SendRecord(Plu(123456));
                var Rekord = (YapDigiPluFile)Urzadzenie.GetRecord(123456, PLU);
                Assert.False(Rekord.IsCorrupted, Rekord.CorruptedInfo);
                Assert.Equal(123456, Rekord.PLUNumber);
            }
        }

        /// <summary>The end of the records comes as e2 or as a lone zero byte; neither is a record.</summary>
        [Theory]
        [InlineData("e2")]
        [InlineData("00")]
        public void GetAllRecords_czyta_kazdy_rekord_po_kolei(string BrakDanych)
        {
            using (var Stub = new StubProces("sm120_scale.py", "--no-data", BrakDanych))
            {
                Waga Urzadzenie = Polacz(Stub);
                // The records are sent as 30, 5, 12 and expected back as 5, 12, 30, so they are
                // returned sorted by number, not in sending order, with either end marker.
                Urzadzenie.SendAllRecords(new List<YapDigiAbstractFile> { Plu(30), Plu(5), Plu(12) });
                Assert.Equal(new[] { 5, 12, 30 }, Numery(Urzadzenie.GetAllRecords(PLU)));
            }
        }

        [Fact]
        public void DeleteRecord_usuwa_rekord_a_jego_odczyt_rzuca_NoData()
        {
            using (var Stub = new StubProces("sm120_scale.py"))
            {
                Waga Urzadzenie = Polacz(Stub);
                Urzadzenie.SendAllRecords(new List<YapDigiAbstractFile> { Plu(1), Plu(2) });
                Urzadzenie.DeleteRecord(1, PLU);
                // After the delete, reading record 1 throws YapDeviceNoDataException, and so does
                // deleting it a second time. Record 2 stays.
                Assert.Throws<YapDeviceNoDataException>(() => Urzadzenie.GetRecord(1, PLU));
                Assert.Throws<YapDeviceNoDataException>(() => Urzadzenie.DeleteRecord(1, PLU));
                Assert.Equal(new[] { 2 }, Numery(Urzadzenie.GetAllRecords(PLU)));
            }
        }

        [Fact]
        public void DeleteAllRecords_oproznia_plik()
        {
            using (var Stub = new StubProces("sm120_scale.py"))
            {
                Waga Urzadzenie = Polacz(Stub);
                Urzadzenie.SendAllRecords(new List<YapDigiAbstractFile> { Plu(1), Plu(2) });
                Urzadzenie.DeleteAllRecords(PLU);
                // An emptied file reads back as an empty list, not as a YapDeviceNoDataException.
                Assert.Empty(Urzadzenie.GetAllRecords(PLU));
            }
        }

        [Fact]
        public void Rekordy_specyfikacji_sa_czytane()
        {
            string Plik = Path.Combine(StubProces.NowyKatalog(), "spec.txt");
            // Each line is number;text and reaches the stub through --spec. The text holds
            // non-ASCII characters to test how they come through.
            File.WriteAllText(Plik, "3;Mąka pszenna, sól\n40;Keep at 4 °C\n");
            using (var Stub = new StubProces("sm120_scale.py", "--spec", Plik))
            {
                Waga Urzadzenie = Polacz(Stub);
                var Wszystkie = Urzadzenie.GetAllRecords(YapDeviceSupportedFileTypes.Specification).Cast<YapDigiSpecificationFile>().ToList();
                // 'ą' comes back as '?' while 'ó' and '°' survive, so this pins which characters
                // the round trip keeps.
                Assert.Equal(new[] { "3 M?ka pszenna, sól", "40 Keep at 4 °C" }, Wszystkie.Select(s => s.RecordNumber + " " + s.Text).ToArray());
                var Jedna = (YapDigiSpecificationFile)Urzadzenie.GetRecord(40, YapDeviceSupportedFileTypes.Specification);
                Assert.Equal("Keep at 4 °C", Jedna.Text);
            }
        }

        [Fact]
        public void Pelna_waga_rzuca_OutOfMemory_a_SendAllRecords_staje_na_nim()
        {
            // --limit 2 lets the stub accept two records, so the third send meets a full store.
            using (var Stub = new StubProces("sm120_scale.py", "--limit", "2"))
            {
                Waga Urzadzenie = Polacz(Stub);
                Assert.Throws<YapDeviceOutOfMemoryException>(() =>
                    Urzadzenie.SendAllRecords(new List<YapDigiAbstractFile> { Plu(1), Plu(2), Plu(3), Plu(4) }));
                // Only records 1 and 2 were stored before the exception came out of
                // SendAllRecords.
                Assert.Equal(new[] { 1, 2 }, Numery(Urzadzenie.GetAllRecords(PLU)));
            }
        }

        [Fact]
        public void Nieobslugiwane_typy_plikow_rzucaja_FileNotSupported()
        {
            using (var Stub = new StubProces("sm120_scale.py"))
            {
                Waga Urzadzenie = Polacz(Stub);
                Assert.Throws<YapDeviceFileNotSupportedException>(() => Urzadzenie.GetRecord(1, YapDeviceSupportedFileTypes.Diagnostic));
                Assert.Throws<YapDeviceFileNotSupportedException>(() => Urzadzenie.GetAllRecords(YapDeviceSupportedFileTypes.Diagnostic));
                // Sending a specification record is refused, even though reading specification
                // records works in the test above.
                Assert.Throws<YapDeviceFileNotSupportedException>(() => Urzadzenie.SendRecord(new YapDigiSpecificationFile(1, "x")));
            }
        }

        [Fact]
        public void EncodeHelper_BCD_w_obie_strony_i_znacznik_konca()
        {
            // Packed BCD holds two decimal digits per byte, right-aligned, so 1234 in 4 bytes
            // gives 00 00 12 34.
            Assert.Equal(new byte[] { 0x00, 0x00, 0x12, 0x34 }, EncodeHelper.IntToBCD(1234, 4));
            // 98765432 has eight digits and fills all 4 bytes exactly. It must decode back
            // unchanged from offset 0.
            Assert.Equal(98765432L, EncodeHelper.BCDToLong(EncodeHelper.LongToBCD(98765432L, 4), 0, 4));
            // 0xFF bytes hold no valid BCD digit. The test only requires the decoded value to
            // exceed 999996.
            Assert.True(EncodeHelper.BCDToInt(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF }) > 999996);
        }
    }
}
