/*
 * Wraps another alert so it can be shown under a caller-chosen name and description, optionally
 * narrowed to a site number and an address. Its key is the inner alert's key plus those
 * qualifiers. The public two-argument BuildKey gives the same key as an instance with no address,
 * so callers can look one up without building it. Copying clones the inner alert and the address
 * instead of sharing them.
 */
using System;
using System.Text;
using Ralvotor.Solnonex;

namespace Ralvotor.Solnonex.Alerts
{
	/// <summary>
	/// Summary description for SolnonexCustomatlert.
	/// </summary>
	[Serializable]
	public class SolnonexCustomAlert : SolnonexAlert, IAddressable
	{
		public SolnonexCustomAlert()
		{
		}

		public SolnonexCustomAlert(SolnonexCustomAlert cloneParent)
		{
			Copy(cloneParent);
		}

		public override string XmlExport()
		{
			// Custom alerts produce no XML and no mail text.
			return "";
		}
		
		public override string MailString 
		{
			get 
			{
				return "";
			}
		}

		public int SiteNo
		{
			get { return siteNo; }
			set { siteNo = value; }
		}

		private Ralvotor.Solnonex.Data.SolnonexAddress address = null;
		public Ralvotor.Solnonex.Data.SolnonexAddress Address
		{
			get { return address; }
			set { address = value; }
		}

		private SolnonexAlert innerAlert = null;
		public SolnonexAlert InnerAlert
		{
			get { return innerAlert; }
			set { innerAlert = value; }
		}

		public override string GetKey
		{
			// InnerAlert must be set before this is read, because BuildKey reads its GetKey.
			get { return BuildKey(innerAlert, siteNo, address); }
		}

		private string customDescription = null;
		public string CustomDescription
		{
			get { return customDescription; }
			set { customDescription = value; }
		}

		private string customName = null;
		public string CustomName
		{
			get { return customName; }
			set { customName = value; }
		}

		public override string Description
		{
			// Name and Description come straight from the custom fields and are null until those
			// are set.
			get { return customDescription; }
		}

		public override string Name
		{
			get { return customName; }
		}

		public static string BuildKey(SolnonexAlert inAlert, int siteNo)
		{
			return BuildKey(inAlert, siteNo, null);
		}

		/// <summary>
		/// Example: an inner key "K", site 3 and no address give "CustomAlert|K|Site:3"; a site
		/// number of 0 leaves out the site part.
		/// </summary>
		private static string BuildKey(SolnonexAlert inAlert, int siteNo, Ralvotor.Solnonex.Data.SolnonexAddress address)
		{
			StringBuilder key = new StringBuilder(64);
			key.Append("CustomAlert|");
			key.Append(inAlert.GetKey);
			if (siteNo != 0)
				key.Append(string.Format("|Site:{0}", siteNo));
			if (address != null)
				key.Append(string.Format("|Address:{0}", address.ToString()));

			return key.ToString();
		}

		public override string ToString()
		{
			return CustomName;
		}

		public void Copy(SolnonexCustomAlert ca)
		{
			// InnerAlert of the source must be non-null. Address is cloned only when present;
			// otherwise this instance keeps the address it already has.
			innerAlert = (SolnonexAlert)ca.InnerAlert.Clone();
			siteNo = ca.SiteNo;
			if (ca.Address != null) this.Address = (Ralvotor.Solnonex.Data.SolnonexAddress)ca.Address.Clone();
			customName = ca.CustomName;
			customDescription = ca.CustomDescription;
		}

		public override object Clone()
		{
			return new SolnonexCustomAlert(this);
		}

	}
}
