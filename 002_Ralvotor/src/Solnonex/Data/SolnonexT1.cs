using System;
using Ralvotor.Solnonex.Communications.Messages;
using Ralvotor.Solnonex.Alerts;

namespace Ralvotor.Solnonex.Data
{
    /// <summary>
    /// Represents a T1/2M special purpose card in a SOLNONEX site.
    /// </summary>
    [Serializable]
    public class SolnonexT1 : SolnonexCard, ILinkable, IStateNotifier
    {
        T1Type t1Type = T1Type.D4;
        int pcmBus = 0;
        int t1RunLength = 0;
        int t1DataSlots = 1;
        bool isB8zs = false;
        bool isErrorChecking = false;
        bool isT1Master = false;

        SolnonexT1 t1Link = null;
        LinkCondition condition = LinkCondition.Normal;

        public SolnonexT1()
        {
            this.Type = CardTypes.T1Card;
        }


        /// <summary>
        /// The type of T1 card.
        /// </summary>
        public T1Type T1Type
        {
            get
            {
                return this.t1Type;
            }
            set
            {
                this.t1Type = value;
            }
        }

        /// <summary>
        /// The PCM bus number (see 3600-series patch planner).
        /// </summary>
        public int PcmBus
        {
            get
            {
                return this.pcmBus;
            }
            set
            {
                this.pcmBus = value;
            }
        }

        /// <summary>
        /// The T1 run length.
        /// </summary>
        public int T1RunLength
        {
            get
            {
                return this.t1RunLength;
            }
            set
            {
                this.t1RunLength = value;
            }
        }

        /// <summary>
        /// Index of the DS0 slot.
        /// </summary>
        public int T1DataSlots
        {
            get
            {
                return this.t1DataSlots;
            }
            set
            {
                this.t1DataSlots = value;
            }
        }

        /// <summary>
        /// Indicates usage of Bipolar with 8 Zero Substitution.
        /// </summary>
        public bool IsB8ZS
        {
            get
            {
                return this.isB8zs;
            }
            set
            {
                this.isB8zs = value;
            }
        }

        /// <summary>
        /// Indicates usage of CRC-5 error checking.
        /// </summary>
        public bool IsErrorChecking
        {
            get
            {
                return this.isErrorChecking;
            }
            set
            {
                this.isErrorChecking = value;
            }
        }

        /// <summary>
        /// Indicates that this T1 is designated as the master
        /// T1 in a T1 link.
        /// </summary>
        public bool IsT1Master
        {
            get
            {
                return this.isT1Master;
            }
            set
            {
                this.isT1Master = value;
            }
        }

        /// <summary>
        /// Creates the cache key based solely on an address.
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public static String BuildKey(SolnonexAddress a)
        {
            return "SolnonexT1Card:" + a.ToString();
        }

        public override string GetKey()
        {
            return BuildKey(this.Address);
        }


        /// <summary>
        /// Equals override.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            else if (this.GetType() != obj.GetType())
                return false;
            else
            {
                SolnonexT1 t1 = obj as SolnonexT1;
                if (t1 != null)
                {
                    if (!this.T1Type.Equals(t1.T1Type))
                        return false;
                    if (!this.PcmBus.Equals(t1.PcmBus))
                        return false;
                    if (!this.T1RunLength.Equals(t1.T1RunLength))
                        return false;
                    if (!this.T1DataSlots.Equals(t1.T1DataSlots))
                        return false;
                    if (!this.IsB8ZS.Equals(t1.IsB8ZS))
                        return false;
                    if (!this.IsErrorChecking.Equals(t1.IsErrorChecking))
                        return false;
                    if (!this.IsT1Master.Equals(t1.IsT1Master))
                        return false;
                    if (!this.Address.Equals(t1.Address))
                        return false;
                    // Sites are compared by key. A null Site on either card throws here.
                    if (!this.Site.GetKey().Equals(t1.Site.GetKey()))
                        return false;
                }
                else
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Generates a hashcode value.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The hash uses only Address, and Address is one of the fields Equals compares, so
            // equal cards hash alike.
            return this.Address.GetHashCode();
        }

        #region ILinkable Members

        /// <summary>
        /// This sets both sides of the pair. A partner that is not an SolnonexT1 returns false and
        /// changes nothing. Any earlier partner of either card is not unlinked.
        /// </summary>
        public bool CreateLink(ILinkable linkPartner)
        {
            bool bRet = false;
            SolnonexT1 t1Card = linkPartner as SolnonexT1;
            if (t1Card != null)
            {
                t1Card.Link = this;
                this.t1Link = t1Card;
                bRet = true;
            }

            return bRet;
        }


        public ILinkable Link
        {
            get
            {
                return this.t1Link;
            }
            set
            {
                // Null clears the link. Any other non-T1 value throws, so a link always points to
                // an SolnonexT1 or to nothing.
                if (value == null)
                {
                    this.t1Link = null;
                }
                else
                {
                    SolnonexT1 t1 = value as SolnonexT1;
                    if (t1 != null)
                    {
                        this.t1Link = t1;
                    }
                    else
                    {
                        throw new ArgumentException("Can not link T1 and non-T1 linkable items together.", "value");
                    }
                }
            }
        }

        public LinkCondition Condition
        {
            get
            {
                return this.condition;
            }
            set
            {
                this.condition = value;
            }
        }

        public bool RemoveLink()
        {
            bool bRet = false;

            if (this.t1Link != null)
            {
                this.t1Link.Link = null;
                this.t1Link = null;
                bRet = true;
            }

            return bRet;
        }

        #endregion

        #region IStateNotifier Members

        public SolnonexObject LinkContext
        {
            get { return Site; }
        }

        public SolnonexAlertDictionary LinkAlerts
        {
            get { return Alerts; }
        }

        #endregion

        public override
            string ToString()
        {
            // Cage, card and channel are stored zero-based and shown one-based. Example: 0,2,5
            // displays as "SOLNONEX T1 1-3-6".
            return String.Format("SOLNONEX T1 {0}-{1}-{2}", Address.Cage + 1, Address.Card + 1, Address.Channel + 1);
        }
    }
}
