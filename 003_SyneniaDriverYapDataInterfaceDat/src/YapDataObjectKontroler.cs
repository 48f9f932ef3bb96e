namespace Synenia.Driver.YapDataInterface.DataObjects {
    using Enums;
    using System.Collections.Generic;

    /// <summary>
    /// Interfejs dla klasy YapDataControler
    /// </summary>
    public interface IYapDataObjectKontroler {
        /// <summary>
        /// Dane
        /// </summary>
        IYapDataObjectFile DaneObiekt {
            get;
            set;
        }

        /// <summary>
        /// Plik
        /// </summary>
        string DanePlik {
            get;
            set;
        }

        /// <summary>
        /// Eksport danych
        /// </summary>
        void Ekportuj ();

        /// <summary>
        /// Import danych
        /// </summary>
        void Importuj ();

        /// <summary>
        /// Raport danych
        /// </summary>
        void RaportGeneruj (List<LogStatus.IYapLogStatus> Dane);

        /// <summary>
        /// Untyped factory; the caller casts the result to the type it asked for.
        /// </summary>
        object GenerujObiekt (object Typ);

        /// <summary>
        /// Sprawdza czy urządzenia są online
        /// </summary>
        void DeviceOnLineCheck ();
    }

    /// <summary>
    /// Tekst+czcionka
    /// </summary>
    public interface IYapDataTextAndFont {
        string Font {
            get;
            set;
        }

        string Text {
            get;
            set;
        }
    }

    /// <summary>
    /// Tekst+czcionka
    /// </summary>
    public interface IYapDataTextAndFontLabel {
        string LabelNumber {
            get;
            set;
        }
        /// <summary>
        /// Number is an int, while LabelNumber is a string; the two are separate values.
        /// </summary>
        int Number {
            get;
            set;
        }
        System.Collections.Generic.List<IYapDataTextAndFont> TextList {
            get;
            set;
        }
    }
}
