using System;

using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Events;
using Ralvotor.Solnonex.Communications.Messages;

using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Alerts
{
	/// <summary>
	/// Represents a channel alert. Corresponds to a type a for channel cards.
	/// </summary>
	[Serializable]
	public class SolnonexChnlAlertA: SolnonexAlert, IAddressable
	{
		#region Private Fields
		
		/// <summary>
		/// A description for the alarm meant to be easier to understand that the Description.
		/// </summary>
		private String userDescription = null;

		/// <summary>
		/// The address of the channel alert.
		/// </summary>
		private SolnonexAddress address = null;
		#endregion

		#region Constructors
		public SolnonexChnlAlertA()
		{
		}

		public SolnonexChnlAlertA(int siteNo, SolnonexAddress address)
		{
			this.siteNo = siteNo;
			this.address = address;
		}

		public SolnonexChnlAlertA(SolnonexChnlAlertA cloneParent)
		{
			// The copy is deep for the address and the triggering event. A null address or event
			// in the source will throw here.
			Copy(cloneParent);		// use Copy in case we need to check things later.
		}
		#endregion

		/// <summary>
		/// The metadata, when present, is put in front of the site and address line. The address
		/// must not be null.
		/// </summary>
		public override string MailString
		{
			get
			{
                string metaStr = "";
                if (this.MetaInfo != null)
                {
                    metaStr = String.Format("{0}\r\nPriority:{1} {2}",
                                    MetaInfo.Alias,
                                    MetaInfo.Priority,
                                    MetaInfo.PriorityDescription);
                }

                return String.Format("{2}SOLNONEX Channel Card Alert A has been generated at Site {0}, Address:{1}",
                SiteNo, address.ToString(), metaStr);
			}
		}

		public override string Name
		{
			get {return "Channel Card Alert A";}
		}

		public override string Description
		{
			get{return ("Channel Card alert A on Site " + siteNo.ToString() + ", at Address " + Address.ToString() + ".");}
		}

        public string UserDescription
        {
            get { return this.userDescription; }
            set { this.userDescription = value; }
        }

		/// <summary>
		/// The key is built only from site and address, so alerts on the same card share a key
		/// whatever their time.
		/// </summary>
		public override string GetKey
		{
			get{return ("SolnonexChnlAlertA:Site:" + siteNo + ":Address:" + address.ToString());}
		}	

		/// <summary>
		/// The address of the card where the channel alert has occured.
		/// </summary>
		public SolnonexAddress Address
		{
			get{return (address);}
			set{address = value;}
		}

        public override string XmlExport()
        {
            // The priority falls back to 0 when there is no metadata, so the element is always
            // present.
            string xmlFormat = "<SolnonexChnlAlertA><SiteNo>{0}</SiteNo>{1}<Priority>{2}</Priority><Time>{3}</Time>{4}</SolnonexChnlAlertA>";

            int priorityVal = 0;
            if (MetaInfo != null) priorityVal = MetaInfo.Priority;

            String metaInfoStr = "";
            if (this.MetaInfo != null)
            {
                metaInfoStr = this.MetaInfo.XmlExport();
            }

            return String.Format(xmlFormat,
                siteNo,							// Site number of Site object the alert occured upon.
                address.XmlExport(),			// The SolnonexAddress of the alert.
                priorityVal,
                TimeStamp,						// time that the alert occurred
                metaInfoStr);
        }

		public void Copy(SolnonexChnlAlertA alert)
		{
			this.siteNo = alert.SiteNo;
			this.address = (SolnonexAddress)alert.Address.Clone();
			this.TimeStamp = alert.TimeStamp;
			this.TriggeringEvent = (SolnonexEvent)alert.TriggeringEvent.Clone();
		}

		public override object Clone()
		{
		    return(new SolnonexChnlAlertA(this));
		}

	}
}
