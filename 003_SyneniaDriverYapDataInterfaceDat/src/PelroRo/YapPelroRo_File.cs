using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using System;
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.PelroRo
{
	/// <summary>
	/// Dane_Obiekt do obsługi plików inteface dla sklepów Syvadex Merlin.
	/// </summary>
	internal class YapPelroRo_File : IYapDataObjectFile, IYapPelroRo_File
	{
		/// <summary>
		/// Defaults to PLU; the controller overwrites it from the argument count.
		/// </summary>
		private YapDataTypes _Type=YapDataTypes.PLU;
		private YapDataActionTypes _Polecenie;
		/// <summary>
		/// Globalna lista urządzeń
		/// </summary>
		private IList<IYapPelroRo_Device> _DeviceList;

		/// <summary>
		/// Globalna lista PLU
		/// </summary>
		private IList<IYapPelroRo_PLU> _PLUList;
		/// <summary>
		/// Plik konfiguracyjny urządzeń.
		/// </summary>
		private String _FileDevices;
		/// <summary>
		/// Plik wejściowy definicji artykułów.
		/// </summary>
		private String _FileArticle;
		/// <summary>
		/// Plik wejściowy definicji referencji.
		/// </summary>
		private String _FileReferences;

		/// <summary>
		/// Stays empty until a FlexiBarcode import succeeds.
		/// </summary>
		private List<IYapNETFlexiBarcode> _FlexiBarcodeList ;

		#region public properties
		/// <summary>
		/// The lists are created here so the import code can call Clear and Add without null
		/// checks.
		/// </summary>
		public YapPelroRo_File()
		{
			_DeviceList = new List<IYapPelroRo_Device>();
			_PLUList = new List<IYapPelroRo_PLU>();
			_FlexiBarcodeList = new List<IYapNETFlexiBarcode>();
		}

		public YapDataFileTypes DaneInterface
		{
			get { return YapDataFileTypes.PelroRo_V1; }
		}
		public YapDataActionTypes Polecenie
		{
			get { return _Polecenie; }
			set { _Polecenie = value; }
		}
		/// <summary>
		/// Plik konfiguracyjny urządzeń.
		/// </summary>
		public String FileDevices
		{
			get { return _FileDevices; }
			set { _FileDevices = value; }
		}
		/// <summary>
		/// Plik wejściowy definicji artykułów.
		/// </summary>
		public String FileArticle
		{
			get { return _FileArticle; }
			set { _FileArticle = value; }
		}
		/// <summary>
		/// Plik wejściowy definicji referencji.
		/// </summary>
		public String FileReferences
		{
			get { return _FileReferences; }
			set { _FileReferences = value; }
		}
		/// <summary>
		/// Lista definicji urządzeń.
		/// </summary>
		public IList<IYapPelroRo_Device> DeviceList
		{
			get { return _DeviceList; }
			set { _DeviceList = value; }
		}
		/// <summary>
		/// Lista definicji PLU.
		/// </summary>
		public IList<IYapPelroRo_PLU> PLUList
		{
			get { return _PLUList; }
			set { _PLUList = value; }
		}

		public YapDataTypes Type
		{
			get { return _Type; }
			set { _Type = value; }
		}

		public List<IYapNETFlexiBarcode> FlexiBarcodeList
		{
			get { return _FlexiBarcodeList; }
			set { _FlexiBarcodeList = value; }
		}
		#endregion

	}
}
