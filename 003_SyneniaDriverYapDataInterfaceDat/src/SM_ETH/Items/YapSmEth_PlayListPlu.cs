/*
 * Wraps one PLU string for a playlist, and the constructor sets it to an empty string so it starts
 * non-null.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items
{
    class YapSMEth_PlayListPlu : IYapSMEth_PlayListPlu
    {
        public YapSMEth_PlayListPlu()
        {
            PLU = "";
        }

        #region IYapSMEth_PlayListPlu Members

        private string _PLU;

        public string PLU
        {
            get { return _PLU; }
            set { _PLU = value;  }
        }
        #endregion
    }
}
