/*
 * Serializable alert raised when a telephone interconnect card at a site loses dial tone,
 * identified by a SolnonexAddress. Its key, mail body and XML all use that address, so every one
 * of them needs Address to be set. The parameterless constructor leaves it null. Cloning copies
 * the site and timestamp and takes its own clone of the address.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Alerts
{
	[Serializable]
	public class SolnonexDialToneLossAlert : SolnonexAlert, IAddressable
	{
		private SolnonexAddress address = null;

		public SolnonexDialToneLossAlert()
		{
		}

		public SolnonexDialToneLossAlert(int siteNo, SolnonexAddress address)
		{
			this.siteNo = siteNo;
			this.address = address;
		}

		public override string XmlExport()
		{
			// The address XML fills {1} between SiteNo and Priority, and Priority is 0 when
			// MetaInfo is null.
			string xmlMask = "<SolnonexDialToneLossAlert><SiteNo>{0}</SiteNo>{1}<Priority>{2}</Priority><Time>{3}</Time>{4}</SolnonexDialToneLossAlert>";
			int pri = 0;
			if(MetaInfo != null)
				pri = MetaInfo.Priority;
			string metaInfo="";
			if(MetaInfo!=null)
			{
				metaInfo = MetaInfo.XmlExport();
			}			
			return string.Format(xmlMask,siteNo,address.XmlExport(),pri,TimeStamp,metaInfo);
		}

		public SolnonexDialToneLossAlert(SolnonexDialToneLossAlert cloneParent)
		{
			Copy(cloneParent);
		}

		public override string MailString
		{
			get
			{
				string metaI = "";
				if(MetaInfo!=null)
				{
					metaI = string.Format("{0}\r\nPriority:{1} {2}",MetaInfo.Alias,MetaInfo.Priority,MetaInfo.PriorityDescription);
				}
				return string.Format("{2}The Telco Card at Site {0}, Address:{1} has lost dial tone.",
					siteNo,address.ToString(),metaI);
			}
		}
	
		public SolnonexAddress Address
		{
			get{return address;}
			set{address = value;}
		}

		/// <summary>
		/// Copies site and timestamp and clones the address, so later changes to the source address
		/// don't reach the copy.
		/// </summary>
		public void Copy(SolnonexDialToneLossAlert alert)
		{
			siteNo = alert.SiteNo;
			TimeStamp = alert.TimeStamp;
			address = (SolnonexAddress) alert.Address.Clone();
		}

		public override string Name
		{
			get{return "Telephone Interconnect Card Dial Tone Loss";}
		}

		public override string Description
		{
			get{return "The Telephone Interconnect Card has lost dial tone.";}
		}

		/// <summary>
		/// Both the site and the address text form the key, so each card address at a site keys
		/// separately.
		/// </summary>
		public override string GetKey
		{
			get{return "SolnonexDialToneLossAlert:Site:" + siteNo + ":Address:" + address.ToString();}
		}

		public override object Clone()
		{
			return new SolnonexDialToneLossAlert(this);
		}
	
	}
}
