/*
 * Describes one InScales item record. It holds codes, names, a group, five separate info lines,
 * prices, units, a day count, label and update types, and an ingredient list. Most values are
 * strings, even the ones that look numeric, while UnitPrice is an int and Pochodzenie a bool. Any
 * conversion falls to the implementing class.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito {
    using System.Collections.Generic;

    /// <summary>
    /// Interfejs klasy YapLanvovo_InScales
    /// </summary>
    public interface IYapLanvovo_InScales {
        string EanCode {
            get;
            set;
        }

        string InfoLN1 {
            get;
            set;
        }

        string InfoLN2 {
            get;
            set;
        }

        string InfoLN3 {
            get;
            set;
        }

        string InfoLN4 {
            get;
            set;
        }

        string InfoLN5 {
            get;
            set;
        }

        string ItemCode {
            get;
            set;
        }

        string ItemCodeType {
            get;
            set;
        }

        string ItemGroup {
            get;
            set;
        }

        string ItemName {
            get;
            set;
        }

        string ItemType {
            get;
            set;
        }

        string NotForSale {
            get;
            set;
        }

        string NumberDays {
            get;
            set;
        }

        /// <summary>
        /// SellingPrice is a string, while UnitPrice below is an int. Nothing in the interface
        /// links the two values.
        /// </summary>
        string SellingPrice {
            get;
            set;
        }

        /// <summary>
        /// Skladniki is an open List&lt;string&gt;, unlike the info text, which is fixed at the
        /// five InfoLN1 to InfoLN5 strings.
        /// </summary>
        List<string> Skladniki {
            get;
            set;
        }

        string StdUnitMeasure {
            get;
            set;
        }

        string TypeLabel {
            get;
            set;
        }

        string UnitMeasure {
            get;
            set;
        }

        int UnitPrice {
            get;
            set;
        }

        string UpdateType {
            get;
            set;
        }

        bool Pochodzenie {
            get;
            set;
        }

        /// <summary>
        /// RecordSize is get-only, so callers cannot set it and its value comes only from the
        /// implementing class.
        /// </summary>
        int RecordSize {
            get;
        }
    }
}
