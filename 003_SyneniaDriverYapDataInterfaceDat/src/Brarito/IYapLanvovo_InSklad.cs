/*
 * Declares five settable string fields and a read-only RecordSize for one InSklad record.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito {
    /// <summary>
    /// Interfejs klasy YapLanvovo_InSklad
    /// </summary>
    public interface IYapLanvovo_InSklad {
        string Art {
            get;
            set;
        }

        string Dzial {
            get;
            set;
        }

        string EAN {
            get;
            set;
        }

        string Sklad {
            get;
            set;
        }

        string Wiersz {
            get;
            set;
        }

        /// <summary>
        /// RecordSize has no setter, so the implementing class alone decides its value.
        /// </summary>
        int RecordSize {
            get;
        }
    }
}
