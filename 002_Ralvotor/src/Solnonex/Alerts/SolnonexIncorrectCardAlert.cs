/*
 * Alert that an incorrect card sits in a given site and address, rendered as mail text, a
 * description, a key string and an XML element. The two-argument constructor keeps the caller's
 * address object, while Copy and Clone give the new alert its own address clone. Every text member
 * calls address.ToString or address.XmlExport, so the address must be set.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Alerts
{
	/// <summary>
	/// Summary description for SolnonexIncorrectCardAlert.
	/// </summary>
	[Serializable]
    public class SolnonexIncorrectCardAlert : SolnonexAlert, IAddressable
	{
		#region Members, Setters, and Getters

		private SolnonexAddress address = null;
		/// <summary>
		/// The placeholders are the site number, the address XML and the MetaInfo XML, the last of
		/// which is empty when MetaInfo is null.
		/// </summary>
		private string	xml = "<SolnonexIncorrectCardAlert><SiteNo>{0}</SiteNo>{1}{2}</SolnonexIncorrectCardAlert>";

        		public override string XmlExport()
		{
			string siteConfig = "";

			if (MetaInfo != null) 
			{
				siteConfig = MetaInfo.XmlExport();
			}
				
			string theXml = string.Format(xml, siteNo, address.XmlExport(), siteConfig);
			return theXml;
		}
		
		#endregion

		#region Constructors

		/// <summary>
		/// Basic Constructor for building SolnonexIncorrectCardAlert.
		/// </summary>
        public SolnonexIncorrectCardAlert()
		{
		}

		public SolnonexIncorrectCardAlert( int siteNo, SolnonexAddress address )
		{
			this.siteNo = siteNo;
			// The address is stored by reference, so changes the caller later makes to it show up
			// in this alert.
			this.address = address;
		}

		/// <summary>
		/// Copy Constructor for Cloning.
		/// </summary>
		/// <param name="cloneParent">The parent SolnonexIncorrectCardAlert.</param>
        public SolnonexIncorrectCardAlert(SolnonexIncorrectCardAlert cloneParent)
		{
			Copy( cloneParent );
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

                // The MetaInfo alias and priority lines, when present, come before the alert
                // sentence.
                return String.Format("{2}An incorrect card was placed in Site {0}, Address:{1}", siteNo, address.ToString(), siteNoinfo);
            }
        }

		#region IAddrressable Members

		public SolnonexAddress Address
		{
			get{ return address; }
			set{ address = value; }
		}

		#endregion

		#region Overrides

		public override string Description
		{
			get{ return String.Format( "Incorrect card in site {0} at address {1}.", siteNo, address.ToString() ); }
		}

		public override string GetKey
		{
			// The same site and address always give the same key string.
			get{ return String.Format( "SolnonexIncorrectcardAlert:Site{0}:Address{1}", siteNo, address.ToString() ); }
		}

		public override string Name
		{
			get{ return "Incorrect Card Alert"; }
		}

		#endregion

		#region Cloning Methods

		/// <summary>
		/// Returns a Clone of this SolnonexIncorrectCardAlert.
		/// </summary>
		public override object Clone()
		{
            return new SolnonexIncorrectCardAlert(this);
		}

		/// <summary>
		/// Copies the site number and address from another SolnonexIncorrectCardAlert.
		/// </summary>
		/// <param name="from">The SolnonexIncorrectCardAlert to copy from.</param>
        public void Copy(SolnonexIncorrectCardAlert from)
		{
			// The source's Address must be non-null, because it is cloned.
			SiteNo = from.SiteNo;
			Address = (SolnonexAddress)from.Address.Clone();
		}

		#endregion
	}
}
