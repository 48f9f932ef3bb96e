/*
 * Holds one device's settings as read from the device XML file. The defaults mark an unset device:
 * Id -1, empty strings, false flags and the enum's zero value for Interface. The controller checks
 * Id and Address for duplicates and pings Address when OnLine is true.
 */
using Synenia.Driver.YapDataInterface.Enums;
using System;

namespace Synenia.Driver.YapDataInterface.DataObjects.PelroRo
{
	internal class YapPelroRo_Device : IYapPelroRo_Device
	{
		Int32 _Id = -1;
		String _Address = String.Empty;
		String _Model = String.Empty;
		String _Description = String.Empty;
		Boolean _DeleteBlankLine = false;
		Boolean _OnLine = false;
		YapDeviceInterfaceType _Interface = new YapDeviceInterfaceType();


		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		public String Address
		{
			get { return _Address; }
			set { _Address = value; }
		}
		public String Model
		{
			get { return _Model; }
			set { _Model = value; }
		}
		public String Description
		{
			get { return _Description; }
			set { _Description = value; }
		}
		public Boolean DeleteBlankLine
		{
			get { return _DeleteBlankLine; }
			set { _DeleteBlankLine = value; }
		}
		public Boolean OnLine
		{
			get { return _OnLine; }
			set { _OnLine = value; }
		}
		public YapDeviceInterfaceType Interface
		{
			get { return _Interface; }
			set { _Interface = value; }
		}
	}
}
