using System;

namespace Synenia.Driver.YapDataInterface.DataObjects.PelroRo
{
	internal sealed class YapPelroRo_PLU : IYapPelroRo_PLU
	{
		/// <summary>
		/// Holds one PLU record built from a reference line and filled by a matching article line.
		/// Name and Price stay as raw fixed-width text. The -1 and empty defaults mark unset
		/// values, and the controller keeps only records whose Name and Price are non-empty.
		/// </summary>
		private Int64 _ReferenceCode=-1;
		private Int32 _PLUCode=-1;
		private String _Name=String.Empty;
		private String _Price=String.Empty;
		
		#region Properties
		public Int64 ReferenceCode
		{
			get { return _ReferenceCode; }
			set { _ReferenceCode = value; }
		}
		public Int32 PLUCode
		{
			get { return _PLUCode; }
			set { _PLUCode = value; }
		}
		public String Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		public String Price
		{
			get { return _Price; }
			set { _Price = value; }
		}
		#endregion
		
		#region public functions
		public YapPelroRo_PLU()
		{ }
		#endregion
	}
}
