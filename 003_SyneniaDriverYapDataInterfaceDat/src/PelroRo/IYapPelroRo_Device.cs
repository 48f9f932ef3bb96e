/*
 * Declares an internal PelroRo device: an int Id, address, model and description strings, two bool
 * flags, and an Interface whose enum members are Unknown (0) and TCP.
 */
using System;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.PelroRo
{
	/// <summary>
	/// Interfejs klasy YapPelroRo_Device
	/// </summary>
	internal interface IYapPelroRo_Device
	{
		int Id { get; set; }
		String Address { get; set; }
		String Model { get; set; }
		String Description { get; set; }
		Boolean DeleteBlankLine { get; set; }
		Boolean OnLine { get; set; }
		YapDeviceInterfaceType Interface { get; set; }
	}
}
