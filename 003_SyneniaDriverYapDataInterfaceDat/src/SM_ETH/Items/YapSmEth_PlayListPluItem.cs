/*
 * Pairs an HTML file name and a video file name with a list of PLU entries. Field initializers
 * start both names and the list empty, so no constructor is needed.
 */
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items
{
    class YapSmEth_PlayListPLUItem : IYapSmEth_PlayListPLUItem
    {

        #region IYapSmEth_PlayListPLUItem Members

        private string _HtmlFile = "";

        public string HtmlFile
        {
            get { return _HtmlFile; }
            set { _HtmlFile = value;  }
        }

        /// <summary>
        /// The getter returns the list itself, so callers add entries to it in place.
        /// </summary>
        private List<IYapSMEth_PlayListPlu> _PluList = new List<IYapSMEth_PlayListPlu>();

        public List<IYapSMEth_PlayListPlu> PluList
        {
            get { return _PluList; }
            set { _PluList = value; }
        }

        private string _VideoFile = "";

        public string VideoFile
        {
            get { return _VideoFile; }
            set { _VideoFile = value; }
        }

        #endregion
    }
}
