/*
 * Alert that the Xtend card at a site and address lost carrier, with a fixed name and description,
 * an empty mail string, a key built from site and address, and an XML export. Clone goes through
 * the copy constructor and Copy, which clones the address and carries TimeStamp over.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Alerts
{
	[Serializable]
	public class SolnonexXtendT1CarrierAlert : SolnonexAlert, IAddressable
	{
		#region Members, Setters, and Getters

		private SolnonexAddress address = null;
		/// <summary>
		/// The placeholders are the site number, the address XML and the MetaInfo XML, the last of
		/// which is empty when MetaInfo is null.
		/// </summary>
		private string	xml = "<SolnonexXtendT1CarrierAlert><SiteNo>{0}</SiteNo>{1}{2}</SolnonexXtendT1CarrierAlert>";


		public override string XmlExport()
		{
			string siteConfig = "";

			if (MetaInfo != null) 
			{
				siteConfig = MetaInfo.XmlExport();
			}
				
			string theXml = string.Format(xml, SiteNo, address.XmlExport(), siteConfig);
			return theXml;
		}
		
		#endregion
		#region Constructors

		/// <summary>
		/// Basic Constructor for building SolnonexXtendT1CarrierAlert.
		/// </summary>
        public SolnonexXtendT1CarrierAlert()
		{
		}

		public SolnonexXtendT1CarrierAlert( int siteNo, SolnonexAddress address )
		{
			this.siteNo = siteNo;
			// The address is stored by reference; only Copy clones it.
			this.address = address;
		}

        public override string MailString
        {
            // This alert adds no mail text.
            get { return "";}
        }
		/// <summary>
		/// Copy Constructor for Cloning.
		/// </summary>
		/// <param name="cloneParent">The parent SolnonexXtendT1CarrierAlert.</param>
        public SolnonexXtendT1CarrierAlert(SolnonexXtendT1CarrierAlert cloneParent)
		{
			Copy( cloneParent );
		}
		#endregion

		#region IAddrressable Members

		public SolnonexAddress Address
		{
			get{ return address; }
			set{ address = value; }
		}

		#endregion

		#region Overrides

		public override string Name
		{
            get { return "SOLNONEX Xtend Carrier Loss"; }
		}

		public override string Description
		{
			get{ return "The SOLNONEX Xtend Card has lost carrier."; }
		}

		public override string GetKey
		{
            // Site and address text make the key, so repeated alerts for one address share it.
            get { return "SolnonexXtendT1CarrierAlert:SiteNo:" + siteNo + ":" + address.ToString(); }
		}


		#endregion

		#region Cloning Methods

		/// <summary>
		/// A method for Copying data.
		/// </summary>
		/// <param name="alert">An SolnonexXtendT1CarrierAlert to copy from.</param>
        public void Copy(SolnonexXtendT1CarrierAlert alert)
        {
            siteNo = alert.SiteNo;
            address = (SolnonexAddress)alert.Address.Clone();
			TimeStamp = alert.TimeStamp;
        }

		public override object Clone()
		{
            return new SolnonexXtendT1CarrierAlert(this);
		}

		#endregion
	}
}
