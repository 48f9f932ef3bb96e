/*
 * Describes one logged operation as a plain mutable record, exposed through the public
 * IYapLogStatus while the implementing class stays internal. The record carries paired id-and-text
 * fields for an error, a data area and a command, along with a timestamp, a file name, a position
 * and a device id and name. Construction runs Inicjuj, which gives every field a known starting
 * value, so no string property reads as null until a caller assigns null. Properties store
 * whatever they are given, and nothing checks the ids against the codes listed in the summaries.
 */
using System;

namespace Synenia.Driver.YapDataInterface.DataObjects.LogStatus
{
	#region INTERFACE

	public interface IYapLogStatus
	{
		int BladID { get; set; }
		string BladOpis { get; set; }

		/// <summary>
		/// Id obszaru danych
		/// -1 - Błędny
		/// 1  - WEJ
		/// 2  - WYJ
		/// </summary>
		int DaneTypID { get; set; }

		string DaneTypOpis { get; set; }

		DateTime DataCzas { get; set; }

		string PlikNazwa { get; set; }

		/// <summary>
		/// Id polecenia
		/// -1 - Błędny
		/// 1 - Odczyt
		/// 2 - Zapis
		/// </summary>
		int PolecenieID { get; set; }

		string PolecenieOpis { get; set; }

		int Pozycja { get; set; }

		string UrzadzenieID { get; set; }

		string UrzadzenieNazwa { get; set; }
	}

	#endregion INTERFACE

	#region OBJEKT

	internal class YapLogStatus : IYapLogStatus
	{
		public YapLogStatus()
		{
			Inicjuj();
		}

		#region IYapLogStatus Members

		private int _BladID;

		public int BladID
		{
			get { return _BladID; }
			set { _BladID = value; }
		}

		private string _BladOpis;

		public string BladOpis
		{
			get { return _BladOpis; }
			set { _BladOpis = value; }
		}

		/// <summary>
		/// Id obszaru danych
		/// -1 - Błędny
		/// 1  - WEJ
		/// 2  - WYJ
		/// </summary>
		private int _DaneTypID;

		public int DaneTypID
		{
			get { return _DaneTypID; }
			set { _DaneTypID = value; }
		}

		private string _DaneTypOpis;

		public string DaneTypOpis
		{
			get { return _DaneTypOpis; }
			set { _DaneTypOpis = value; }
		}

		private DateTime _DataCzas;

		public DateTime DataCzas
		{
			get { return _DataCzas; }
			set { _DataCzas = value; }
		}

		private string _PlikNazwa;

		public string PlikNazwa
		{
			get { return _PlikNazwa; }
			set { _PlikNazwa = value; }
		}

		/// <summary>
		/// Id polecenia
		/// -1 - Błędny
		/// 1 - Odczyt
		/// 2 - Zapis
		/// </summary>
		private int _PolecenieID;

		public int PolecenieID
		{
			get { return _PolecenieID; }
			set { _PolecenieID = value; }
		}

		private string _PolecenieOpis;

		public string PolecenieOpis
		{
			get { return _PolecenieOpis; }
			set { _PolecenieOpis = value; }
		}

		private int _Pozycja;

		public int Pozycja
		{
			get { return _Pozycja; }
			set { _Pozycja = value; }
		}

		private string _UrzadzenieID;

		public string UrzadzenieID
		{
			get { return _UrzadzenieID; }
			set { _UrzadzenieID = value; }
		}

		private string _UrzadzenieNazwa;

		public string UrzadzenieNazwa
		{
			get { return _UrzadzenieNazwa; }
			set { _UrzadzenieNazwa = value; }
		}

		#endregion IYapLogStatus Members

		/// <summary>
		/// Private and called only from the constructor. Integer fields get -1 as the unset marker,
		/// which for DaneTypID and PolecenieID is also the value the summaries call Błędny.
		/// </summary>
		private void Inicjuj()
		{
			_BladID = -1;
			_BladOpis = string.Empty;
			_DaneTypID = -1;
			_DaneTypOpis = string.Empty;
			// This is the local clock time at construction, so a record filled in later still
			// carries its creation time unless DataCzas is assigned.
			_DataCzas = DateTime.Now;
			_PlikNazwa = string.Empty;
			_PolecenieID = -1;
			_PolecenieOpis = string.Empty;
			_Pozycja = -1;
			_UrzadzenieID = string.Empty;
			_UrzadzenieNazwa = string.Empty;
		}
	}

	#endregion OBJEKT
}
