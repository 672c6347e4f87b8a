using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Alerts
{
	/// <summary>
	/// An alert which reports if a NetTalk card is stuck in transmit.
	/// </summary>
	[Serializable]
	public class SolnonexChannelHungAlert : SolnonexAlert, IAddressable
	{
		private SolnonexAddress address = null;
		#region Xml Helpers
		
		private const string XML = "<SolnonexChannelHungAlert><SiteNo>{0}</SiteNo>{1}{2}</SolnonexChannelHungAlert>";
		
		/// <summary>
		/// Xml Export
		/// </summary>
		public override string XmlExport()
		{
			string meta = "";
			if(MetaInfo !=null)
				meta = MetaInfo.XmlExport();
			
			return string.Format(XML, siteNo, address.XmlExport(), meta);
		}
		
		#endregion
		
		#region Construction
		
		/// <summary>
		/// Default Constructor
		/// </summary>
		public SolnonexChannelHungAlert():base()
		{
			// Latching-only is set by every constructor, so a hung-channel alert is always
			// latching.
			isLatchingOnly = true;
		}
		
		/// <summary>
		/// Constructor that takes a given span.
		/// </summary>
		public SolnonexChannelHungAlert(int siteNo, SolnonexAddress address) : base()
		{
			this.siteNo = siteNo;
			// The address is cloned so the alert keeps the value it had when raised. A null
			// address throws here.
			this.address = (SolnonexAddress)address.Clone();
			isLatchingOnly = true;
		}
		
		#endregion

		#region Properties

		/// <summary>
		/// Displayable name for the alert.
		/// </summary>
		public override string Name
		{
			get{return "Channel Hung in Transmit";}
		}

		/// <summary>
		/// Description for the alert.
		/// </summary>
		public override string Description
		{
			get
			{
				// TimeStamp is formatted with the current culture's default DateTime format.
				return String.Format("The channel card {0} at site {1} is stuck in transmit at {2}.", Address.ToString(), siteNo, TimeStamp.ToString());
			}
		}

		/// <summary>
		/// Return a mail string.
		/// </summary>
		public override string MailString
		{
			get{return Description;}
		}

		/// <summary>
		/// Get a key for this alert.
		/// </summary>
		public override string GetKey
		{
			get{return BuildKey(siteNo, Address);}
		}
		
		/// <summary>
		/// Builds a key string for this alert.
		/// </summary>
		public static string BuildKey(int siteNo, SolnonexAddress address)
		{
			// Static so callers can find an existing alert by site and address without building
			// one. Address must not be null.
			return string.Format("NTSCHANNELHUNGALERT_{0}_{1}", siteNo, address.ToString());
		}
		/// <summary>
		/// Address
		/// </summary>
		public SolnonexAddress Address
		{
			get{return address;}
			set{address = value;}
		}
		
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Clone
		/// </summary>
		/// <returns>object</returns>
		public override object Clone() 
		{
			// Built through the default constructor so isLatchingOnly is set; the address and meta
			// info are deep-copied.
			SolnonexChannelHungAlert clone = new SolnonexChannelHungAlert();
			clone.SiteNo = this.SiteNo;
			clone.Address = (SolnonexAddress)this.address.Clone();
			if(MetaInfo != null)
				clone.MetaInfo = (AlertMetaInfo)MetaInfo.Clone();
			clone.TimeStamp = this.TimeStamp;			
			
			return clone;
		}
		
		#endregion
		

	}
}
