using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Data.SolnonexTable
{
	/// <summary>
	/// The base class for all database table entries.
	/// </summary>
	public abstract class TableRecord
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		protected TableRecord()
		{
		}
	}

	/// <summary>
	/// A class for encapsulating a link record found in the database.
	/// </summary>
	public class LinkRecord : TableRecord
	{
		/// <summary>
		/// The SOLNONEX Address.
		/// </summary>
		public SolnonexAddress Address
		{
			get{return address;}
			set{address= value;}
		}
		
		/// <summary>
		/// The containing site number.
		/// </summary>
		public int SiteNo
		{
			get{return siteNo;}
			set{siteNo = value;}
		}
		/// <summary>
		/// A new record has a default address rather than null.
		/// </summary>
		private SolnonexAddress address = new SolnonexAddress();
		private int siteNo = 0;
	}
}
