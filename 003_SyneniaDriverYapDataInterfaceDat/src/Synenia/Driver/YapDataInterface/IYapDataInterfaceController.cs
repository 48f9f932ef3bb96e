namespace Synenia.Driver.YapDataInterface {
    using Enums;
    using DataObjects;
    using DataObjects.LogStatus;
    using DataObjects.YapNET;
    using System.Collections.Generic;

    /// <summary>
    /// Interfejs kontrolera danych
    /// </summary>
    public interface IYapDataInterfaceController {
        /// <summary>
        /// Dane programu
        /// </summary>
        IYapDataObjectFile Dane {
            // Data object the controller works on. Eksport takes its own argument rather than
            // reading this property.
            get;
            set;
        }

        /// <summary>
        /// Ścieżka dostępu
        /// </summary>
        string DanePlik {
            get;
            set;
        }

        /// <summary>
        /// Typ pojektu
        /// </summary>
        YapDataFileTypes DaneTyp {
            get;
            set;
        }

        /// <summary>
        /// Eksport danych
        /// </summary>
        void Eksport (IYapDataObjectFile Dane);

        /// <summary>
        /// Import danych
        /// </summary>
        void Import ();

        /// <summary>
        /// Raport statusu
        /// </summary>
        void LogStatusGeneruj (List<IYapLogStatus> Dane);

        /// <summary>
        /// Returns the data type of the request and fills both lists through out parameters.
        /// Callers must use the lists only after the call returns.
        /// </summary>
        YapDataTypes ParametryOdczytaj (out List<string> Parametry, out List<object> Urzadzenia);

        /// <summary>
        /// Takes and returns object, so both the selector and the result type are checked only at
        /// run time.
        /// </summary>
        object GenerujObiekt (object Typ);

        /// <summary>
        /// Kontroler danych
        /// </summary>
        IYapDataObjectKontroler DataControler {
            get;
        }

        /// <summary>
        /// Sprawdza czy urządzenie jest online
        /// </summary>
        void DeviceOnLineCheck ();
    }

    /// <summary>
    /// Zero is Unknown, so the default value of an unset field reads as unknown.
    /// </summary>
    public enum YapDataInterfaceObjectTypes {
        Unknown = 0,

        TextAndFont = 1,

        TextAndFontLable = 2,

        LogStatus = 3
    }
}
