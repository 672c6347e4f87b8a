/*
 * Alert that a card failed at a given site number and card address, which it renders as mail text,
 * a description, a key string and an XML element. The address is cloned on construction and on
 * copy, so the alert never shares it with its source. Most members call address.ToString, so the
 * address must be set.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Alerts
{
	/// <summary>
	/// Summary description for SolnonexCardFailureAlert.
	/// </summary>
	[Serializable]
    public class SolnonexCardFailureAlert : SolnonexAlert, IAddressable
	{
		#region Members, Setters, and Getters

		private SolnonexAddress address = null;

		#endregion

		#region Constructors

		/// <summary>
		/// Basic Constructor for building SolnonexCardFailureAlert.
		/// </summary>
        public SolnonexCardFailureAlert()
		{
		}

		public SolnonexCardFailureAlert( int siteNo, SolnonexAddress address )
		{
			this.siteNo = siteNo;
			// Cloning keeps later changes to the caller's address out of this alert.
			this.address = (SolnonexAddress)address.Clone();
		}

		/// <summary>
		/// Copy Constructor for Cloning.
		/// </summary>
		/// <param name="cloneParent">The parent SolnonexCardFailureAlert.</param>
        public SolnonexCardFailureAlert(SolnonexCardFailureAlert cloneParent)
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

        public void Copy(SolnonexCardFailureAlert alert)
        {
            siteNo = alert.SiteNo;
            // Copy takes SiteNo, a cloned Address and TimeStamp; the copy constructor and Clone
            // both go through it.
            address = (SolnonexAddress)alert.Address.Clone();
            TimeStamp = alert.TimeStamp;
        }


		#endregion

        public override string MailString
        {
            get
            {
                string siteNoinfo = "";
                if (MetaInfo != null)
                {
                    siteNoinfo = String.Format("{0}\r\nPriority:{1} {2}", MetaInfo.Alias, MetaInfo.Priority, MetaInfo.PriorityDescription);
                }

                // Placeholder {2} puts the MetaInfo alias and priority lines ahead of the
                // sentence; without MetaInfo it is empty and the text starts with the alert
                // sentence.
                string formatstr = "{2}A Card Failure alert has occurred on Site {0}, Address:{1}";
                return String.Format(formatstr, siteNo, address.ToString(), siteNoinfo);
            }
        }

		#region Overrides

		public override string Name
		{
			get{ return "SOLNONEX Card Failure"; }
		}

		public override string Description
		{
			get{ return String.Format("A card has failed at Site {0}, Address {1}.", SiteNo, Address.ToString() ); }
		}

		public override string GetKey
		{
			// Type name, site and address text make the key, so two alerts for the same site and
			// address give the same key.
			get{ return "SolnonexCardFailureAlert:Site:" + siteNo + ":Address:" + address.ToString(); }
		}

		/// <summary>
		/// Returns a Clone of this SolnonexCardFailureAlert.
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
            return new SolnonexCardFailureAlert(this);
		}
		#endregion

		public override string XmlExport()
		{
			string siteNoattr = "<CardFailureAlert><SiteNo>{0}</SiteNo>{1}<Priority>{2}</Priority><Time>{3}</Time>{4}</CardFailureAlert>";
	
			int priority = 0;
			// Without MetaInfo the Priority element holds 0 and no site configuration XML is
			// appended.
			if ( MetaInfo != null) priority = MetaInfo.Priority;

			string siteConfig = "";
			if (MetaInfo != null) 
			{
				siteConfig = MetaInfo.XmlExport();
			}
				
			return String.Format( siteNoattr, siteNo, address.XmlExport(), priority, TimeStamp, siteConfig );
		}
	}
}
