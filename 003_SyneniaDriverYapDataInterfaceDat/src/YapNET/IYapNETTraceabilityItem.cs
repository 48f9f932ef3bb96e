/*
 * Declares one traceability record: birth, origin, fattening and slaughter data, supplier details,
 * codes and dates, a weight, and a list of cutting halls. Country fields pair a text and font
 * value with an int ID.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Interfejs klasy YapNETTraceabilityItem
    /// </summary>
    public interface IYapNETTraceabilityItem
    {
        IYapDataTextAndFont BornCountry { get; set; }
        int BornCountryID { get; set; }
        IYapDataTextAndFont Breed { get; set; }
        string Category { get; set; }
        string ContactReference { get; set; }
        IYapDataTextAndFont CountryOfOrigin { get; set; }
        int CountryOfOriginID { get; set; }
        List<IYapNETCuttingHallsItem> CuttingHallsList { get; set; }
        string EarTag { get; set; }
        /// <summary>
        /// EatDate and ReferenceDate are strings, not DateTime, so format checks fall to the code
        /// that uses them.
        /// </summary>
        string EatDate { get; set; }
        /// <summary>
        /// Country texts and their IDs sit in two separate lists. The interface does not keep their
        /// lengths in step.
        /// </summary>
        List<IYapDataTextAndFont> FattenCountries { get; set; }
        List<int> FattenCountriesListID { get; set; }
        string GtinNumber { get; set; }
        string Kind { get; set; }
        string LinkedGTINNumber { get; set; }
        string LotNumber { get; set; }
        string Number { get; set; }
        string ReferenceCode { get; set; }
        string ReferenceDate { get; set; }
        IYapDataTextAndFont SlaughterHouse { get; set; }
        IYapDataTextAndFont SlaughterHouseCountry { get; set; }
        int SlaughterHouseCountryID { get; set; }
        string SupplierAddress1 { get; set; }
        string SupplierAddress2 { get; set; }
        string SupplierCode { get; set; }
        string SupplierName { get; set; }
        string Type { get; set; }
        /// <summary>
        /// Weight is the only int in the record besides the three country IDs.
        /// </summary>
        int Weight { get; set; }
    }
}
