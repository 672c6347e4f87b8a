/*
 * Alert for data loss on a T1 line, identified by site number and card address. BuildKey combines
 * the two, so callers can form the same key without an instance. Clone goes through the copy
 * constructor and Copy.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Alerts
{
    [Serializable]
    public class SolnonexTransportDataLossAlert : SolnonexAlert, IAddressable
    {
        SolnonexAddress address = null;
        /// <summary>
        /// Placeholder 0 is the site number, 1 is the address XML, and 2 is the meta info XML or an
        /// empty string.
        /// </summary>
        String xml = "<SolnonexTransportDataLossAlert><SiteNo>{0}</SiteNo>{1}{2}</SolnonexTransportDataLossAlert>";

        public SolnonexTransportDataLossAlert() : base() { ;}

        /// <summary>
        /// TimeStamp keeps its construction-time default here, and MetaInfo stays null.
        /// </summary>
        public SolnonexTransportDataLossAlert(int siteNo, SolnonexAddress address)
        {
            this.siteNo = siteNo;
            this.address = address;
        }

        public override string MailString
        {
            get
            {
                string ret = "";
                if (this.MetaInfo != null)
                {
                    // With meta info, the alias and a priority line come first (placeholder 2),
                    // joined directly to the main sentence with no separator; without meta info
                    // only the sentence remains.
                    ret = string.Format("{0}\r\nPriority:{1} {2}", MetaInfo.Alias, MetaInfo.Priority, MetaInfo.PriorityDescription);
                }
                // Requires a non-null address, because its ToString is called every time.
                return String.Format("{2}The T1 at Site {0}, Address:{1} is experiencing Data Loss.", this.siteNo, this.address.ToString(),ret); 
            }
        }


        public SolnonexTransportDataLossAlert(SolnonexTransportDataLossAlert cloneParent)
        {
            Copy(cloneParent);
        }

        public override string XmlExport()
        {
            string alarm = "";
            if (this.MetaInfo != null)
            {
                alarm = this.MetaInfo.XmlExport();
            }
            return String.Format(xml, this.siteNo, this.address.XmlExport(), alarm);
        }

        #region IAddressable Members

        public SolnonexAddress Address
        {
            get { return this.address; }
            set { this.address = value; }
        }

        #endregion

        #region SolnonexAlert Abstract Members

        public override string Name
        {
            get { return "SOLNONEX T1 Data Loss"; }
        }

        public override string Description
        {
            get { return "The T1 Card can not successfully send data over the line."; }
        }

        public static string BuildKey(int siteNo, SolnonexAddress address)
        {
            // Example: site 5 with an address whose text is A gives
            // SolnonexTransportDtatlossAlert:Site:5:A. GetKey uses the same method, so both keys
            // always match.
            return "SolnonexTransportDtatlossAlert:Site:" + siteNo + ":" + address.ToString();
        }

        public override string GetKey
        {
            get { return BuildKey(this.siteNo, this.address);}
        }

        #endregion

        /// <summary>
        /// Takes the site number, the result of the source address's Clone, and the time stamp.
        /// MetaInfo, TriggeringEvent and latching are not carried over.
        /// </summary>
        public void Copy(SolnonexTransportDataLossAlert alert)
        {
            this.siteNo = alert.SiteNo;
            this.address = (SolnonexAddress)alert.Address.Clone();
            this.TimeStamp = alert.TimeStamp;
        }

        public override object Clone()
        {
            return new SolnonexTransportDataLossAlert(this);
        }
    }
}
