/*
 * Latching alert raised when a site boots, carrying only the site number. Every constructor, the
 * copy path included, sets isLatchingOnly. Its key joins the site to the time the instance was
 * created, so two alerts for the same site created at different times stay apart.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ralvotor.Solnonex.Alerts
{
	/// <summary>
	/// Summary description for SolnonexSiteUpAlert.
	/// </summary>
	[Serializable]
	public class SolnonexSiteUpAlert : SolnonexAlert
	{
		const string xml = "<SolnonexSiteUpAlert><SiteNo>{0}</SiteNo>{1}</SolnonexSiteUpAlert>";

		/// <summary>
		/// Copy does not carry this over; a clone gets the time at which it was cloned, so its key
		/// can differ from the original's.
		/// </summary>
		private DateTime alertTime = DateTime.Now;

		public SolnonexSiteUpAlert() : base()
		{
			this.isLatchingOnly = true;
		}

		public SolnonexSiteUpAlert(int siteNo)
		{
			this.siteNo = siteNo;
			this.isLatchingOnly = true;
		}

		private SolnonexSiteUpAlert(SolnonexSiteUpAlert clone)
		{
			this.Copy(clone);
		}

		private void Copy(SolnonexSiteUpAlert clone)
		{
			this.SiteNo = clone.SiteNo;
			this.isLatchingOnly = true;
		}

		public override string Description 
		{
			get 
			{
				return "Site Up, Site:" + this.siteNo;
			}
		}

		public override string GetKey 
		{
			get 
			{
				// Example: site 7 gives "SolnonexSiteUp:7_" followed by alertTime in the current
				// culture's default format.
				return "SolnonexSiteUp:" + this.siteNo + "_" + this.alertTime.ToString();
			}
		}

		public override string MailString 
		{
			get 
			{
				string str = "";
				if (MetaInfo != null)
				{
					str = MetaInfo.Alias + "\r\nPriority:" + MetaInfo.Priority + " " + MetaInfo.PriorityDescription;
				}
				return str + "The site " + this.siteNo + " has just booted.";
			}
		}

		public override string Name 
		{
			get { return "SOLNONEX Site Up"; }
		}

		public override string XmlExport()
		{
			string meta = "";
			if (MetaInfo != null)
			{
				meta = MetaInfo.XmlExport();
			}
			// The MetaInfo export, or an empty string, fills {1} after the site number.
			return string.Format(xml, siteNo, meta);
		}

		public override object Clone()
		{
			return new SolnonexSiteUpAlert(this);
		}
	}
}
