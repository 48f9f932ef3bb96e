using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Interfejs klasy YapNETLabelItem
    /// </summary>
    public interface IYapNETLabelItem
    {
        string Alignment { get; set; }
        int Angle { get; set; }
        string FieldName { get; set; }
        string Font { get; set; }
        int FrameBorder { get; set; }
        double FrameHeight { get; set; }
        double FrameWidth { get; set; }
        string ImageNumber { get; set; }
        string NumberOfDigits { get; set; }
        string Status { get; set; }
        List<IYapDataTextAndFont> TextList { get; set; }
        double X { get; set; }
        double Y { get; set; }
        YapBarcodeSegmentTypes BarcodeSegmentType { get; set; }
        YapBarcodeSizesTypes BarcodeSizesType { get; set; }
        int CharMargin { get; set; }
        int LineMargin { get; set; }
        string FontPriority { get; set; }
        bool Linerless { get; set; }
        bool IgnoreLinefeed { get; set; }
        bool PrintCharSeparatorAtLineEnd { get; set; }
        bool WordWrap { get; set; }
        string CharSeparator { get; set; }
    }
}
