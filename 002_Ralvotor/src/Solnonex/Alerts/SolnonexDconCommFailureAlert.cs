/*
 * Alert raised for a digital console communications failure at one site and card address. Its mail
 * text, description, XML and key all read the address, so Address must be set before any of them
 * is used; the parameterless constructor leaves it null. Copy and Clone produce a new alert with
 * the same site, a cloned address and the same time stamp.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Alerts
{
    [Serializable]
    public class SolnonexDconCommFailureAlert : Ralvotor.Solnonex.Alerts.SolnonexAlert, IAddressable
    {
        private SolnonexAddress address = null;

        public SolnonexDconCommFailureAlert() { }

        public SolnonexDconCommFailureAlert(int siteNo, SolnonexAddress address)
        {
            this.siteNo = siteNo;
            this.address = address;
        }

        public SolnonexDconCommFailureAlert(SolnonexDconCommFailureAlert alert)
        {
            Copy(alert);
        }

        public override string MailString
        {
            get
            {
                string metaData = "";
                if (MetaInfo != null)
                {
                    metaData = string.Format("{0}\r\nPriority:{1} {2}", MetaInfo.Alias, MetaInfo.Priority, MetaInfo.PriorityDescription);
                }                
                // Placeholder {2} comes first, so the optional alias and priority lines come
                // before the failure text, with no separator between them.
                return string.Format("{2}A Digital Console Failure alert has been generated at Site {0}, Address:{1}", siteNo, address.ToString(), metaData);
            }
        }

        public override string XmlExport()
        {
            string xml = "<SolnonexDconCommFailureAlert><SiteNo>{0}</SiteNo>{1}<Priority>{2}</Priority><Time>{3}</Time>{4}</SolnonexDconCommFailureAlert>";
            // Priority is 0 when no MetaInfo is attached. The address XML and metadata XML are
            // inserted into the template as they are.
            int priority = 0;

            if (MetaInfo != null)
                priority = MetaInfo.Priority;

            string metaData = "";
            if (MetaInfo != null)
            {               
                metaData = MetaInfo.XmlExport();
            }
            
            return string.Format(xml, siteNo, address.XmlExport(), priority, TimeStamp, metaData);
        }

        public SolnonexAddress Address
        {
            get { return address; }
            set { address = value; }
        }

        public void Copy(SolnonexDconCommFailureAlert alert)
        {
            this.siteNo = alert.SiteNo;
            // Cloning the address keeps the copy from sharing an address object with the source
            // alert. This line requires alert.Address to be non-null.
            this.address = (SolnonexAddress)alert.Address.Clone();
            this.TimeStamp = alert.TimeStamp;
        }

        public override string Name
        {
            get
            {
                return "Digital Console Communications failure";
            }
        }

        public override string Description
        {
            get 
            {
                return string.Format("A Digital Console Failure alert has been generated at Site {0}, Address:{1}", siteNo, address.ToString());
            }
        }

        public override string GetKey
        {
            get 
            {
                // Example: site 3 gives "SolnonexDconCommFailureAlert:Site:3:Address:" followed by
                // the address text, so there is one key per site and address.
                return "SolnonexDconCommFailureAlert:Site:" + siteNo.ToString() + ":Address:" + address.ToString();
            }
        }

        public override object Clone()
        {
            return new SolnonexDconCommFailureAlert(this);
        }
    }
}
