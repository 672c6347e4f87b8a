/*
 * Represents lost carrier on a T1 card at a site and address, producing mail text, a
 * site-plus-address key and XML. The site-and-address constructor stores the caller's address
 * object directly. Copy, and the copy constructor that uses it, clone the address instead, and
 * Clone goes through the copy constructor. MailString, XmlExport and GetKey dereference the
 * address, so it must be set first.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Alerts
{
	/// <summary>
	/// Summary description for SolnonexT1CarrierLossAlert.
	/// </summary>
	[Serializable]
	public class SolnonexT1CarrierLossAlert: SolnonexAlert, IAddressable
	{
		private SolnonexAddress address = null;
		private string xml = "<SolnonexT1CarrierLossAlert><SiteNo>{0}</SiteNo>{1}{2}</SolnonexT1CarrierLossAlert>";

		public SolnonexT1CarrierLossAlert()
		{}

		public SolnonexT1CarrierLossAlert(int siteNo, SolnonexAddress address)
		{
			this.siteNo = siteNo;
			this.address = address;
		}

		public SolnonexT1CarrierLossAlert(SolnonexT1CarrierLossAlert cloneParent)
		{
			Copy(cloneParent);
		}

		public override string MailString
		{
			get
			{
				string metaString = "";
				if(this.MetaInfo != null)
				{
					// The metadata text is argument {2}, so it comes first and is followed
					// directly by the sentence. It is empty when MetaInfo is null.
					metaString = String.Format("{0}\r\nPriority:{1} {2}",MetaInfo.Alias, MetaInfo.Priority, MetaInfo.PriorityDescription);
				}
				return String.Format("{2}The T1 Card at Site {0}, Address:{1} has lost carrier",siteNo, this.address.ToString(), metaString);
			}
		}

		public SolnonexAddress Address
		{
			get{return address;}
			set{address = value;}
		}

		public override string XmlExport()
		{
			string metaString = "";
			if(this.MetaInfo != null)
			{
				metaString = MetaInfo.XmlExport();
			}

			return String.Format(xml, siteNo, address.XmlExport(), metaString);
		}

		public override string Name
		{
			get{return "SOLNONEX T1 Carrier Loss";}
		}

		public override string Description
		{
			get{return "The T1 has lost carrier with the other end.";}
		}

		public override string GetKey
		{
			// The key depends only on site and address. For example, site 7 gives
			// "SolnonexT1CarrierLossAlert:Site:7:Address:" followed by the address text.
			get{return "SolnonexT1CarrierLossAlert:Site:" + siteNo + ":Address:" + address.ToString();}
		}

		/// <summary>
		/// Copies the site, a cloned address and the time stamp; MetaInfo is not carried over. The
		/// source alert's Address must be non-null.
		/// </summary>
		public void Copy(SolnonexT1CarrierLossAlert alert)
		{
			this.siteNo = alert.SiteNo;
			this.address = (SolnonexAddress)alert.Address.Clone();
			this.TimeStamp = alert.TimeStamp;
		}

		#region ICloneable Members

		public override object Clone()
		{
			return new SolnonexT1CarrierLossAlert(this);
		}

		#endregion
	}
}
