namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums
{
    /// <summary>
    /// Składnik tabeli wartości odżywczych (element Key po nazwie); Custom używa CustomName.
    /// </summary>
    public enum YapNutritionFieldNames
    {
        Custom = 0,
        Energy,
        Fat,
        SaturatedFat,
        Carbohydrate,
        Sugars,
        Fibre,
        Protein,
        Salt
    }
}
