/*
 * Implements a text and font pair, and a label type that groups such pairs into a text list under
 * a label number and an int number.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects {
    using System.Collections.Generic;

    /// <summary>
    /// Tekst+czcionka; oba pola startują puste.
    /// </summary>
    internal class YapDataTextAndFont : IYapDataTextAndFont {
        public YapDataTextAndFont() {
            Font = "";
            Text = "";
        }

        /// <summary>
        /// The parameters share the property names, so this. is required, or each parameter would
        /// be assigned to itself. Values are stored as given, null included.
        /// </summary>
        public YapDataTextAndFont(string Font, string Text) {
            this.Font = Font;
            this.Text = Text;
        }

        public string Font {
            get;
            set;
        }

        public string Text {
            get;
            set;
        }
    }

    /// <summary>
    /// Tekst+czcionka etykiety: numer etykiety, numer i lista linii.
    /// </summary>
    internal class YapDataTextAndFontLabel : IYapDataTextAndFontLabel {
        /// <summary>
        /// LabelNumber starts as an empty string and TextList as a new empty list, so adding lines
        /// needs no null check. Number keeps the int default of 0.
        /// </summary>
        public YapDataTextAndFontLabel() {
            LabelNumber = "";
            TextList = new List<IYapDataTextAndFont>();
        }

        public string LabelNumber {
            get;
            set;
        }

        public int Number {
            get;
            set;
        }

        public List<IYapDataTextAndFont> TextList {
            get;
            set;
        }
    }
}
