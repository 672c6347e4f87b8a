using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Data.SolnonexTable
{
	/// <summary>
	/// A class for encapsulating an AHS Record.
	/// </summary>
	public class AhsRecord : TableRecord
	{
		/// <summary>
		/// Asid is an int while Hsid is a ushort.
		/// </summary>
		public int Asid
		{
			get{return asid;}
			set{asid= value;}
		}

		public ushort Hsid
		{
			get{return hsid;}
			set{hsid = value;}
		}
		/// <summary>
		/// The containing site number.
		/// </summary>
		public int SiteNo
		{
			get{return siteNo;}
			set{siteNo= value;}
		}
		private int asid = 0;
		private ushort hsid = 0;
		private int siteNo = 0;
	}
}
