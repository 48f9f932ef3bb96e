/*
 * Declares the settable members of a Lanvovo group: a main and an additional barcode string, a
 * list of barcode option items, two label strings, an ID, a description and three font strings.
 * Each member has a getter and a setter.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito {
    using System.Collections.Generic;

    /// <summary>
    /// Interfejs klasy YapLanvovo_Group
    /// </summary>
    public interface IYapLanvovo_Group {
        string BarCodeMain {
            get;
            set;
        }

        string BarCodeAdditional {
            get;
            set;
        }

        /// <summary>
        /// The interface does not require a non-null list. Callers that add items must check for
        /// null or create the list first.
        /// </summary>
        List<IYapLanvovo_BarCodeOptionItem> BarCodeOptionList {
            get;
            set;
        }

        string Etykieta1 {
            get;
            set;
        }

        string Etykieta2 {
            get;
            set;
        }

        string ID {
            get;
            set;
        }

        string InformacjeDodatkoweFont {
            get;
            set;
        }

        string NazwaFont {
            get;
            set;
        }

        string Opis {
            get;
            set;
        }

        string SkladnikiFont {
            get;
            set;
        }
    }
}
