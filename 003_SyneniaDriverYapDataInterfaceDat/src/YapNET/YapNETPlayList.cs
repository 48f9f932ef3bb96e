/*
 * Holds one playlist entry: playlist and file numbers, video and HTML file names, a start and end
 * date, a delay and a name. The numbers start at -1, and the file names and name start empty.
 */
using System ;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET {
    internal class YapNETPlayList : IYapNETPlayList {
        private int _PlaylistNumber ;

        private int _FileNumber ;

        private string _VideoFile ;

        private string _HtmlFile ;

        private string _StartDateTime ;

        private string _EndDateTime ;

        private int _Delay ;

        private string _Name ;

        public YapNETPlayList() {
            _PlaylistNumber = -1 ;
            _FileNumber = -1 ;
            _VideoFile = "" ;
            _HtmlFile = "" ;
            // Both dates are formatted from the local clock at construction as a four-digit year,
            // month and day joined by hyphens, so a new entry starts and ends on the day it was
            // created. The setters accept any string without parsing it.
            _StartDateTime = DateTime.Now.ToString( "yyyy-MM-dd" ) ;
            _EndDateTime = DateTime.Now.ToString( "yyyy-MM-dd" ) ;
            _Delay = -1 ;
            _Name = "" ;
        }

        public int PlaylistNumber { get => _PlaylistNumber ; set => _PlaylistNumber = value ; }

        public int FileNumber { get => _FileNumber ; set => _FileNumber = value ; }

        public string VideoFile { get => _VideoFile ; set => _VideoFile = value ; }

        public string HtmlFile { get => _HtmlFile ; set => _HtmlFile = value ; }

        public string EndDateTime { get => _EndDateTime ; set => _EndDateTime = value ; }

        public string StartDateTime { get => _StartDateTime ; set => _StartDateTime = value ; }

        public int Delay { get => _Delay ; set => _Delay = value ; }

        public string Name { get => _Name ; set => _Name = value ; }
    }
}
