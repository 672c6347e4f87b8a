using System;
using Ralvotor.Solnonex.Data;
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Solnonex.Alerts
{
	#region Informational Alerts

	[Serializable]
	public class SolnonexDconT1CarrierAlert : SolnonexAlert, IAddressable
	{
		public SolnonexDconT1CarrierAlert() : base()
		{}

		public SolnonexDconT1CarrierAlert(int siteNo, SolnonexAddress address)
		{
			this.siteNo = siteNo;
			this.address = address;
		}

		public SolnonexDconT1CarrierAlert(SolnonexDconT1CarrierAlert alert)
		{
			Copy(alert);
		}

		public override string MailString
		{
			get
			{
				string metaString_ = "";
				if (MetaInfo != null)
				{
					metaString_ = string.Format("{0}\r\nPriority:{1} {2}",
						MetaInfo.Alias,
						MetaInfo.Priority,
						MetaInfo.PriorityDescription); 
				}
				// The meta text goes directly in front of the sentence, with no separator.
				return string.Format(
					"{2}The Digital Console Card at Site {0}, Address {1} has had a carrier loss.",
					siteNo, address.ToString(), metaString_);
			}
		}

		private SolnonexAddress address = null;
		public SolnonexAddress Address
		{
			get {return address;}
			set {address = value;}
		}

        public override string XmlExport()
		{
			string xmlFormat = "<SolnonexDconT1CarrierAlert><SiteNo>{0}</SiteNo>{1}<Priority>{2}</Priority><Time>{3}</Time>{4}</SolnonexDconT1CarrierAlert>";
			// Priority is 0 when there is no MetaInfo.
			int priority = 0;
			if (MetaInfo != null)
				priority = MetaInfo.Priority;
			string metaInfo_ = "";
			if (MetaInfo != null)
			{
                metaInfo_ = MetaInfo.XmlExport();
			}
			return string.Format(xmlFormat, 
				siteNo.ToString(),
				address.XmlExport(), 
				priority, 
				this.TimeStamp,
				metaInfo_);
		}

		/// <summary>
		/// The address is cloned, so the copy does not share it with the source.
		/// </summary>
		public void Copy(SolnonexDconT1CarrierAlert alert)
		{
			siteNo = alert.SiteNo;
			address = (SolnonexAddress)alert.Address.Clone();
			TimeStamp = alert.TimeStamp;
		}

		public override string Name {get {return "Digital Console Card Carrier Loss";}}

		public override string Description 
		{
			get
			{
				return string.Format(
					"The Digital Console Card at Site {0}, Address {1} has lost carrier with the attached digital console.",
					siteNo, address.ToString());
			}
		}

		/// <summary>
		/// Built from the site and the address text, so two alerts for the same card share a key.
		/// </summary>
		public override string GetKey
		{
			get {return "SolnonexDconT1CarrierAlert:Site:" + siteNo + ":Address:" + address.ToString();}
		}

		public override object Clone()
		{
			return new SolnonexDconT1CarrierAlert(this);
		}
	}
	#endregion
}
