namespace Synenia.Driver.YapDataInterface.DataObjects {
    using Enums;
    using System;

    /// <summary>
    /// Interfejs pliku danych
    /// </summary>
    public interface IYapDataObjectFile {
        /// <summary>
        /// Typ interfejsu
        /// </summary>
        YapDataFileTypes DaneInterface {
            get;
        }

        /// <summary>
        /// Polecenie dla danych
        /// </summary>
        YapDataActionTypes Polecenie {
            get;
            set;
        }

        /// <summary>
        /// Typ
        /// </summary>
        YapDataTypes Type {
            get;
            set;
        }
    }
}
