using System;
using System.Text;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Events
{
    /// <summary>
    /// This class represents a T1 carrier loss or restoration event in the SOLNONEX.
    /// </summary>
    [Serializable]
    public class T1CarrierEvent : SolnonexEvent
    {
        #region Field Members
        SolnonexAddress address = null;
        bool carrier = false;
        int siteNo = 0;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a T1CarrierEvent instance.
        /// </summary>
        public T1CarrierEvent()
            : base()
        { }

        /// <summary>
        /// Initializes a T1CarrierEvent instance.
        /// </summary>
        public T1CarrierEvent(int siteNo, int cage, int card, int channel, bool carrier)
        {
            // The address is rebuilt from cage, card and channel. The site number is kept
            // separately.
            address = new SolnonexAddress(cage, card, channel);
            this.siteNo = siteNo;
            this.carrier = carrier;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the Category for T1CarrierEvent.
        /// </summary>
        /// <returns></returns>
        public override SolnonexEventCatagories Category
        {
            get
            {
                return SolnonexEventCatagories.InterSiteCommunications;
            }
        }

        /// <summary>
        /// The source site number.
        /// </summary>
        public int SiteNo
        {
            get { return siteNo; }
            set { siteNo = value; }
        }

        /// <summary>
        /// The source address.
        /// </summary>
        public SolnonexAddress Address
        {
            get { return address; }
            set { address = value; }
        }

        /// <summary>
        /// The new carrier state.
        /// </summary>
        public bool Carrier
        {
            get { return carrier; }
            set { carrier = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Overrides the .ToString method.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder rsltBuf = new StringBuilder();

            rsltBuf.Append("T1 Carrier ");
            // When carrier is true the text says restoration; when false it says loss.
            if (carrier)
                rsltBuf.Append("restoration: ");
            else
                rsltBuf.Append("loss: ");
            rsltBuf.Append(" Site:");
            rsltBuf.Append(SiteNo.ToString());
            rsltBuf.Append(" : ");
            rsltBuf.Append(Address.ToString());
            rsltBuf.Append(" @ ");
            rsltBuf.Append(TimeStamp.ToString());
            return rsltBuf.ToString();
        }

        /// <summary>
        /// Create the key for the event.
        /// </summary>
        /// <returns></returns>
        public override string GetKey()
        {
            // The key uses only the address, not the site number. Events for the same address at
            // different sites therefore share a key.
            return string.Format("T1CarrierEvent:{0}", Address.ToString());
        }

        #region ICloneable Members

        /// <summary>
        /// Creates a copy of this event.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The clone gets a new address built from the same values and the same timestamp.
            T1CarrierEvent rtrnEvt = new T1CarrierEvent(siteNo, address.Cage, address.Card, address.Channel, carrier);
            rtrnEvt.TimeStamp = TimeStamp;
            return rtrnEvt;
        }

        #endregion
        #endregion

    }
}
