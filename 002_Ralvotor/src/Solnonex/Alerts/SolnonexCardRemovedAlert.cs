/*
 * Serializable alert raised when a device is removed from a site, carrying a free-text
 * description. Its key combines the site and the text, so different descriptions at one site are
 * kept apart. It renders as a mail body, a description and XML; the XML includes the priority,
 * which is 0 when MetaInfo is absent, and the timestamp.
 */
using System;

namespace Ralvotor.Solnonex.Alerts
{
	[Serializable]
	public class SolnonexCardRemovedAlert : SolnonexAlert
	{
		private string errText;

		public SolnonexCardRemovedAlert()
		{
		}

		public SolnonexCardRemovedAlert(int siteNo, string errText)
		{
			this.SiteNo = siteNo;
			this.errText = errText;
		}

		public SolnonexCardRemovedAlert(SolnonexCardRemovedAlert cloneParent)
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
				// Meta text at {2} comes before the sentence, and the description fills {1}.
				string xmlMask = "{2}A Card Removed Alert has ben generated on Site {0}, Description:{1}";
				return string.Format(xmlMask,siteNo, errText,metaI);
			}
		}

		public string ErrText
		{
			get
			{
				return errText;
			}
			set
			{
				errText = value;
			}
		}

		public override string Description
		{
			get{return string.Format("A device has been removed from site {0}.  Description:{1}",siteNo,errText);}
		}

		public override string GetKey
		{
			// For site 4 with text "Slot 2" the key is "SolnonexCardRemovedAlert:Site4:TextSlot
			// 2".
			get{return "SolnonexCardRemovedAlert:Site" + siteNo + ":Text" + errText;}
		}

		public override string Name
		{
			get{return "Device Removed Alert";}
		}

		public override object Clone()
		{
			return new SolnonexCardRemovedAlert(this);
		}

		/// <summary>
		/// Copies only the site number and text.
		/// </summary>
		public void Copy(SolnonexCardRemovedAlert from)
		{
			siteNo = from.SiteNo;
			this.ErrText = from.ErrText;
		}
		public override string XmlExport()
		{
			// Meta XML goes after Time, and pri stays 0 when MetaInfo is null.
			string xmlMask = "<SolnonexCardRemovedAlert><SiteNo>{0}</SiteNo><ErrText>{1}</ErrText><Priority>{2}</Priority><Time>{3}</Time>{4}</SolnonexCardRemovedAlert>";
			int pri = 0;
			if(MetaInfo != null)
				pri = MetaInfo.Priority;
			string metaInfo="";
			if(MetaInfo!=null)
			{
				metaInfo = MetaInfo.XmlExport();
			}			
			return string.Format(xmlMask,siteNo,errText,pri,TimeStamp,metaInfo);
		}

	}
}
