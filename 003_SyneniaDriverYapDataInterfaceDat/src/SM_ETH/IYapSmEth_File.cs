/*
 * Bundles the contents of an SM_ETH file: device and PLU lists, three int parameters, a shop
 * number, a web service address, a playlist, a per-PLU playlist table, FlexiBarcode entries, and
 * the command, data type and file format enums.
 */
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
	/// <summary>
	/// Interfejs klasy YapSmEth_File
	/// </summary>
	internal interface IYapSmEth_File
	{
		List<IYapSmEth_Device> DeviceList { get; set; }
		int ParametrI { get; set; }
		int ParametrT { get; set; }
		int ParametrW { get; set; }
		List<IYapSmEth_Plu> PluList { get; set; }
		YapDataActionTypes Polecenie { get; set; }
		YapDataTypes Type { get; set; }
		int SklepNumer { get; set; }
		string YapNETWEBServiceAddress { get; set; }
		YapDataFileTypes DaneInterface { get; set; }
		IYapSmEth_PlayList PlayList { get; set; }
		/// <summary>
		/// This is a non-generic Hashtable, so keys and values are object and readers must cast
		/// them. The interface states neither type.
		/// </summary>
		Hashtable PlayListForPlu { get; set; }
		bool OdczytObrazkaDlaPLU { get; set; }
		List<IYapNETFlexiBarcode> FlexiBarcodeList { get; set; }
	}
}
