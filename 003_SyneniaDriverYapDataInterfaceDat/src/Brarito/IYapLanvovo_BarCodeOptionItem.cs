/*
 * Contract for one barcode option entry: three read-write strings, Prefix, BarCodeMain and
 * BarCodeAdditional, with no behaviour.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito {
    public interface IYapLanvovo_BarCodeOptionItem {
        string BarCodeMain {
            get;
            set;
        }

        string BarCodeAdditional {
            get;
            set;
        }

        string Prefix {
            get;
            set;
        }
    }
}
