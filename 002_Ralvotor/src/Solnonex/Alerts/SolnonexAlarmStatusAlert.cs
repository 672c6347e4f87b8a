/*
 * Wraps a site alarm status message as an alert that yields display text, a lookup key and an XML
 * export. The message, set through the constructor or AlarmMsg, is the state these members read.
 * Description, GetKey and XmlExport all dereference it, so a message must be present before they
 * are used. XmlExport expands the major and minor alarm sets into one Alarm element per recognised
 * flag, then appends the inherited MetaInfo's own XML.
 */
using System;
using System.Text;
using Ralvotor.Solnonex.Communications.Messages;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Alerts
{
	/// <summary>
	/// Summary description for SolnonexAlarmStatusAlert.
	/// </summary>
	[Serializable]
	public class SolnonexAlarmStatusAlert: SolnonexAlert
	{
		private SolnonexAlarmStatusMsg msg = null;

		public SolnonexAlarmStatusAlert()
		{}

		/// <summary>
		/// msg must be non-null, because its FromSite is read immediately.
		/// </summary>
		public SolnonexAlarmStatusAlert(SolnonexAlarmStatusMsg msg)
		{
			this.msg = msg;
			// Copies the message's site into the inherited siteNo field, so the base alert reports
			// the same site as the message.
			this.siteNo = msg.FromSite;
		}

		public SolnonexAlarmStatusMsg AlarmMsg
		{
			get{return msg;}
			set{msg = value;}
		}

		public override string Name
		{
			get{return "SOLNONEX Alarm Status Message.";}
		}

		public override string Description
		{
			get{return "Current status of Master Card alarms Site:" + msg.FromSite.ToString() + 
					  " Major:" + msg.MajorAlarm.ToString() + "  Minor:" + msg.MinorAlarm.ToString();}
		}

		public override string MailString
		{
			get{return Description;}
		}

		/// <summary>
		/// Builds the key from the site and both alarm sets, so a changed status at the same site
		/// produces a different key. For example, site 3 with no alarms gives
		/// "Site:3Maj:NoAlarmMinNoAlarm"; the format has no colon after Min.
		/// </summary>
		public static string BuildKey(SolnonexAlarmStatusMsg msg)
		{
			return String.Format("Site:{0}Maj:{1}Min{2}",msg.FromSite, msg.MajorAlarm.ToString(), msg.MinorAlarm.ToString());
		}

		public override string GetKey
		{
			get{return BuildKey(msg);}
		}

		public override string XmlExport()
		{
			string xml = "<SolnonexAlarmStatus><FromSite>{0}</FromSite>" +
							"<Major>{1}</Major><Minor>{2}</Minor>" +
							"{3}</SolnonexAlarmStatus>";
			string alarmXFormat = "<Alarm>{0}</Alarm>";
			StringBuilder majors = new StringBuilder();
			// A NoAlarm value emits a single NoAlarm element. Otherwise each flag is tested by
			// mask-and-compare, so several alarms each add an element; NoTime together with
			// UnauthVersion produces two.
			if(msg.MajorAlarm == SiteMajorAlarms.NoAlarm)
				majors.Append(String.Format(alarmXFormat, SiteMajorAlarms.NoAlarm.ToString()));
			else
			{
				// Only NoTime and UnauthVersion are tested here. Any other set major bit adds no
				// element.
				if((msg.MajorAlarm & SiteMajorAlarms.NoTime) == SiteMajorAlarms.NoTime)
					majors.Append(String.Format(alarmXFormat, SiteMajorAlarms.NoTime.ToString()));
				if((msg.MajorAlarm & SiteMajorAlarms.UnauthVersion) == SiteMajorAlarms.UnauthVersion)
					majors.Append(String.Format(alarmXFormat, SiteMajorAlarms.UnauthVersion.ToString()));
			}
			StringBuilder minors = new StringBuilder();
			if(msg.MinorAlarm == SiteMinorAlarms.NoAlarm)
				minors.Append(String.Format(alarmXFormat, SiteMinorAlarms.NoAlarm.ToString()));
			else
			{
				// Flags are checked in this fixed order, which also fixes the order of the minor
				// Alarm elements in the output.
				if((msg.MinorAlarm & SiteMinorAlarms.FirmwareCardFull) == SiteMinorAlarms.FirmwareCardFull)
					minors.Append(String.Format(alarmXFormat, SiteMinorAlarms.FirmwareCardFull.ToString()));
				if((msg.MinorAlarm & SiteMinorAlarms.IncorrectCard) == SiteMinorAlarms.IncorrectCard)
					minors.Append(String.Format(alarmXFormat, SiteMinorAlarms.IncorrectCard.ToString()));
				if((msg.MinorAlarm & SiteMinorAlarms.LoggingCardFull) == SiteMinorAlarms.LoggingCardFull)
					minors.Append(String.Format(alarmXFormat, SiteMinorAlarms.LoggingCardFull.ToString()));
				if((msg.MinorAlarm & SiteMinorAlarms.MasterClock) == SiteMinorAlarms.MasterClock)
					minors.Append(String.Format(alarmXFormat, SiteMinorAlarms.MasterClock.ToString()));
				if((msg.MinorAlarm & SiteMinorAlarms.PcmciaOneGone) == SiteMinorAlarms.PcmciaOneGone)
					minors.Append(String.Format(alarmXFormat, SiteMinorAlarms.PcmciaOneGone.ToString()));
				if((msg.MinorAlarm & SiteMinorAlarms.PcmciaOneIncorrect) == SiteMinorAlarms.PcmciaOneIncorrect)
					minors.Append(String.Format(alarmXFormat, SiteMinorAlarms.PcmciaOneIncorrect.ToString()));
				if((msg.MinorAlarm & SiteMinorAlarms.PcmciaOneWriteProtected) == SiteMinorAlarms.PcmciaOneWriteProtected)
					minors.Append(String.Format(alarmXFormat, SiteMinorAlarms.PcmciaOneWriteProtected.ToString()));
				if((msg.MinorAlarm & SiteMinorAlarms.PcmciaTwoGone) == SiteMinorAlarms.PcmciaTwoGone)
					minors.Append(String.Format(alarmXFormat, SiteMinorAlarms.PcmciaTwoGone.ToString()));
				if((msg.MinorAlarm & SiteMinorAlarms.PcmciaTwoIncorrect) == SiteMinorAlarms.PcmciaTwoIncorrect)
					minors.Append(String.Format(alarmXFormat, SiteMinorAlarms.PcmciaTwoIncorrect.ToString()));
				if((msg.MinorAlarm & SiteMinorAlarms.PcmciaTwoWriteProtected) == SiteMinorAlarms.PcmciaTwoWriteProtected)
					minors.Append(String.Format(alarmXFormat, SiteMinorAlarms.PcmciaTwoWriteProtected.ToString()));
				if((msg.MinorAlarm & SiteMinorAlarms.RepeaterFail) == SiteMinorAlarms.RepeaterFail)
					minors.Append(String.Format(alarmXFormat, SiteMinorAlarms.RepeaterFail.ToString()));
				if((msg.MinorAlarm & SiteMinorAlarms.SlaveClock) == SiteMinorAlarms.SlaveClock)
					minors.Append(String.Format(alarmXFormat, SiteMinorAlarms.SlaveClock.ToString()));
			}
			string metaString = "";
			// MetaInfo is optional. Without it, the {3} slot before the closing tag stays empty.
			if(this.MetaInfo != null)
			{
				metaString = this.MetaInfo.XmlExport();
			}
			// Fills the site, the accumulated major and minor Alarm elements, and the metadata
			// into the template.
			return String.Format(xml, msg.FromSite, majors.ToString(), minors.ToString(), metaString);
		}

		#region ICloneable Members

		public override object Clone()
		{
			return null;
		}

		#endregion
	}
}
