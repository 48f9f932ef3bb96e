/*
 * Holds one second name as a list of text lines with fonts. With no constructor, field
 * initializers set SecondNameNumber to -1 and create an empty list.
 */
using System.Collections.Generic ;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET {
    internal class YapNetSecondName : IYapNETSecondName {
        public int SecondNameNumber { get => _SecondNameNumber ; set => _SecondNameNumber = value ; }

        public List<IYapDataTextAndFont> TextLineList { get => _TextLineList ; set => _TextLineList = value ; }

        private int _SecondNameNumber = - 1 ;

        private List<IYapDataTextAndFont> _TextLineList = new List<IYapDataTextAndFont>() ;
    }
}
