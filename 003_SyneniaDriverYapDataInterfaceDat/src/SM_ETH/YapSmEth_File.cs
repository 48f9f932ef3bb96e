/*
 * Collects what one SM_ETH data exchange carries: device and PLU lists, a playlist, a hashtable of
 * per-PLU playlists and a flexi barcode list. Alongside these are the action and data type enums,
 * a shop number, three integer parameters and a web service address. The class implements both the
 * generic IYapDataObjectFile and IYapSmEth_File, and DaneInterface always reports SM_ETH.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
	internal class YapSmEth_File : IYapDataObjectFile, IYapSmEth_File
	{
		/// <summary>
		/// Creates the device list, PLU list, playlist and hashtable so they start non-null.
		/// FlexiBarcodeList is not created here and stays null until assigned.
		/// </summary>
		public YapSmEth_File()
		{
			_DeviceList = new List<IYapSmEth_Device>();
			_PluList = new List<IYapSmEth_Plu>();
			_PlayList = new YapSmEth_PlayList();
			_PlayListForPlu = new Hashtable();
			_OdczytObrazkaDlaPLU = false;
		}

		#region IYapSmEth_File Members

		private List<IYapSmEth_Device> _DeviceList;

		public List<IYapSmEth_Device> DeviceList
		{
			get { return _DeviceList; }
			set { _DeviceList = value; }
		}

		private int _ParametrI;

		public int ParametrI
		{
			get { return _ParametrI; }
			set { _ParametrI = value; }
		}

		private int _ParametrT;

		public int ParametrT
		{
			get { return _ParametrT; }
			set { _ParametrT = value; }
		}

		private int _ParametrW;

		public int ParametrW
		{
			get { return _ParametrW; }
			set { _ParametrW = value; }
		}

		private List<IYapSmEth_Plu> _PluList;

		public List<IYapSmEth_Plu> PluList
		{
			get { return _PluList; }
			set { _PluList = value; }
		}

		private YapDataActionTypes _Polecenie;

		public YapDataActionTypes Polecenie
		{
			get { return _Polecenie; }
			set { _Polecenie = value; }
		}

		private YapDataTypes _Type;

		public YapDataTypes Type
		{
			get { return _Type; }
			set { _Type = value; }
		}

		/// <summary>
		/// -1 marks a shop number that has not been set.
		/// </summary>
		private int _SklepNumer = -1;

		public int SklepNumer
		{
			get { return _SklepNumer; }
			set { _SklepNumer = value; }
		}

		private string _YapNETWEBServiceAddress = "";

		public string YapNETWEBServiceAddress
		{
			get { return _YapNETWEBServiceAddress; }
			set { _YapNETWEBServiceAddress = value; }
		}

		public YapDataFileTypes DaneInterface
		{
			get { return YapDataFileTypes.SM_ETH; }
			// Writes are ignored, so the reported type cannot be changed.
			set { }
		}

		private IYapSmEth_PlayList _PlayList;

		public IYapSmEth_PlayList PlayList
		{
			get { return _PlayList; }
			set { _PlayList = value; }
		}

		/// <summary>
		/// The Hashtable is untyped, so its keys and values are plain objects and readers must cast
		/// them.
		/// </summary>
		private Hashtable _PlayListForPlu;

		public Hashtable PlayListForPlu
		{
			get { return _PlayListForPlu; }
			set { _PlayListForPlu = value; }
		}

		private bool _OdczytObrazkaDlaPLU;


		public bool OdczytObrazkaDlaPLU
		{
			get { return _OdczytObrazkaDlaPLU; }
			set { _OdczytObrazkaDlaPLU = value; }
		}

		private List<IYapNETFlexiBarcode> _FlexiBarcodeList;

		public List<IYapNETFlexiBarcode> FlexiBarcodeList
		{
			get { return _FlexiBarcodeList; }
			set { _FlexiBarcodeList = value; }
		}

		#endregion IYapSmEth_File Members
	}
}
