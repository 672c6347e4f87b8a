/*
 * Holds a remote site's HSID, name and number as a serializable, cloneable value. ToString shows
 * only the name, and Clone copies all three values into a new instance.
 */
using System;
using System.Text;

namespace Ralvotor.Dalbenia.Networking
{
	[Serializable]
	public class DalbeniaRemoteSite : ICloneable
	{
		#region Fields
		private ushort hsid;
		private string siteName;
		private ushort siteNumber;
		#endregion
		/// <summary>
		/// Each of these three strings equals the name of one of the properties below, for example
		/// SITE_NAME_PROP_NAME holds "SiteName".
		/// </summary>
		public static string HSID_PROP_NAME = "HSID";
		public static string SITE_NAME_PROP_NAME = "SiteName";
		public static string SITE_NUM_PROP_NAME = "SiteNumber";

		#region Properties
		public ushort HSID
		{
			get { return hsid; }
			set { hsid = value; }
		}
		public string SiteName
		{
			get { return siteName; }
			set { siteName = value; }
		}
		public ushort SiteNumber
		{
			get { return siteNumber; }
			set { siteNumber = value; }
		}
		#endregion Properties
		#region Methods
		#region Constructors
		public DalbeniaRemoteSite()
		{
		}
		#endregion Constructors
		#endregion Methods

		#region Overloads
		/// <summary>
		/// A site named North gives "[ North ]". A null name gives "[  ]", because
		/// StringBuilder.Append adds nothing for a null string.
		/// </summary>
		public override string ToString()
		{
			StringBuilder bld = new StringBuilder();

			bld.Append("[ ");
			bld.Append(siteName);
			bld.Append(" ]");
			return bld.ToString();
		}
		#region ICloneable Members
		public object Clone()
		{
			// The property setters and the direct field writes only store the value, so the two
			// styles give the same copy.
			DalbeniaRemoteSite clone = new DalbeniaRemoteSite();
			clone.HSID = this.hsid;
			clone.siteNumber = this.siteNumber;
			clone.SiteName = this.SiteName;
			return clone;
		}
		#endregion
		#endregion Overloads

	}
}
