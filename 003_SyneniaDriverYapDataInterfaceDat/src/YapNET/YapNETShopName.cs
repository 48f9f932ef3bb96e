/*
 * Holds one shop name as a list of text lines with fonts. With no constructor, field initializers
 * set ShopNameNumber to -1 and create an empty list.
 */
using System.Collections.Generic ;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET {
    internal class YapNETShopName : IYapNETShopName {
        public int ShopNameNumber { get => _ShopNameNumber ; set => _ShopNameNumber = value ; }

        public List<IYapDataTextAndFont> TextLineList { get => _TextLineList ; set => _TextLineList = value ; }

        private int _ShopNameNumber = - 1 ;

        private List<IYapDataTextAndFont> _TextLineList = new List<IYapDataTextAndFont>() ;
    }
}
