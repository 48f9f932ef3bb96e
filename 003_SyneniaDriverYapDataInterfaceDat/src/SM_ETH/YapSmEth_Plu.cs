/*
 * Describes one PLU record as an internal interface plus a mutable class with one field per
 * property and no logic beyond storage. Several values are also exposed in an integer form, held
 * in separate fields. The constructor creates only the two text-and-font lists. Every other field
 * starts at its CLR default, which leaves BarCodeDane and SymbolJednostki null, unlike the empty
 * strings YapSmEth_Device starts with.
 */
using System;
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
	#region INTERFACE

	/// <summary>
	/// Because the interface is internal, only code in the same assembly can read or build a PLU
	/// through this contract.
	/// </summary>
	internal interface IYapSmEth_Plu
	{
		int Akcja { get; set; }

		YapSmEth_EanTypes BarCodeTyp { get; set; }

		/// <summary>
		/// This is an int, so it holds whole numbers only, and this class does no scaling.
		/// </summary>
		int CenaJednostkowa { get; set; }

		/// <summary>
		/// The three CzyDrukowac flags and the day values PakowanoDnia, SpozycDoDnia and
		/// SprzedazDoDnia are stored independently. Setting a flag to false leaves its day value in
		/// place.
		/// </summary>
		bool CzyDrukowacPakowanoDnia { get; set; }

		bool CzyDrukowacSpozycDoDnia { get; set; }

		bool CzyDrukowacSprzedazDoDnia { get; set; }

		bool CzyWazony { get; set; }

		/// <summary>
		/// The barcode text is held apart from BarCodeTyp, and nothing here checks it against the
		/// chosen type or its length.
		/// </summary>
		string BarCodeDane { get; set; }

		/// <summary>
		/// Like the other enum properties, it starts at the enum's underlying value 0 on a new
		/// object.
		/// </summary>
		YapSmEth_LabelFormatTypes EtykietaTyp { get; set; }

		int GrupaNumer { get; set; }

		int KlawiszFunkcyjnyNumer { get; set; }

		List<IYapDataTextAndFont> NazwaLista { get; set; }

		/// <summary>
		/// It starts at 0 like every other int here, so a new record has no distinguishing number
		/// until one is assigned. Unlike YapSmEth_Device, there is no -1 marker.
		/// </summary>
		int NumerPlu { get; set; }

		/// <summary>
		/// NumerRysunku1 through NumerRysunku10 are ten separate int slots rather than a
		/// collection, each starting at 0. Adding a slot means extending the interface and the
		/// class together.
		/// </summary>
		int NumerRysunku1 { get; set; }

		int NumerRysunku2 { get; set; }

		int NumerRysunku3 { get; set; }

		int NumerRysunku4 { get; set; }

		int NumerRysunku5 { get; set; }

		int NumerRysunku6 { get; set; }

		int NumerRysunku7 { get; set; }

		int NumerRysunku8 { get; set; }

		int NumerRysunku9 { get; set; }

		int NumerRysunku10 { get; set; }

		int PakowanoDnia { get; set; }

		/// <summary>
		/// This TimeSpan starts as TimeSpan.Zero on a new object, which cannot be told apart from a
		/// time of midnight.
		/// </summary>
		TimeSpan PakowanoOGodzinie { get; set; }

		YapSmEth_RabatPrzekreslenieTypes RabatPrzekreslenieTyp { get; set; }

		/// <summary>
		/// Each of the two Rabat thresholds pairs a Prog with a ProgWartosc int. Both pairs start
		/// at 0, and nothing orders Rabat1Prog against Rabat2Prog.
		/// </summary>
		int Rabat1Prog { get; set; }

		int Rabat1ProgWartosc { get; set; }

		int Rabat2Prog { get; set; }

		int Rabat2ProgWartosc { get; set; }

		/// <summary>
		/// The start and end date and the start and end hour are four separate DateTime values, all
		/// DateTime.MinValue on a new object. This class does not combine a date with an hour or
		/// check that a start precedes its end.
		/// </summary>
		DateTime RabatDataRozpoczecia { get; set; }

		DateTime RabatDataZakonczenia { get; set; }

		DateTime RabatGodzinaRozpoczecia { get; set; }

		DateTime RabatGodzinaZakonczenia { get; set; }

		YapSmEth_RabatTypes RabatTyp { get; set; }

		List<IYapDataTextAndFont> SkladnikiLista { get; set; }

		int SpozycDoDnia { get; set; }

		int SprzedazDoDnia { get; set; }

		TimeSpan SprzedazDoGodziny { get; set; }

		string SymbolJednostki { get; set; }

		int TaraIlosc { get; set; }

		/// <summary>
		/// PakowanoOGodzinieAsInt and SprzedazDoGodzinyAsInt sit beside the TimeSpan properties
		/// PakowanoOGodzinie and SprzedazDoGodziny, and BarCodeTypAsInt sits beside BarCodeTyp. No
		/// setter updates its partner. So if only PakowanoOGodzinie is set to 08:30 on a new
		/// object, PakowanoOGodzinieAsInt still reads 0.
		/// </summary>
		int PakowanoOGodzinieAsInt { get; set; }

		int SprzedazDoGodzinyAsInt { get; set; }

		int BarCodeTypAsInt { get; set; }
		bool CzyDrukowacPakowanoOGodzinieCzasZWagi { get; set; }

	}

	#endregion INTERFACE

	#region OBJEKT

	internal class YapSmEth_Plu : IYapSmEth_Plu
	{
		public YapSmEth_Plu()
		{
			// Only these two lists are created here. Their setters store whatever reference they
			// are given, so a caller can replace a list with null or with a list shared with
			// another record.
			_NazwaLista = new List<IYapDataTextAndFont>();
			_SkladnikiLista = new List<IYapDataTextAndFont>();
		}

		#region IYapSmEth_Plu Members

		private int _Akcja;

		public int Akcja
		{
			get { return _Akcja; }
			set { _Akcja = value; }
		}

		private YapSmEth_EanTypes _BarCodeTyp;

		public YapSmEth_EanTypes BarCodeTyp
		{
			get { return _BarCodeTyp; }
			set { _BarCodeTyp = value; }
		}

		private int _CenaJednostkowa;

		public int CenaJednostkowa
		{
			get { return _CenaJednostkowa; }
			set { _CenaJednostkowa = value; }
		}

		private bool _CzyDrukowacPakowanoDnia;

		public bool CzyDrukowacPakowanoDnia
		{
			get { return _CzyDrukowacPakowanoDnia; }
			set { _CzyDrukowacPakowanoDnia = value; }
		}

		private bool _CzyDrukowacSpozycDoDnia;

		public bool CzyDrukowacSpozycDoDnia
		{
			get { return _CzyDrukowacSpozycDoDnia; }
			set { _CzyDrukowacSpozycDoDnia = value; }
		}

		private bool _CzyDrukowacSprzedazDoDnia;

		public bool CzyDrukowacSprzedazDoDnia
		{
			get { return _CzyDrukowacSprzedazDoDnia; }
			set { _CzyDrukowacSprzedazDoDnia = value; }
		}

		private bool _CzyDrukowacPakowanoOGodzinieCzasZWagi;

		public bool CzyDrukowacPakowanoOGodzinieCzasZWagi
		{
			get { return _CzyDrukowacPakowanoOGodzinieCzasZWagi; }
			set { _CzyDrukowacPakowanoOGodzinieCzasZWagi = value; }
		}

		private bool _CzyWazony;

		public bool CzyWazony
		{
			get { return _CzyWazony; }
			set { _CzyWazony = value; }
		}

		private string _BarCodeDane;

		public string BarCodeDane
		{
			get { return _BarCodeDane; }
			set { _BarCodeDane = value; }
		}

		private YapSmEth_LabelFormatTypes _EtykietaTyp;

		public YapSmEth_LabelFormatTypes EtykietaTyp
		{
			get { return _EtykietaTyp; }
			set { _EtykietaTyp = value; }
		}

		private int _GrupaNumer;

		public int GrupaNumer
		{
			get { return _GrupaNumer; }
			set { _GrupaNumer = value; }
		}

		private int _KlawiszFunkcyjnyNumer;

		public int KlawiszFunkcyjnyNumer
		{
			get { return _KlawiszFunkcyjnyNumer; }
			set { _KlawiszFunkcyjnyNumer = value; }
		}

		private List<IYapDataTextAndFont> _NazwaLista;

		public List<IYapDataTextAndFont> NazwaLista
		{
			get { return _NazwaLista; }
			set { _NazwaLista = value; }
		}

		private int _NumerPlu;

		public int NumerPlu
		{
			get { return _NumerPlu; }
			set { _NumerPlu = value; }
		}

		private int _NumerRysunku1;

		public int NumerRysunku1
		{
			get { return _NumerRysunku1; }
			set { _NumerRysunku1 = value; }
		}

		private int _NumerRysunku2;

		public int NumerRysunku2
		{
			get { return _NumerRysunku2; }
			set { _NumerRysunku2 = value; }
		}

		private int _NumerRysunku3;

		public int NumerRysunku3
		{
			get { return _NumerRysunku3; }
			set { _NumerRysunku3 = value; }
		}

		private int _NumerRysunku4;

		public int NumerRysunku4
		{
			get { return _NumerRysunku4; }
			set { _NumerRysunku4 = value; }
		}

		private int _NumerRysunku5;

		public int NumerRysunku5
		{
			get { return _NumerRysunku5; }
			set { _NumerRysunku5 = value; }
		}

		private int _NumerRysunku6;

		public int NumerRysunku6
		{
			get { return _NumerRysunku6; }
			set { _NumerRysunku6 = value; }
		}

		private int _NumerRysunku7;

		public int NumerRysunku7
		{
			get { return _NumerRysunku7; }
			set { _NumerRysunku7 = value; }
		}

		private int _NumerRysunku8;

		public int NumerRysunku8
		{
			get { return _NumerRysunku8; }
			set { _NumerRysunku8 = value; }
		}

		private int _NumerRysunku9;

		public int NumerRysunku9
		{
			get { return _NumerRysunku9; }
			set { _NumerRysunku9 = value; }
		}

		private int _NumerRysunku10;

		public int NumerRysunku10
		{
			get { return _NumerRysunku10; }
			set { _NumerRysunku10 = value; }
		}

		private int _PakowanoDnia;

		public int PakowanoDnia
		{
			get { return _PakowanoDnia; }
			set { _PakowanoDnia = value; }
		}

		private TimeSpan _PakowanoOGodzinie;

		public TimeSpan PakowanoOGodzinie
		{
			get { return _PakowanoOGodzinie; }
			set { _PakowanoOGodzinie = value; }
		}

		private YapSmEth_RabatPrzekreslenieTypes _RabatPrzekreslenieTyp;

		public YapSmEth_RabatPrzekreslenieTypes RabatPrzekreslenieTyp
		{
			get { return _RabatPrzekreslenieTyp; }
			set { _RabatPrzekreslenieTyp = value; }
		}

		private int _Rabat1Prog;

		public int Rabat1Prog
		{
			get { return _Rabat1Prog; }
			set { _Rabat1Prog = value; }
		}

		private int _Rabat1ProgWartosc;

		public int Rabat1ProgWartosc
		{
			get { return _Rabat1ProgWartosc; }
			set { _Rabat1ProgWartosc = value; }
		}

		private int _Rabat2Prog;

		public int Rabat2Prog
		{
			get { return _Rabat2Prog; }
			set { _Rabat2Prog = value; }
		}

		private int _Rabat2ProgWartosc;

		public int Rabat2ProgWartosc
		{
			get { return _Rabat2ProgWartosc; }
			set { _Rabat2ProgWartosc = value; }
		}

		private DateTime _RabatDataRozpoczecia;

		public DateTime RabatDataRozpoczecia
		{
			get { return _RabatDataRozpoczecia; }
			set { _RabatDataRozpoczecia = value; }
		}

		private DateTime _RabatDataZakonczenia;

		public DateTime RabatDataZakonczenia
		{
			get { return _RabatDataZakonczenia; }
			set { _RabatDataZakonczenia = value; }
		}

		private DateTime _RabatGodzinaRozpoczecia;

		public DateTime RabatGodzinaRozpoczecia
		{
			get { return _RabatGodzinaRozpoczecia; }
			set { _RabatGodzinaRozpoczecia = value; }
		}

		private DateTime _RabatGodzinaZakonczenia;

		public DateTime RabatGodzinaZakonczenia
		{
			get { return _RabatGodzinaZakonczenia; }
			set { _RabatGodzinaZakonczenia = value; }
		}

		private YapSmEth_RabatTypes _RabatTyp;

		public YapSmEth_RabatTypes RabatTyp
		{
			get { return _RabatTyp; }
			set { _RabatTyp = value; }
		}

		private List<IYapDataTextAndFont> _SkladnikiLista;

		public List<IYapDataTextAndFont> SkladnikiLista
		{
			get { return _SkladnikiLista; }
			set { _SkladnikiLista = value; }
		}

		private int _SpozycDoDnia;

		public int SpozycDoDnia
		{
			get { return _SpozycDoDnia; }
			set { _SpozycDoDnia = value; }
		}

		private int _SprzedazDoDnia;

		public int SprzedazDoDnia
		{
			get { return _SprzedazDoDnia; }
			set { _SprzedazDoDnia = value; }
		}

		private TimeSpan _SprzedazDoGodziny;

		public TimeSpan SprzedazDoGodziny
		{
			get { return _SprzedazDoGodziny; }
			set { _SprzedazDoGodziny = value; }
		}

		private string _SymbolJednostki;

		public string SymbolJednostki
		{
			get { return _SymbolJednostki; }
			set { _SymbolJednostki = value; }
		}

		private int _TaraIlosc;

		public int TaraIlosc
		{
			get { return _TaraIlosc; }
			set { _TaraIlosc = value; }
		}


		private int _PakowanoOGodzinieAsInt;

		public int PakowanoOGodzinieAsInt
		{
			get { return _PakowanoOGodzinieAsInt; }
			set { _PakowanoOGodzinieAsInt = value; }
		}


		private int _SprzedazDoGodzinyAsInt;

		public int SprzedazDoGodzinyAsInt
		{
			get { return _SprzedazDoGodzinyAsInt; }
			set { _SprzedazDoGodzinyAsInt = value; }
		}


		private int _BarCodeTypAsInt;

		public int BarCodeTypAsInt
		{
			get { return _BarCodeTypAsInt; }
			set { _BarCodeTypAsInt = value; }
		}
		#endregion IYapSmEth_Plu Members
	}

	#endregion OBJEKT
}
