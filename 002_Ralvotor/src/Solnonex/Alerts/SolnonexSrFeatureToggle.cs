/*
 * Describes a latching alert raised when a SOLNONEX feature is toggled at a site. The alert text
 * comes with trailing NUL padding stripped, and it is reported through Description, MailString, an
 * XML export and a key that is unique per instance.
 */
using System;

namespace Ralvotor.Solnonex.Alerts
{
	/// <summary>
	/// Alert for when an SOLNONEX unit returns an alert.
	/// </summary>
	[Serializable]
	public class SolnonexSrFeatureToggle : SolnonexAlert
	{
		private const string XML = "<SolnonexSrFeatureToggle><SiteNo>{0}</SiteNo><Desc>{1}</Desc>{2}</SolnonexSrFeatureToggle>";
		private string errText = "";
		private DateTime alertTime = DateTime.Now;

		public SolnonexSrFeatureToggle()
		{
			this.isLatchingOnly = true;
			// Trim('\0') strips NUL padding from both ends of the text.
			this.errText = errText.Trim('\0');
		}

		public SolnonexSrFeatureToggle(int siteNo, string errText)
		{
			this.siteNo = siteNo;
			this.errText = errText.Trim('\0');
			this.isLatchingOnly = true;
		}

		#region SolnonexAlert Overrides
		public override string Name
		{
			get { return "SOLNONEX Feature Toggle"; }
		}

		public override string Description
		{
			get
			{
				// For site 5 with text "X", this gives "Site 5, An SOLNONEX Feature was toggled:
				// X".
				return string.Format("Site {0}, An SOLNONEX Feature was toggled: {1}", 
					                                                        this.siteNo,
																			this.errText);
			}
		}

		public override string MailString
		{
			get
			{
				return this.Description;
			}
		}

		public override string GetKey
		{
			get
			{
				// Since this is a latching only, we'll make up a key based on the site, error and time received
				return string.Format("SOLNONEX_SR_FEATURE_TOGGLE_{0}_{1}_{2}", 
										this.siteNo, 
										this.errText,
										this.alertTime.ToString() );
			}
		}

		public override string XmlExport()
		{
			string metaStr = "";
			if( MetaInfo != null ) metaStr = MetaInfo.XmlExport();			
			// An empty metaStr leaves nothing after the Desc element.
			return string.Format(XML, siteNo, errText, metaStr);
		}

		public override object Clone()
		{
			SolnonexSrFeatureToggle clone = new SolnonexSrFeatureToggle();
			clone.SiteNo = this.SiteNo;
			clone.errText = this.errText;
			if( MetaInfo != null ) clone.MetaInfo = (AlertMetaInfo) MetaInfo.Clone();
			clone.TimeStamp = this.TimeStamp;
			return clone;
		}
		#endregion
	}
}
