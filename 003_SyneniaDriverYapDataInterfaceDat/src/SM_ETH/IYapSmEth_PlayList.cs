/*
 * Internal SM_ETH form of a playlist: a device ID with a context-screen list and a full-screen
 * list of screen items, and a list of PLU items.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
	/// <summary>
	/// Interfejs klasy YapSmEth_PlayList
	/// </summary>
	internal interface IYapSmEth_PlayList
	{
		List<IYapSmEth_PlayListScreenItem> ContextScreenPlayList { get; set; }
		string DeviceID { get; set; }
		List<IYapSmEth_PlayListScreenItem> FullScreenPlayList { get; set; }
		List<IYapSmEth_PlayListPLUItem> PluPlayListList { get; set; }
	}
}
