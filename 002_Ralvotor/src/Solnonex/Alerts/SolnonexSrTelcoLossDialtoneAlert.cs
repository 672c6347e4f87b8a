using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Alerts
{
	/// <summary>
	/// Alert dealing with the telco card losing its link.
	/// </summary>
	[Serializable]
	public class SolnonexSrTelcoLossDialtoneAlert: SolnonexAlert, IAddressable
	{
		#region Data members
		private const int XML_STRING_SITE_NO = 0;
		private const int XML_STRING_ADDRESS = 1;
		private const string XML_STRING = "<SolnonexSrTelcoLossDialtone><SiteNo>{0}</SiteNo>{1}{2}</SolnonexSrTelcoLossDialtone>";
		
		private SolnonexAddress address;
		#endregion

		#region Constructors
		public SolnonexSrTelcoLossDialtoneAlert()
		{}

		/// <summary>
		/// Address is required here; passing null throws on the clone.
		/// </summary>
		public SolnonexSrTelcoLossDialtoneAlert(int siteNo, SolnonexAddress address)
		{
			this.SiteNo = siteNo;
            
			//Shallow copy could affect the alert.
			this.address = (SolnonexAddress)address.Clone();
		}
		#endregion

		#region SolnonexAlert Overrides

		public override string Name
		{
			get{return "Telco Lost Dial Tone";}
		}

		public override string Description
		{
			get{return String.Format("The Telco resource at site {0}, Address {1} has lost dial tone.", this.SiteNo, this.Address.ToString());}
		}

		public override string MailString
		{
			get{return Description;}
		}

		/// <summary>
		/// Key built through BuildKey so lookups done before an alert exists produce the same
		/// string.
		/// </summary>
		public override string GetKey
		{
			get{return BuildKey(this.SiteNo, this.Address);}
		}

		/// <summary>
		/// Common place to create keys.
		/// </summary>
		/// <param name="siteNo">The site of the alert.</param>
		/// <param name="address">The address of the alert.</param>
		public static string BuildKey(int siteNo, SolnonexAddress address)
		{
			return "SOLNONEX_SR_TELCO_LOSS_DIALTONE_" + siteNo + "_" + address.ToString();
		}

		public override string XmlExport()
		{
			//Grab our meta information (built out of SolnonexAlert)
			string metaString = "";
			if(this.MetaInfo != null)
			{
				metaString = MetaInfo.XmlExport();
			}

			//Build and return the string
			return String.Format(XML_STRING, this.SiteNo, this.Address.XmlExport(), metaString);
		}
        
		/// <summary>
		/// Goes through Copy, which deep-copies address and meta info and keeps the timestamp.
		/// </summary>
		public override object Clone()
		{
			SolnonexSrTelcoLossDialtoneAlert alert = new SolnonexSrTelcoLossDialtoneAlert();
			alert.Copy(this);
			return alert;
		}

		#endregion

		/// <summary>
		/// Perform the copy functionality from one alert to another.
		/// </summary>
		public void Copy(SolnonexSrTelcoLossDialtoneAlert copyFrom)
		{
			// Copy throws when the source has no address, but a source with no meta info is
			// allowed.
			this.Address = (SolnonexAddress)copyFrom.Address.Clone();
			this.SiteNo = copyFrom.SiteNo;
			// With no source meta info, the target's existing MetaInfo is kept, not cleared.
			if(copyFrom.MetaInfo != null)
				this.MetaInfo = (AlertMetaInfo)copyFrom.MetaInfo.Clone();
			this.TimeStamp = copyFrom.TimeStamp;
        }
        
		#region IAddressable Members

		public Ralvotor.Solnonex.Data.SolnonexAddress Address
		{
			get
			{
				return address;
			}
			set
			{
				address = value;
			}
		}
		#endregion
	}
}
