/*
 * Holds the connection settings of one device behind an internal interface: an address and TCP
 * port, FTP command and data port settings, and FTP active-mode address settings. It also holds
 * identifiers, a name, a firmware string and the DeleteBlankLine flag. The constructor assigns
 * every field, so a new device reads as empty strings, false flags and -1 ids. Ports are kept as
 * text and are not parsed here, so an unset port is an empty string rather than a number.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
	#region INTERFACE

	internal interface IYapSmEth_Device
	{
		string Adres { get; set; }
		bool DeleteBlankLine { get; set; }
		string FtpActiveModeGetExternalIPAddressUrl { get; set; }
		string FtpActiveModeIPAddress { get; set; }
		bool FtpActiveModeIPAddressAutoMode { get; set; }
		string FTPCommandPort { get; set; }
		/// <summary>
		/// FTPDataPortMAX and FTPDataPortMIN are separate strings, and this class never compares
		/// them.
		/// </summary>
		string FTPDataPortMAX { get; set; }
		string FTPDataPortMIN { get; set; }

		int ID { get; set; }
		int MovieID { get; set; }
		string Nazwa { get; set; }
		string TCPPort { get; set; }
		string Firmware { get; set; }
	}

	#endregion INTERFACE

	#region OBJEKT

	internal class YapSmEth_Device : IYapSmEth_Device
	{
		public YapSmEth_Device()
		{
			_Adres = string.Empty;
			_DeleteBlankLine = false;
			_FtpActiveModeGetExternalIPAddressUrl = string.Empty;
			_FtpActiveModeIPAddress = string.Empty;
			_FtpActiveModeIPAddressAutoMode = false;
			_FTPCommandPort = string.Empty;
			_FTPDataPortMAX = string.Empty;
			_FTPDataPortMIN = string.Empty;
			// ID and MovieID start at -1 rather than 0, so a device that was never given an id can
			// be told apart from one whose id is 0.
			_ID = -1;
			_Nazwa = string.Empty;
			_TCPPort = string.Empty;
			_MovieID = -1;
			// This empty literal is the same value that string.Empty gives the other strings.
			_Firmware = "";
		}

		#region IYapSmEth_Device Members

		private string _Adres;

		public string Adres
		{
			get { return _Adres; }
			set { _Adres = value; }
		}

		private bool _DeleteBlankLine;

		public bool DeleteBlankLine
		{
			get { return _DeleteBlankLine; }
			set { _DeleteBlankLine = value; }
		}

		private string _FtpActiveModeGetExternalIPAddressUrl;

		public string FtpActiveModeGetExternalIPAddressUrl
		{
			get { return _FtpActiveModeGetExternalIPAddressUrl; }
			set { _FtpActiveModeGetExternalIPAddressUrl = value; }
		}

		private string _FtpActiveModeIPAddress;

		public string FtpActiveModeIPAddress
		{
			get { return _FtpActiveModeIPAddress; }
			set { _FtpActiveModeIPAddress = value; }
		}

		private bool _FtpActiveModeIPAddressAutoMode;

		public bool FtpActiveModeIPAddressAutoMode
		{
			get { return _FtpActiveModeIPAddressAutoMode; }
			set { _FtpActiveModeIPAddressAutoMode = value; }
		}

		private string _FTPCommandPort;

		public string FTPCommandPort
		{
			get { return _FTPCommandPort; }
			set { _FTPCommandPort = value; }
		}

		private string _FTPDataPortMAX;

		public string FTPDataPortMAX
		{
			get { return _FTPDataPortMAX; }
			set { _FTPDataPortMAX = value; }
		}

		private string _FTPDataPortMIN;

		public string FTPDataPortMIN
		{
			get { return _FTPDataPortMIN; }
			set { _FTPDataPortMIN = value; }
		}

		private int _ID;

		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private int _MovieID;

		public int MovieID
		{
			get { return _MovieID; }
			set { _MovieID = value; }
		}

		private string _Nazwa;

		public string Nazwa
		{
			get { return _Nazwa; }
			set { _Nazwa = value; }
		}

		private string _TCPPort;

		public string TCPPort
		{
			get { return _TCPPort; }
			set { _TCPPort = value; }
		}

		private string _Firmware;

		public string Firmware
		{
			get { return _Firmware; }
			set { _Firmware = value; }
		}

		#endregion IYapSmEth_Device Members
	}

	#endregion OBJEKT
}
