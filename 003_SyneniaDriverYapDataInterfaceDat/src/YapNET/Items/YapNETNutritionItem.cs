/*
 * Carries one nutrition value: which field it is, an optional custom name, a quantity with its
 * unit, and a percentage, all as plain properties with no checks.
 */
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    public sealed class YapNETNutritionItem : IYapNETNutritionItem
    {

        /// <summary>
        /// Only CustomName is given an explicit initial value, so it is never null on a new item.
        /// Key and QuantityUnit start at their enums' zero value, and both numbers start at 0.
        /// </summary>
        private string _CustomName = string.Empty;

        public YapNETNutritionItem()
        {
        }

        public string CustomName
        {
            get { return _CustomName; }
            set { _CustomName = value; }
        }

        public YapNutritionFieldNames Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        /// <summary>
        /// Percentage and Quantity are stored independently, and neither is computed from the
        /// other.
        /// </summary>
        public double Percentage
        {
            get { return _Percentage; }
            set { _Percentage = value; }
        }

        public double Quantity
        {
            get { return _Quantity; }
            set { _Quantity = value; }
        }

        public YapNutritionUnitSymbolTypes QuantityUnit
        {
            get { return _QuantityUnit; }
            set { _QuantityUnit = value; }
        }


        #region - Private Declarations -

        private YapNutritionFieldNames _Key;
        private double _Percentage;
        private double _Quantity;
        private YapNutritionUnitSymbolTypes _QuantityUnit;

        #endregion


    }
}
