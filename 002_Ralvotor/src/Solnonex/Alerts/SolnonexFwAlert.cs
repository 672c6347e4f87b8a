/*
 * Alert raised for one site, identified by its site number. It builds its name, description, mail
 * text, key and XML from that number, and the XML adds the exported MetaInfo when there is any.
 */
using System;

namespace Ralvotor.Solnonex.Alerts
{
	/// <summary>
	/// A site runs firmware of a version it is not authorised for.
	/// </summary>
	[Serializable]
	public class SolnonexFwAlert : SolnonexAlert
	{
		const string xml = "<SolnonexFwAlert><SiteNo>{0}</SiteNo>{1}</SolnonexFwAlert>";

		public SolnonexFwAlert() : base()
		{
		}

		public SolnonexFwAlert(int siteNo) : base()
		{
			this.siteNo = siteNo;
		}

		public override string Name
		{
			get { return "SOLNONEX Incorrect Firmware"; }
		}

		public override string Description
		{
			get { return "Incorrect Firmware, Site:" + this.siteNo; }
		}

		public override string MailString
		{
			get { return string.Format("The SOLNONEX, site {0} is running incorrect firmware.", this.siteNo); }
		}

		public override string GetKey
		{
			// One key per site, so repeated alerts for the same site share a key such as
			// "SolnonexFw:3".
			get { return "SolnonexFw:" + this.siteNo; }
		}

		public override string XmlExport()
		{
			string meta = "";
			if (MetaInfo != null)
			{
				meta = MetaInfo.XmlExport();
			}
			// The site number goes in the first placeholder and the meta XML (empty when MetaInfo
			// is null) in the second.
			return string.Format(xml, siteNo, meta);
		}

		public override object Clone()
		{
			SolnonexFwAlert alert = new SolnonexFwAlert(this.siteNo);
			// Only the site number and time stamp are set on the new alert.
			alert.TimeStamp = this.TimeStamp;
			return alert;
		}
	}
}
