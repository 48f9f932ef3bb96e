/*
 * Describes one label format: its number, name, size, gap, back-feed and pre-print settings, and
 * the list of items printed on it. The constructor sets the numeric settings to the string "0",
 * enables back feed and creates an empty item list for the instance.
 */
using System.Collections.Generic ;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items ;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET {
    internal class YapNETLabel : IYapNETLabel {
        public YapNETLabel() {
            _LabelNumber = "" ;
            _Width = "0" ;
            _Height = "0" ;
            _GAP = "0" ;
            _Name = "" ;
            _BackFeed = "0" ;
            _UseBackFeed = true ;
            _PrePrint = "0" ;
            _ItemsList = new List<IYapNETLabelItem>() ;
        }

        private string _Height ;

        private List<IYapNETLabelItem> _ItemsList ;

        private string _LabelNumber = "" ;

        private string _Width ;

        /// <summary>
        /// Width, Height, GAP, BackFeed and PrePrint hold numbers as text. Nothing here parses
        /// them, so any string set is kept.
        /// </summary>
        private string _GAP;

        private string _Name ;

        private string _BackFeed ;

        private bool _UseBackFeed ;

        private string _PrePrint ;

        public string Height { get => _Height ; set => _Height = value ; }

        /// <summary>
        /// The setter swaps the whole list reference, so a caller still holding the old list no
        /// longer edits this label. Setting null leaves ItemsList null.
        /// </summary>
        public List<IYapNETLabelItem> ItemsList { get => _ItemsList ; set => _ItemsList = value ; }

        public string LabelNumber { get => _LabelNumber ; set => _LabelNumber = value ; }

        public string Width { get => _Width ; set => _Width = value ; }

        public string GAP { get => _GAP ; set => _GAP = value ; }

        public string Name { get => _Name ; set => _Name = value ; }

        public string BackFeed { get => _BackFeed ; set => _BackFeed = value ; }

        public string PrePrint { get => _PrePrint ; set => _PrePrint = value ; }

        public bool UseBackFeed { get => _UseBackFeed ; set => _UseBackFeed = value ; }
    }
}
