/*
 * Holds one screen playlist entry: a video or HTML file name, a file number, a start and end time
 * and a delay. All state comes from field initializers, since the class has no constructor.
 */
using System;

namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items
{
    class YapSmEth_PlayListScreenItem : IYapSmEth_PlayListScreenItem
    {
        /// <summary>
        /// DateTime.MinValue in both times and -1 in FileNumber mark values not yet set.
        /// </summary>
        private DateTime _EndDateTime = DateTime.MinValue;

        private int _FileNumber = -1;

        private string _HtmlFile = "";

        private DateTime _StartDateTime = DateTime.MinValue;

        private string _VideoFile = "";

        /// <summary>
        /// Delay starts at 1000 and keeps that value unless a caller assigns another one.
        /// </summary>
        private int _Delay = 1000;

        #region IYapSmEth_PlayListScreenItem Members

        public int Delay
        {
            get { return _Delay; }
            set { _Delay = value; }
        }


        public string VideoFile
        {
            get { return _VideoFile; }
            set { _VideoFile = value; }
        }


        public DateTime StartDateTime
        {
            get { return _StartDateTime; }
            set { _StartDateTime = value; }
        }

        public string HtmlFile
        {
            get { return _HtmlFile; }
            set { _HtmlFile = value; }
        }

        public int FileNumber
        {
            get { return _FileNumber; }
            set { _FileNumber = value; }
        }


        public DateTime EndDateTime
        {
            get { return _EndDateTime; }
            set { _EndDateTime = value; }
        }

        #endregion
    }
}
