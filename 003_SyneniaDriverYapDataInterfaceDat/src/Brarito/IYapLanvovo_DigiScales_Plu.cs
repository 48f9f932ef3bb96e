/*
 * Contract for one PLU record: read-write fields plus RecordSize, which has no setter, so
 * implementations compute it from the other values rather than storing a size.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito {
    using System.Collections.Generic;

    /// <summary>
    /// Interfejs dla YapLanvovo_DigiScales_Plu
    /// </summary>
    public interface IYapLanvovo_DigiScales_Plu {
        bool CzyKasowac {
            get;
            set;
        }

        int Cena {
            get;
            set;
        }

        string Grupa {
            get;
            set;
        }

        string KodEAN {
            get;
            set;
        }

        string KodPlu {
            get;
            set;
        }

        string Nazwa {
            get;
            set;
        }

        int OkresPrzydatnosci {
            get;
            set;
        }

        List<string> Skladniki {
            get;
            set;
        }

        List<string> InformacjeDodatkowe {
            get;
            set;
        }

        bool CzyWazony {
            get;
            set;
        }

        bool Pochodzenie {
            get;
            set;
        }

        /// <summary>
        /// In YapLanvovo_DigiScales_Plu this is recomputed on every read as a sum of character
        /// counts, so it changes as soon as any field does.
        /// </summary>
        int RecordSize {
            get;
        }
    }
}
