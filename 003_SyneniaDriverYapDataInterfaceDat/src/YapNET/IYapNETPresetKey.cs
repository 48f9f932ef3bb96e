/*
 * Declares one preset key: position, button size, page, group and display numbers, name, image
 * data, file and number, colour, status and type. Colour and status come from YapDigiFiles enums.
 */
using System.Drawing;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Interfejs klasy YapNETPresetKey
    /// </summary>
    public interface IYapNETPresetKey
    {
        int Border { get; set; }
        int DisplayNumber { get; set; }
        int GroupNumber { get; set; }
        Bitmap ImageData { get; set; }
        string ImageFile { get; set; }
        int ImageNumber { get; set; }
        int PageNumber { get; set; }
        int PositionX { get; set; }
        int PositionY { get; set; }
        /// <summary>
        /// Button height and width are doubles, unlike the int positions.
        /// </summary>
        double PresetButtonHeight { get; set; }
        double PresetButtonWidth { get; set; }
        YapPresetColorTypes PresetColor { get; set; }
        int PresetCSize { get; set; }
        string PresetKeySwitch { get; set; }
        string PresetName { get; set; }
        int PresetNumber { get; set; }
        int PresetRefererToFile { get; set; }
        YapPresetStatusTypes PresetStatus { get; set; }
        /// <summary>
        /// The explicit values are Normal 0, Additional 1 and Mechanical 2, so the enum default
        /// reads as Normal.
        /// </summary>
        YapDataKeyboardTypeTypes PresetType { get; set; }
        string SystemFile { get; set; }
        bool Delete { get; set; }
    }
}
