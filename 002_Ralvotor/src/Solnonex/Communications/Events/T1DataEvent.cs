/*
 * Records a T1 data loss or restoration at a cage/card/channel address within a site, in the
 * InterSiteCommunications category. ToString makes a readable line from the state, site, address
 * and time stamp. GetKey uses the address only.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Events
{
    /// <summary>
    /// A representation of an SOLNONEX T1 Data event
    /// </summary>
    [Serializable()]
    public class T1DataEvent : SolnonexEvent
    {
        private Int32 siteNo = 0;
        private SolnonexAddress address = null;
        private bool dataPresent = false;

        public T1DataEvent()
        {
        }

        public T1DataEvent(int siteNo, int cage, int card, int channel, bool dataPresent)
        {
            this.siteNo = siteNo;
            this.address = new SolnonexAddress(cage, card, channel);
            this.dataPresent = dataPresent;
        }

        public int SiteNo
        {
            get { return this.siteNo; }
            set { this.siteNo = value; }
        }
        public SolnonexAddress Address
        {
            get { return this.address; }
            set { this.address = value; }
        }
        public bool DataPresent
        {
            get { return this.dataPresent; }
            set { this.dataPresent = value; }
        }

        public override SolnonexEventCatagories Category
        {
            get { return SolnonexEventCatagories.InterSiteCommunications; }
        }

        /// <summary>
        /// For example, a loss at site 3 gives "T1 Data loss:  Site:3 : &lt;address&gt; @
        /// &lt;timestamp&gt;", with two spaces after the colon because " Site:" begins with a
        /// space.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder retval = new System.Text.StringBuilder();
            retval.Append("T1 Data ");
            if (this.DataPresent)
            {
                retval.Append("restoration: ");
            }
            else
            {
                retval.Append("loss: ");
            }

            retval.Append(" Site:");
            retval.Append(this.SiteNo.ToString());
            retval.Append(" : ");
            retval.Append(this.Address.ToString());
            retval.Append(" @ ");
            retval.Append(this.TimeStamp.ToString());
            return retval.ToString();
        }

        public override string GetKey()
        {
            // Address must be set first; loss and restoration at one address share the same key.
            return String.Format("T1DataEvent:{0}", Address.ToString());
        }

        /// <summary>
        /// Builds a new SolnonexAddress from the parts instead of sharing the reference. It copies
        /// TimeStamp, which the constructor does not set.
        /// </summary>
        public override object Clone()
        {
            T1DataEvent tde = new T1DataEvent(siteNo, address.Cage, address.Card, address.Channel, dataPresent);
            tde.TimeStamp = this.TimeStamp;
            return tde;
        }   
    }
}
