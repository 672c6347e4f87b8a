/*
 * Reports that a loaner card at a given site and address has expired, and builds mail text, an XML
 * fragment and a key from the site number and address. XmlExport, MailString and GetKey all call
 * into the address, so it must be set, through the two-argument constructor or Address, before any
 * of them is used.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization.Formatters.Binary;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Alerts
{
	/// <summary>
	/// Summary description for SolnonexLoanerCardExpiredAlert.
	/// </summary>
	[Serializable]
	public class SolnonexLoanerCardExpiredAlert : SolnonexAlert, IAddressable
	{
		public SolnonexLoanerCardExpiredAlert()
		{
		}

		public override string XmlExport()
		{
			string meta = "";
			if (MetaInfo != null)
			{
				meta = MetaInfo.XmlExport();
			}
		
			// The MetaInfo export, when present, goes after the address inside the root element;
			// otherwise an empty string fills {2}.
			return string.Format(xml, siteNo, address.XmlExport(), meta);
		}
		

		private string xml = "<SolnonexLoanerCardExpiredAlert><SiteNo>{0}</SiteNo>{1}{2}</SolnonexLoanerCardExpiredAlert>";

		public SolnonexLoanerCardExpiredAlert(int siteNo, SolnonexAddress address)
		{
			this.siteNo = siteNo;
			this.address = address;
		}

		public override string MailString 
		{
			get 
			{
				string str = "";
				if (MetaInfo != null)
				{
					str = MetaInfo.Alias + "\r\nPriority:" + MetaInfo.Priority + " " + MetaInfo.PriorityDescription;
				}
				return  str + "The Loaner Card at Site " + this.siteNo + ", Address:"+this.address.ToString()+" has expired.";
			}
		}

		public SolnonexLoanerCardExpiredAlert(SolnonexLoanerCardExpiredAlert cloneParent)
		{
			Copy(cloneParent);
		}

		private SolnonexAddress address = null;
		public SolnonexAddress Address
		{
			get { return address; }
			set { address = value; }
		}

		/// <summary>
		/// Copies the site, a clone of the address and the timestamp, and leaves MetaInfo out; the
		/// source's Address must be non-null.
		/// </summary>
		public void Copy(SolnonexLoanerCardExpiredAlert copyFrom)
		{
			siteNo = copyFrom.SiteNo;
			address = (SolnonexAddress)copyFrom.Address.Clone();
			TimeStamp = copyFrom.TimeStamp;
		}

		public override string Name
		{
			get 
			{
				return "Loaner Card Time Expired";
			}
		}

		public override string Description
		{
			get 
			{
				return "A Loaner Card in this system has expired.  Please return the card to Ralvotor.";
			}
		}

		public override string GetKey
		{
			get 
			{
				// Example: site 4 gives "SolnonexLoanerCardExpired:Site:4:Address:" followed by
				// the address text.
				return "SolnonexLoanerCardExpired:Site:"+siteNo+":Address:"+address.ToString();
			}
		}

		public override object Clone()
		{
			return new SolnonexLoanerCardExpiredAlert(this);
		}

	}
}
