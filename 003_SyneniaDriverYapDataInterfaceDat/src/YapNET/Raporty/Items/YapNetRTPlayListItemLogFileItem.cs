/*
 * Holds one entry of a playlist log report: log and scale numbers, a file name, a log time, a
 * duration, a count and two enum values for result and screen. Each value sits behind a get/set
 * property over a private field, with no checks. The sealed class implements the item interface
 * used by the Items list of YapNETRTPlayListLogFile.
 */
using System; using DateTime = System.DateTime;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items
{
    public sealed class YapNetRTPlayListItemLogFileItem:IYapNetRTPlayListItemLogFileItem
    {
        public YapNetRTPlayListItemLogFileItem()
        {
            // This constructor writes through the properties rather than the fields. The setters
            // only store the value, so the effect is the same. Every integer starts at -1,
            // FileName starts empty and LogDateTime starts at DateTime.MinValue, and these values
            // mark an entry not yet filled.
            LogNumber = -1;
            ScaleNumber = -1;
            FileName = "";
            LogDateTime = DateTime.MinValue;
            Duration = -1;
            // Result starts at Unknown, but Screen starts at WaitingInPlay, which is a named state
            // rather than an unknown marker. An unfilled Screen therefore reads the same as one
            // set to WaitingInPlay.
            Result = YapPlaylistLogStatusResultTypes.Unknown;
            Screen = YapPlaylistLogStatusScreenTypes.WaitingInPlay;
            Count = -1;

        }
        
        private int _Count;
        public int Count
        {
            get
            {
                return _Count;
            }
            set
            {
                _Count = value;
            }
        }
        
        private int _Duration;
        public int Duration
        {
            get
            {
                return _Duration;
            }
            set
            {
                _Duration = value;
            }
        }
        
        private string _FileName;
        public string FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                _FileName = value;
            }
        }
        
        private DateTime _LogDateTime;
        public DateTime LogDateTime
        {
            get
            {
                return _LogDateTime;
            }
            set
            {
                _LogDateTime = value;
            }
        }
        
        private int _LogNumber;
        public int LogNumber
        {
            get
            {
                return _LogNumber;
            }
            set
            {
                _LogNumber = value;
            }
        }
        
        private YapPlaylistLogStatusResultTypes _Result;
        public YapPlaylistLogStatusResultTypes Result
        {
            get
            {
                return _Result;
            }
            set
            {
                _Result = value;
            }
        }
        
        private int _ScaleNumber;
        public int ScaleNumber
        {
            get
            {
                return _ScaleNumber;
            }
            set
            {
                _ScaleNumber = value;
            }
        }
        
        private YapPlaylistLogStatusScreenTypes _Screen;
        public YapPlaylistLogStatusScreenTypes Screen
        {
            get
            {
                return _Screen;
            }
            set
            {
                _Screen = value;
            }
        }
    }
}
