/*
 * Holds three strings, DaneWej, DaneWyj and SemaforWyj, behind an internal interface. Each starts
 * as String.Empty through its field initializer, so the empty constructor adds nothing and a fresh
 * object never returns null for them.
 */
using System;

namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
	#region INTERFACE

	internal interface IYapSmEth_ConfigFile
	{
		string DaneWej { get; set; }
		string DaneWyj { get; set; }
		string SemaforWyj { get; set; }
	}

	#endregion INTERFACE

	#region OBJEKT

	internal class YapSmEth_ConfigFile : IYapSmEth_ConfigFile
	{
		public YapSmEth_ConfigFile()
		{
		}

		#region IYapSmEth_ConfigFile Members

		private string _DaneWej = String.Empty;

		public string DaneWej
		{
			get { return _DaneWej; }
			set { _DaneWej = value; }
		}

		private string _DaneWyj = String.Empty;

		public string DaneWyj
		{
			get { return _DaneWyj; }
			set { _DaneWyj = value; }
		}

		private string _SemaforWyj = String.Empty;

		public string SemaforWyj
		{
			get { return _SemaforWyj; }
			set { _SemaforWyj = value; }
		}

		#endregion IYapSmEth_ConfigFile Members
	}

	#endregion OBJEKT
}
