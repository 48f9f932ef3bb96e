/*
 * Declares the full YapNET PLU record: codes, price, weight limits, tare, dates and times, texts,
 * images, traceability, barcode formats, temperatures, and links to advertisement, second name and
 * shop name objects. The text lists are lists of text and font pairs. Special messages,
 * ingredients and commodity texts each have a matching LinearlessStatus flag. Most numbers are
 * ints, the packed and sell-by times are TimeSpan values, and the label and barcode formats are
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Interfejs klasy YapNETPlu
    /// </summary>
    public interface IYapNETPlu
    {
        string BarcodeFormat { get; set; }
        /// <summary>
        /// The enum default 0 is Unknown; the only other member is Weight.
        /// </summary>
        YapBarcodeRightSideContentType BarcodeRightSideContent { get; set; }
        List<IYapDataTextAndFont> CommodityTexts { get; set; }
        bool Delete { get; set; }
        string EAN { get; set; }
        string FreeCode { get; set; }
        int Group { get; set; }
        string HtmlFileNamePCScale { get; set; }
        List<IYapNETImageItem> Image { get; set; }
        string ImagePCScale { get; set; }
        List<IYapDataTextAndFont> Ingredients { get; set; }
        bool IsWeighted { get; set; }
        string Label1Format { get; set; }
        string Label2Format { get; set; }
        /// <summary>
        /// NutritionList, AdditionalBarcodeFormatsList and TemperaturesText are typed IList, while
        /// the other lists are List. Code that needs List-only methods must handle this.
        /// </summary>
        IList<IYapNETNutritionItem> NutritionList { get; set; }
        int PackedDate { get; set; }
        TimeSpan PackedTime { get; set; }
        int Plu { get; set; }
        int Price { get; set; }
        int ProductionPlaceNumber { get; set; }
        int Quantity { get; set; }
        string QuantitySymbol { get; set; }
        int SellByDate { get; set; }
        TimeSpan SellByTime { get; set; }
        List<IYapDataTextAndFont> SpecialMessages { get; set; }
        int Tare { get; set; }
        bool Traceability { get; set; }
        int TraceabilityNumber { get; set; }
        int UsedByDate { get; set; }
        string VideoFileNamePCScale { get; set; }
        int WeightMax { get; set; }
        int WeightMin { get; set; }
        int PluTextStartIndex { get; set; }
        IList<IYapNETAdditionalBarcodeFormatsItem> AdditionalBarcodeFormatsList { get; set; }
        IYapDataTextAndFont TemperatureText { get; set; }
        IList<IYapDataTextAndFont> TemperaturesText { get; set; }
        string TemperatureMin { get; set; }
        string TemperatureMax { get; set; }
        string Labeler { get; set; }
        bool SpecialMessagesLinearlessStatus { get; set; }
        bool IngredientsLinearlessStatus { get; set; }
        bool CommodityTextsLinearlessStatus { get; set; }
        string LabelSubTotalFormat { get; set; }
        string LabelGrandTotalFormat { get; set; }
        /// <summary>
        /// Bitmap implements IDisposable, and the interface does not say who disposes the image it
        /// holds.
        /// </summary>
        Bitmap ImagePCScaleBitmap { get; set; }
        IYapNETAdvertisement Advertisement { get; set; }
        IYapNETSecondName SecondName { get; set; }
        IYapNETShopName ShopName { get; set; }
    }
}
