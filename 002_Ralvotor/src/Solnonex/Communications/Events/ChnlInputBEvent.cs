/*
 * An event reporting that a channel's input B alarm at a cage/card/channel address has become
 * active or cleared. It is in the CardAlarms category. Its key is built from the address alone,
 * and Clone rebuilds the address from its parts and copies TimeStamp.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Events
{
    /// <summary>
    /// Used to create an Ntsd Alarm to reflect alarm active
    /// </summary>
    [Serializable]
    public class ChnlInputBEvent : SolnonexEvent
    {
        private Int32 siteNo = 0;
        /// <summary>
        /// Stays null with the parameterless constructor, and then GetKey and Clone throw until
        /// Address is set.
        /// </summary>
        private SolnonexAddress address = null;
        private bool active = false;

        public ChnlInputBEvent()
        {
        }

        public ChnlInputBEvent(int siteNo, int cage, int card, int channel, bool active)
        {
            this.siteNo = siteNo;
            this.address = new SolnonexAddress(cage, card, channel);
            this.active = active;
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
        public bool Active
        {
            get { return this.active; }
            set { this.active = value; }
        }

        public override SolnonexEventCatagories Category
        {
            get { return SolnonexEventCatagories.CardAlarms; }
        }

        public override string GetKey()
        {
            // Site number and active state are left out, so raising and clearing at one address
            // share a key.
            return String.Format("ChnlInputBEvent:{0}", Address.ToString());
        }

        public override object Clone()
        {
            ChnlInputBEvent cibe = new ChnlInputBEvent(siteNo, address.Cage, address.Card, address.Channel, active);
            cibe.TimeStamp = this.TimeStamp;
            return cibe;
        }      
    }
}
