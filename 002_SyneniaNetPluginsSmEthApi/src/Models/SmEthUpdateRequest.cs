/*
 * Root XML payload: a shop number plus the SmEthPlu entries sent.
 */
using System.Collections.Generic;

namespace Synenia.Net.Plugins.SmEth.Api.Models
{
    public class SmEthUpdateRequest
    {
        public int ShopNumber { get; set; }
        public List<SmEthPlu> Plus { get; set; }
    }
}
