using System;


namespace Ralvotor.Solnonex.Alerts
{
	/// <summary>
	/// This class represents an alert for one system othe the alerting system.
	/// </summary>
	[Serializable]
	public class SolnonexSrOtherSiteAllLinksBusyAlert : SolnonexAlert
	{
		const string XML = @"<SolnonexSrOtherSiteAllLinksBusyAlert><SiteNo>{0}</SiteNo><Desc>{1}</Desc>{2}</SolnonexSrOtherSiteAllLinksBusyAlert>";
		
		private string   errText = "";
		private DateTime alertTime = DateTime.Now;
		
		public SolnonexSrOtherSiteAllLinksBusyAlert() : base()
		{
			// Marks this alert as latching only.
			isLatchingOnly = true;
			errText = errText.Trim('\0');
		}
		
		public SolnonexSrOtherSiteAllLinksBusyAlert(int siteNo, string errorText) : base() 
		{
			this.siteNo = siteNo;
			// A null text falls back to the empty default. NUL characters left by fixed-width
			// fields are trimmed from both ends.
			this.errText = (errorText ?? errText).Trim('\0');
			isLatchingOnly = true;
		}
		
		public override string Name { 
			get { return "Other Site All Links Busy"; }
		}
			
		public override string Description {
			get { return string.Format("All links busy:{0}", errText); }
		}
		
		public override string MailString {
			get { return Description; }
		}
		
		/// <summary>
		/// The key includes the creation time, so alerts with the same text get different keys
		/// unless alertTime.ToString() renders the same for both.
		/// </summary>
		public override string GetKey {
			get { return String.Format("NTSSROTHERSITEALLLINKSBUSYALERT_{0}_{1}", errText, alertTime.ToString()); }
		}
		
		public override string XmlExport()
		{
			string metaInfoXml = "";
			if (MetaInfo != null)
				metaInfoXml = MetaInfo.XmlExport();
			
			return String.Format(XML, SiteNo, errText, metaInfoXml);
		}
		
		/// <summary>
		/// Clone copies the text, site, timestamp and meta info. The copy's alertTime is taken when the new
		/// instance is constructed, so its GetKey can differ from the original's.
		/// </summary>
		public override object Clone() {
			SolnonexSrOtherSiteAllLinksBusyAlert alert	= new SolnonexSrOtherSiteAllLinksBusyAlert() ;
			alert.errText						= errText ;
			alert.SiteNo						= siteNo ;
			alert.TimeStamp						= TimeStamp ;
			if( MetaInfo != null ) alert.MetaInfo	= (AlertMetaInfo) MetaInfo.Clone() ;
			return alert ;
		}
	}
}
