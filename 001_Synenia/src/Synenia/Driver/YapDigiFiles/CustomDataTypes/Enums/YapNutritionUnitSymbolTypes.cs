namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums
{
    /// <summary>
    /// Jednostka ilości składnika odżywczego (element QuantityUnit po nazwie).
    /// </summary>
    public enum YapNutritionUnitSymbolTypes
    {
        None = 0,
        g,
        mg,
        kJ,
        kcal
    }
}
