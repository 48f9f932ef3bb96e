/*
 * Holds every setting of one PLU record: codes and barcode formats, price, tare, weight limits,
 * dates and times, label formats, text blocks with fonts, images, nutrition, temperature data, and
 * links to advertisement, second name and shop name objects. The constructor gives every field an
 * explicit starting value. Every property reads and writes its backing field directly, with no
 * checks. The list properties return and replace the list references themselves rather than
 * copies.
 */
using System ;
using System.Collections.Generic ;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items ;
using System.Drawing ;
using Synenia.Driver.YapDataInterface.Enums ;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET {
    internal class YapNETPlu : IYapNETPlu {
        public YapNETPlu() {
            _BarcodeFormat = "" ;
            _CommodityTexts = new List<IYapDataTextAndFont>() ;
            _Delete = false ;
            _EAN = string.Empty ;
            // Unknown stays the barcode right-side content until a caller sets one.
            _BarcodeRightSideContent = YapBarcodeRightSideContentType.Unknown ;
            _Group = 1 ;
            _Ingredients = new List<IYapDataTextAndFont>() ;
            _IsWeighted = false ;
            _Label1Format = "" ;
            _Label2Format = "" ;
            _LabelSubTotalFormat = "" ;
            _LabelGrandTotalFormat = "" ;
            _PackedDate = 0 ;
            // Packed and sell-by times start as a zero TimeSpan, while PackedDate, SellByDate and
            // UsedByDate are plain ints starting at 0. Dates and times are stored apart, and
            // nothing here combines them.
            _PackedTime = new TimeSpan( 0 , 0 , 0 ) ;
            _Plu = 0 ;
            _Price = 0 ;
            _Quantity = 0 ;
            _QuantitySymbol = string.Empty ;
            _SellByDate = 0 ;
            _SellByTime = new TimeSpan( 0 , 0 , 0 ) ;
            _SpecialMessages = new List<IYapDataTextAndFont>() ;
            _Tare = 0 ;
            _Traceability = false ;
            _UsedByDate = 0 ;
            _ProductionPlaceNumber = 0 ;
            _TraceabilityNumber = 0 ;
            _Image = new List<IYapNETImageItem>() ;
            // Ten image slots are created up front, each a new YapNETImageItem, so Image[0] to
            // Image[9] can be used on a new record without adding items first. The Image setter
            // can later replace this with a list of any length.
            for ( int f = 0 ; f < 10 ; f++ ) {
                _Image.Add( new YapNETImageItem() ) ;
            }

            _ImagePCScale = "" ;
            _HtmlFileNamePCScale = "" ;
            _VideoFileNamePCScale = "" ;
            _FreeCode = "" ;
            _WeightMax = 0 ;
            _WeightMin = 0 ;
            _NutritionList = new List<IYapNETNutritionItem>() ;
            // PluTextStartIndex starts at -1, unlike the other int fields, which start at 0,
            // except Group, which starts at 1.
            _PluTextStartIndex = - 1 ;
            _AdditionalBarcodeFormatsList = new List<IYapNETAdditionalBarcodeFormatsItem>() ;
            _TemperatureMax = "" ;
            _TemperatureMin = "" ;
            // TemperatureText starts as a new object, while the TemperaturesText list beside it
            // starts empty.
            _TemperatureText = new YapDataTextAndFont() ;
            _TemperaturesText = new List<IYapDataTextAndFont>() ;
            _Labeler = "" ;
            _CommodityTextsLinearlessStatus = false ;
            _IngredientsLinearlessStatus = false ;
            _SpecialMessagesLinearlessStatus = false ;
            // The bitmap and the three linked objects below start null, so readers of
            // ImagePCScaleBitmap, Advertisement, SecondName and ShopName must check for null
            // before using them.
            _ImagePCScaleBitmap = null ;
            _Advertisement = null ;
            _SecondName = null ;
            _ShopName = null ;
        }

        private string _BarcodeFormat ;

        private YapBarcodeRightSideContentType _BarcodeRightSideContent ;

        private List<IYapDataTextAndFont> _CommodityTexts ;

        private bool _Delete ;

        private string _EAN ;

        private string _FreeCode ;

        private int _Group ;

        private string _HtmlFileNamePCScale ;

        private List<IYapNETImageItem> _Image ;

        private string _ImagePCScale ;

        /// <summary>
        /// The bitmap is stored alongside the ImagePCScale string, and neither is derived from the
        /// other here.
        /// </summary>
        private Bitmap _ImagePCScaleBitmap ;

        private List<IYapDataTextAndFont> _Ingredients ;

        private bool _IsWeighted ;

        private string _Label1Format ;

        private string _Label2Format ;

        private string _LabelSubTotalFormat ;

        private string _LabelGrandTotalFormat ;

        /// <summary>
        /// This is declared as IList while the constructor assigns a List, so the setter accepts
        /// any IList implementation. AdditionalBarcodeFormatsList and TemperaturesText work the
        /// same way.
        /// </summary>
        private IList<IYapNETNutritionItem> _NutritionList ;

        private int _PackedDate ;

        private TimeSpan _PackedTime ;

        private int _Plu ;

        /// <summary>
        /// Price, Tare, Quantity and the weight limits are plain ints with no range checks, and
        /// WeightMin is never compared with WeightMax.
        /// </summary>
        private int _Price ;

        private int _ProductionPlaceNumber ;

        private int _Quantity ;

        private string _QuantitySymbol ;

        private int _SellByDate ;

        private TimeSpan _SellByTime ;

        private List<IYapDataTextAndFont> _SpecialMessages ;

        private int _Tare ;

        private bool _Traceability ;

        private int _TraceabilityNumber ;

        private int _UsedByDate ;

        private string _VideoFileNamePCScale ;

        private int _WeightMax ;

        private int _WeightMin ;

        private int _PluTextStartIndex ;

        private IList<IYapNETAdditionalBarcodeFormatsItem> _AdditionalBarcodeFormatsList ;

        private string _TemperatureMax ;

        private string _TemperatureMin ;

        private IYapDataTextAndFont _TemperatureText ;

        private IList<IYapDataTextAndFont> _TemperaturesText ;

        private string _Labeler ;

        /// <summary>
        /// These three flags sit beside the CommodityTexts, Ingredients and SpecialMessages lists
        /// but do not depend on them, so changing a list leaves its flag as it was.
        /// </summary>
        private bool _CommodityTextsLinearlessStatus ;

        private bool _IngredientsLinearlessStatus ;

        private bool _SpecialMessagesLinearlessStatus ;

        private IYapNETAdvertisement _Advertisement ;

        private IYapNETSecondName _SecondName ;

        private IYapNETShopName _ShopName ;

        public string BarcodeFormat { get => _BarcodeFormat ; set => _BarcodeFormat = value ; }

        public YapBarcodeRightSideContentType BarcodeRightSideContent { get => _BarcodeRightSideContent ; set => _BarcodeRightSideContent = value ; }

        /// <summary>
        /// The getter returns the live list, so adding to it changes this record. The setter
        /// accepts null, which later readers would then receive; the other list properties behave
        /// the same.
        /// </summary>
        public List<IYapDataTextAndFont> CommodityTexts { get => _CommodityTexts ; set => _CommodityTexts = value ; }

        public bool Delete { get => _Delete ; set => _Delete = value ; }

        public string EAN { get => _EAN ; set => _EAN = value ; }

        public string FreeCode { get => _FreeCode ; set => _FreeCode = value ; }

        public int Group { get => _Group ; set => _Group = value ; }

        public string HtmlFileNamePCScale { get => _HtmlFileNamePCScale ; set => _HtmlFileNamePCScale = value ; }

        public List<IYapNETImageItem> Image { get => _Image ; set => _Image = value ; }

        public string ImagePCScale { get => _ImagePCScale ; set => _ImagePCScale = value ; }

        public List<IYapDataTextAndFont> Ingredients { get => _Ingredients ; set => _Ingredients = value ; }

        public bool IsWeighted { get => _IsWeighted ; set => _IsWeighted = value ; }

        public string Label1Format { get => _Label1Format ; set => _Label1Format = value ; }

        public string Label2Format { get => _Label2Format ; set => _Label2Format = value ; }

        public IList<IYapNETNutritionItem> NutritionList { get => _NutritionList ; set => _NutritionList = value ; }

        public int PackedDate { get => _PackedDate ; set => _PackedDate = value ; }

        public TimeSpan PackedTime { get => _PackedTime ; set => _PackedTime = value ; }

        public int Plu { get => _Plu ; set => _Plu = value ; }

        public int Price { get => _Price ; set => _Price = value ; }

        public int ProductionPlaceNumber { get => _ProductionPlaceNumber ; set => _ProductionPlaceNumber = value ; }

        public int Quantity { get => _Quantity ; set => _Quantity = value ; }

        public string QuantitySymbol { get => _QuantitySymbol ; set => _QuantitySymbol = value ; }

        public int SellByDate { get => _SellByDate ; set => _SellByDate = value ; }

        public TimeSpan SellByTime { get => _SellByTime ; set => _SellByTime = value ; }

        public List<IYapDataTextAndFont> SpecialMessages { get => _SpecialMessages ; set => _SpecialMessages = value ; }

        public int Tare { get => _Tare ; set => _Tare = value ; }

        public bool Traceability { get => _Traceability ; set => _Traceability = value ; }

        public int TraceabilityNumber { get => _TraceabilityNumber ; set => _TraceabilityNumber = value ; }

        public int UsedByDate { get => _UsedByDate ; set => _UsedByDate = value ; }

        public string VideoFileNamePCScale { get => _VideoFileNamePCScale ; set => _VideoFileNamePCScale = value ; }

        public int WeightMax { get => _WeightMax ; set => _WeightMax = value ; }

        public int WeightMin { get => _WeightMin ; set => _WeightMin = value ; }

        public int PluTextStartIndex { get => _PluTextStartIndex ; set => _PluTextStartIndex = value ; }

        public IList<IYapNETAdditionalBarcodeFormatsItem> AdditionalBarcodeFormatsList { get => _AdditionalBarcodeFormatsList ; set => _AdditionalBarcodeFormatsList = value ; }

        public IYapDataTextAndFont TemperatureText { get => _TemperatureText ; set => _TemperatureText = value ; }

        public IList<IYapDataTextAndFont> TemperaturesText { get => _TemperaturesText ; set => _TemperaturesText = value ; }

        public string TemperatureMin { get => _TemperatureMin ; set => _TemperatureMin = value ; }

        public string TemperatureMax { get => _TemperatureMax ; set => _TemperatureMax = value ; }

        public string Labeler { get => _Labeler ; set => _Labeler = value ; }

        public bool SpecialMessagesLinearlessStatus { get => _SpecialMessagesLinearlessStatus ; set => _SpecialMessagesLinearlessStatus = value ; }

        public bool IngredientsLinearlessStatus { get => _IngredientsLinearlessStatus ; set => _IngredientsLinearlessStatus = value ; }

        public bool CommodityTextsLinearlessStatus { get => _CommodityTextsLinearlessStatus ; set => _CommodityTextsLinearlessStatus = value ; }

        public string LabelSubTotalFormat { get => _LabelSubTotalFormat ; set => _LabelSubTotalFormat = value ; }

        public string LabelGrandTotalFormat { get => _LabelGrandTotalFormat ; set => _LabelGrandTotalFormat = value ; }

        public Bitmap ImagePCScaleBitmap { get => _ImagePCScaleBitmap ; set => _ImagePCScaleBitmap = value ; }

        public IYapNETAdvertisement Advertisement { get => _Advertisement ; set => _Advertisement = value ; }

        public IYapNETSecondName SecondName { get => _SecondName ; set => _SecondName = value ; }

        public IYapNETShopName ShopName { get => _ShopName ; set => _ShopName = value ; }
    }
}
