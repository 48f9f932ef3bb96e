/*
 * Describes one preset key: its position, page, display and group, button size, color, status,
 * type, the image it shows as a number, file name or bitmap, and whether it is marked for delete.
 * The constructor sets every number to 0, every string to empty, the color, status and type to
 * their Normal values, Delete to false and the bitmap to null. Properties pass values through with
 * no checks, so no relation between fields is kept here.
 */
using Synenia.Driver.YapDataInterface.Enums ;
using YapDigiFiles = Synenia.Driver.YapDigiFiles ;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET {
    internal class YapNETPresetKey : IYapNETPresetKey {
        private int _Border ;

        private int _DisplayNumber ;

        /// <summary>
        /// ImageNumber, ImageFile and ImageData are three separate fields naming the key's image,
        /// so setting one leaves the others unchanged.
        /// </summary>
        private int _ImageNumber ;

        private string _ImageFile ;

        private int _PageNumber ;

        private int _PositionX ;

        private int _PositionY ;

        /// <summary>
        /// Button height and width are doubles, unlike the integer positions, so fractional sizes
        /// are kept as given.
        /// </summary>
        private double _PresetButtonHeight ;

        private double _PresetButtonWidth ;

        private YapDigiFiles.Enums.YapPresetColorTypes _PresetColor ;

        private int _PresetCSize ;

        private string _PresetKeySwitch ;

        private string _PresetName ;

        private int _PresetNumber ;

        private int _PresetRefererToFile ;

        private YapDigiFiles.Enums.YapPresetStatusTypes _PresetStatus ;

        private string _SystemFile ;

        private bool _Delete ;

        private int _GroupNumber ;

        private YapDataKeyboardTypeTypes _PresetType ;

        private System.Drawing.Bitmap _ImageData ;

        public YapNETPresetKey() {
            _Border = 0 ;
            _DisplayNumber = 0 ;
            _ImageNumber = 0 ;
            _ImageFile = string.Empty ;
            _PageNumber = 0 ;
            _PositionX = 0 ;
            _PositionY = 0 ;
            _PresetButtonHeight = 0 ;
            _PresetButtonWidth = 0 ;
            _PresetColor = YapDigiFiles.Enums.YapPresetColorTypes.Normal ;
            _PresetCSize = 0 ;
            _PresetKeySwitch = string.Empty ;
            _PresetName = string.Empty ;
            _PresetNumber = 0 ;
            _PresetRefererToFile = 0 ;
            _PresetStatus = YapDigiFiles.Enums.YapPresetStatusTypes.Normal ;
            _SystemFile = string.Empty ;
            _Delete = false ;
            _GroupNumber = 0 ;
            _PresetType = YapDataKeyboardTypeTypes.Normal ;
            // ImageData starts null, so readers must check it before drawing or saving the bitmap.
            _ImageData = null ;
        }

        public int Border { get => _Border ; set => _Border = value ; }

        public int DisplayNumber { get => _DisplayNumber ; set => _DisplayNumber = value ; }

        public int GroupNumber { get => _GroupNumber ; set => _GroupNumber = value ; }

        public System.Drawing.Bitmap ImageData { get => _ImageData ; set => _ImageData = value ; }

        public string ImageFile { get => _ImageFile ; set => _ImageFile = value ; }

        public int ImageNumber { get => _ImageNumber ; set => _ImageNumber = value ; }

        public int PageNumber { get => _PageNumber ; set => _PageNumber = value ; }

        public int PositionX { get => _PositionX ; set => _PositionX = value ; }

        public int PositionY { get => _PositionY ; set => _PositionY = value ; }

        public double PresetButtonHeight { get => _PresetButtonHeight ; set => _PresetButtonHeight = value ; }

        public double PresetButtonWidth { get => _PresetButtonWidth ; set => _PresetButtonWidth = value ; }

        public YapDigiFiles.Enums.YapPresetColorTypes PresetColor { get => _PresetColor ; set => _PresetColor = value ; }

        public int PresetCSize { get => _PresetCSize ; set => _PresetCSize = value ; }

        public string PresetKeySwitch { get => _PresetKeySwitch ; set => _PresetKeySwitch = value ; }

        public string PresetName { get => _PresetName ; set => _PresetName = value ; }

        public int PresetNumber { get => _PresetNumber ; set => _PresetNumber = value ; }

        public int PresetRefererToFile { get => _PresetRefererToFile ; set => _PresetRefererToFile = value ; }

        public YapDigiFiles.Enums.YapPresetStatusTypes PresetStatus { get => _PresetStatus ; set => _PresetStatus = value ; }

        public YapDataKeyboardTypeTypes PresetType { get => _PresetType ; set => _PresetType = value ; }

        public string SystemFile { get => _SystemFile ; set => _SystemFile = value ; }

        /// <summary>
        /// Delete only stores a flag; nothing in this class removes the key.
        /// </summary>
        public bool Delete { get => _Delete ; set => _Delete = value ; }
    }
}
