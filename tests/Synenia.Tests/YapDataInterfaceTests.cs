using System.IO;
using System.Linq;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.YapTools;
using Xunit;

namespace Synenia.Tests
{
    public class YapDataInterfaceTests
    {
        static string Plu(int Nr, string Cena, string Nazwa)
        {
            return "<Plu><PluNr>" + Nr + "</PluNr><IsWeighted>1</IsWeighted><Label1Format>1</Label1Format><Label2Format>0</Label2Format>"
                + "<BarcodeFormat>1</BarcodeFormat><EAN>20</EAN><Delete>0</Delete><Group>1</Group><Price>" + Cena + "</Price><Tare></Tare>"
                + "<SellByDate>3</SellByDate><SellByTime>1200</SellByTime><UsedByDate>0</UsedByDate><PackedDate>0</PackedDate><PackedTime>0800</PackedTime>"
                + "<Traceability>0</Traceability><Quantity>0</Quantity><QuantitySymbol></QuantitySymbol>"
                + "<CommodityTexts><Item><Text>" + Nazwa + "</Text><FontSize>M</FontSize></Item></CommodityTexts>"
                + "<Ingredients/><SpecialMessages/><Images/><ImagePcScale/><HtmlFileNamePCScale/><VideoFileNamePCScale/></Plu>";
        }

        [Fact]
        public void Import_YapNET_PLU_daje_PLU_w_Dane()
        {
            string Plik = Path.Combine(StubProces.NowyKatalog(), "plu.xml");
            File.WriteAllText(Plik, "<?xml version=\"1.0\" encoding=\"utf-8\"?><File><Type>PLU</Type><CheckSum></CheckSum><Devices><Device>"
                + "<Ip>127.0.0.1</Ip><Model>SM120</Model><Interface>TCP</Interface><Firmware>1</Firmware><Name>Waga 1</Name>"
                + "<Manufacturer>DIGI</Manufacturer><GUID>1</GUID></Device></Devices><Data>"
                + Plu(101, "12.50", "Szynka") + Plu(102, "3", "Ser żółty") + "</Data></File>");
            var Kontroler = new YapDataInterfaceController(new YapArgs { DaneTyp = "YapNET" });
            Kontroler.DanePlik = Plik;

            Kontroler.Import();

            var Dane = (IYapNET_File)Kontroler.Dane;
            Assert.Equal(YapDataTypes.PLU, Kontroler.Dane.Type);
            Assert.Equal(new[] { 101, 102 }, Dane.PluList.Select(p => p.Plu));
            Assert.Equal(new[] { 1250, 300 }, Dane.PluList.Select(p => p.Price));
            Assert.Equal("Ser żółty", Dane.PluList[1].CommodityTexts[0].Text);
            Assert.Equal("127.0.0.1", Dane.DeviceList[0].IP);
        }
    }
}
