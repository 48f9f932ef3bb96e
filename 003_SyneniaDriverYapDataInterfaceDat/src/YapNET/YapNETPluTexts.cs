/*
 * Holds one numbered text block as a list of texts with fonts. The constructor creates an empty
 * list and sets TextNumber to -1, assigning both through the properties.
 */
using System.Collections.Generic ;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET {
    internal class YapNETPluTexts : IYapNETPluTexts {
        private List<IYapDataTextAndFont> _TextList ;

        private int _TextNumber ;

        public YapNETPluTexts() {
            TextList = new List<IYapDataTextAndFont>() ;
            TextNumber = - 1 ;
        }

        public List<IYapDataTextAndFont> TextList { get => _TextList ; set => _TextList = value ; }

        public int TextNumber { get => _TextNumber ; set => _TextNumber = value ; }
    }
}
