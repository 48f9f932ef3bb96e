using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Interfejs klasy YapNETNutritionItem
    /// </summary>
    public interface IYapNETNutritionItem
    {
        string CustomName { get; set; }
        YapNutritionFieldNames Key { get; set; }
        double Percentage { get; set; }
        double Quantity { get; set; }
        YapNutritionUnitSymbolTypes QuantityUnit { get; set; }
    }
}
