/*
 * Declares a whole YapNET data file. It carries the command, data type and file format enums, a
 * checksum and GUID, configuration parameters, and one list for each kind of content, from devices
 * and PLUs to labels, images, playlists, barcodes and names. Every list is settable, and the
 * interface does not require any of them to be non-null.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Interfejs klasy YapNET_File
    /// </summary>
    public interface IYapNET_File
    {
        string CheckSum { get; set; }
        IYapNETConfigParams ConfigParams { get; set; }
        YapDataFileTypes DaneInterface { get; set; }
        List<IYapNETDevice> DeviceList { get; set; }
        string GUID { get; set; }
        List<IYapNETImageItem> ImageList { get; set; }
        List<IYapNETLabel> LabelList { get; set; }
        List<IYapNETPlu> PluList { get; set; }
        YapDataActionTypes Polecenie { get; set; }
        List<IYapNETPresetKey> PresetKeyList { get; set; }
        /// <summary>
        /// ReportData is typed object, so readers must cast it, and the interface states no type
        /// for it.
        /// </summary>
        object ReportData { get; set; }
        List<IYapNETTraceabilityItem> TraceabilityList { get; set; }
        YapDataTypes Type { get; set; }
        List<IYapNETPlayList> PlayList { get; set; }
        List<IYapNETPluTexts> PluTextsList { get; set; }
        List<IYapNETAiCode> AiCodeList { get; set; }
        List<IYapNETBarcode> BarCodeList { get; set; }
        /// <summary>
        /// ClearDataType uses the same YapDataTypes enum as Type, whose default value 0 is Unknown.
        /// </summary>
        YapDataTypes ClearDataType { get; set; }
        List<IYapNETFlexiBarcode> FlexiBarcodeList { get; set; }
        List<IYapNETAdvertisement> AdvertisementList { get; set; }
        List<IYapNETSecondName> SecondNameList { get; set; }
        List<IYapNETShopName> ShopNameList { get; set; }
    }
}
