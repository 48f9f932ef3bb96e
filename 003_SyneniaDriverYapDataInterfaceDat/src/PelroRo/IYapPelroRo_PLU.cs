/*
 * Describes one PelroRo PLU. ReferenceCode is Int64 and PLUCode Int32, while Price is kept as a
 * string.
 */
using System;

namespace Synenia.Driver.YapDataInterface.DataObjects.PelroRo
{
	/// <summary>
	/// Interfejs klasy YapPelroRo_PLU
	/// </summary>
	internal interface IYapPelroRo_PLU
	{
		Int64 ReferenceCode { get; set; }
		Int32 PLUCode { get; set; }
		String Name { get; set; }
		String Price { get; set; }
	}
}
