/*
 * Represents a latching channel-card alert B tied to a site number and a card address, and renders
 * it as mail text, a description, a lookup key and XML. Every constructor and Copy set
 * isLatchingOnly to true, so each instance stays latching-only whatever the base class sets.
 */
#region Using

using System;
using Ralvotor.Solnonex.Data;

#endregion

namespace Ralvotor.Solnonex.Alerts {
	[Serializable]
	public class SolnonexChnlAlertB : SolnonexAlert, IAddressable {
		#region Members
		private string userDescription = null;
		private SolnonexAddress address = new SolnonexAddress();
		#endregion

		#region Constructors
		public SolnonexChnlAlertB():base() {
			this.isLatchingOnly = true;
		}
		public SolnonexChnlAlertB(SolnonexAddress address, int siteNo):base() {
			this.address = address;
			this.siteNo = siteNo;
			this.isLatchingOnly = true;
		}
		public SolnonexChnlAlertB(SolnonexChnlAlertB alert){
			this.Copy(alert);
			this.isLatchingOnly = true;
		}
		#endregion

		#region Copy
		/// <summary>
		/// Copies only the site number and the address, taking the address through its Clone rather
		/// than the same reference; userDescription is not carried over.
		/// </summary>
		public void Copy(SolnonexChnlAlertB alert) {
			siteNo = alert.SiteNo;
			address = (SolnonexAddress)alert.Address.Clone();
			this.isLatchingOnly = true;
		}
		#endregion

		#region Ralvotor.Solnonex.Alert.SolnonexAlert Overrides
		public override string MailString {
			get{
				string priorityHeader = "";
				if(MetaInfo != null) {
					// When MetaInfo is set, its alias and a priority line lead the message;
					// otherwise the message starts directly with the alert text.
					priorityHeader = string.Format("{0}\r\nPriority:{1} {2}", MetaInfo.Alias, MetaInfo.Priority, MetaInfo.PriorityDescription);
        }
				return string.Format("{2}A Channel Card Alert B (Latching) has been generated at Site {0}, Address:{1}.", siteNo, address.ToString(), priorityHeader);
			}
		}

		public override string Name {
			get {
				return "Channel Card Alert B";
			}
		}

		public override string Description {
			get{return string.Format("Channel Card Alert B (Latching) has occured on Site {0} at Address {1}.", siteNo, address.ToString());}
		}
		#endregion

		#region Accessors
		public string UserDescription {
			get {
				return userDescription;
			}
			set {
				userDescription = value;
			}
		}
		#endregion

		#region Ralvotor.Solnonex.Utils.Comparable Overrides 
		public override string GetKey {
			get {
				// Alerts with the same site and address give the same key, e.g. site 3 yields
				// "SolnonexChnlAlertB:Site:3:Address:" followed by the address text.
				return "SolnonexChnlAlertB:Site:"+siteNo+":Address:"+address.ToString();
			}
		}
		#endregion

		#region Ralvotor.Solnonex.Alert.SolnonexAlert Overrides
		public override string XmlExport() {
			string format = "<SolnonexChnlAlertB><SiteNo>{0}</SiteNo>{1}<Priority>{2}</Priority><Time>{3}</Time>{4}</SolnonexChnlAlertB>";
			// When MetaInfo is null, priority falls back to 0 and the metadata XML to an empty
			// string, so all five format slots are always filled.
			int priority = 0;
			if(MetaInfo != null) 
        priority = MetaInfo.Priority;
			string metaXml = "";
			if(MetaInfo != null) {
				metaXml = MetaInfo.XmlExport();
			}
			return string.Format(format, this.siteNo, 
				this.address.XmlExport(), priority, 
				this.TimeStamp, metaXml);
		}
		#endregion

		#region Ralvotor.Solnonex.Data.IAddressable Members
		public SolnonexAddress Address {
			get {
				return address;
			}
			set {
				address = value;
			}
		}
		#endregion

		#region Ralvotor.Solnonex.Utils.Comparable Overrides
		public override object Clone() {
			return new SolnonexChnlAlertB(this);
		}
		#endregion
	}
}
