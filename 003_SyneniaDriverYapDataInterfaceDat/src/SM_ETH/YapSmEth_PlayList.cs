/*
 * Groups a device id with three playlists: full-screen items, context-screen items and per-PLU
 * items. Field initializers start every list empty and DeviceID as an empty string, so a fresh
 * playlist can be iterated at once. The setters swap whole list references rather than copying
 * contents.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
    class YapSmEth_PlayList : IYapSmEth_PlayList
    {

        #region IYapSmEth_PlayList Members

        private  List<IYapSmEth_PlayListScreenItem> _ContextScreenPlayList = new List<IYapSmEth_PlayListScreenItem>();

        public List<IYapSmEth_PlayListScreenItem> ContextScreenPlayList
        {
            get { return _ContextScreenPlayList; }
            set { _ContextScreenPlayList = value; }
        }

        private string _DeviceID = "";

        public string DeviceID
        {
            get { return _DeviceID; }
            set { _DeviceID = value; }
        }

        private List<IYapSmEth_PlayListScreenItem> _FullScreenPlayList = new List<IYapSmEth_PlayListScreenItem>();

        public List<IYapSmEth_PlayListScreenItem> FullScreenPlayList
        {
            get { return _FullScreenPlayList; }
            set { _FullScreenPlayList = value;  }
        }

        /// <summary>
        /// Each entry ties media file names to a list of PLU strings, in the form
        /// YapSmEth_PlayListPLUItem stores them.
        /// </summary>
        private List<IYapSmEth_PlayListPLUItem> _PluPlayListList = new List<IYapSmEth_PlayListPLUItem>();

        public List<IYapSmEth_PlayListPLUItem> PluPlayListList
        {
            get { return _PluPlayListList; }
            set { _PluPlayListList = value; }
        }

        #endregion
    }
}
