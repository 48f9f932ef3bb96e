/*
 * Holds one PelroRo data file: three file name strings, a device list and a PLU list, plus the
 * command, data type and FlexiBarcode list it shares with YapNET.
 */
using System;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.PelroRo
{
	/// <summary>
	/// Interfejs klasy YapPelroRo_File
	/// </summary>
	internal interface IYapPelroRo_File
	{
		/// <summary>
		/// DaneInterface is get-only here, so the implementing class sets the file format itself.
		/// </summary>
		YapDataFileTypes DaneInterface { get; }
		YapDataActionTypes Polecenie { get; set; }
		String FileDevices { get; set; }
		String FileArticle { get; set; }
		String FileReferences { get; set; }
		IList<IYapPelroRo_Device> DeviceList { get; set; }
		IList<IYapPelroRo_PLU> PLUList { get; set; }
		YapDataTypes Type { get; set; }
		List<IYapNETFlexiBarcode> FlexiBarcodeList { get; set; }
	}
}
