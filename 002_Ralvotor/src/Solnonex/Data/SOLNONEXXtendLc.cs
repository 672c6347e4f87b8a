/*
 * Models a unit that connects to the network through exactly one SolnonexXtendCard, along with a
 * keyed dictionary of such units. The link is two-sided: CreateLink sets both this unit's partner
 * and the card's Link, and RemoveLink clears both, while the Link setter changes only this side.
 * The unit also reports its link condition and alerts through IStateNotifier. The dictionary
 * requires string keys and SolnonexXtendLc values, runs an optional validator on inserts and sets,
 * and fires optional callbacks after Add and before Remove.
 */
using System;

namespace Ralvotor.Solnonex.Data
{
    [Serializable]
    public class SolnonexXtendLc : SolnonexObject, ILinkable, IStateNotifier
    {
        /// <summary>
        /// The key is built from the system's key, so system must be set. For example, a system key
        /// "S1" gives "SolnonexXtendLc:S1".
        /// </summary>
        public override string GetKey()
        {
            return "SolnonexXtendLc:" + system.GetKey();
        }

        /// <summary>
        /// A new unit starts in the Normal condition until Condition is set.
        /// </summary>
        LinkCondition linkCondition = LinkCondition.Normal;
        SolnonexXtendCard linkPartner = null;

        SolnonexSystem system = null;
        public SolnonexSystem System
        {
            set { system = value; }
            get { return system; }
        }
        
        public SolnonexXtendLc(SolnonexSystem system) : base()
        {
            this.system = system;
        }

        #region ILinkable
        /// <summary>
        /// Sets both ends of the link. Any partner other than an SolnonexXtendCard throws, so the method
        /// never returns false.
        /// </summary>
        public bool CreateLink(ILinkable linkPartner)
        {
            bool bSuccessfulLink = false;
            SolnonexXtendCard xtendCard = linkPartner as SolnonexXtendCard;

            if (xtendCard != null)
            {
                this.linkPartner = xtendCard;
                // The card's Link is pointed back at this unit so each side references the other.
                xtendCard.Link = this;
                bSuccessfulLink = true;
            }
            else
            {
                throw new ArgumentException("The SOLNONEX Xtend can only be connected to the network via a SOLNONEX Xtend Card.", "linkPartner");
            }

            return bSuccessfulLink;
        }

        /// <summary>
        /// Returns false when there was no partner to unlink.
        /// </summary>
        public bool RemoveLink()
        {
            bool bSuccessfulRemove = false;

            if (linkPartner != null)
            {
                // The card's side is cleared before this unit's reference is dropped, since that
                // reference is needed to reach the card.
                linkPartner.Link = null;
                linkPartner = null;
                bSuccessfulRemove = true;
            }
            return bSuccessfulRemove;
        }
        /// <summary>
        /// The setter sets only this end and does not update the partner's Link, which is what lets
        /// CreateLink set the partner without a loop. A null value clears it.
        /// </summary>
        public ILinkable Link
        {
            get { return linkPartner; }
            set
            {
                SolnonexXtendCard xtendCard = value as SolnonexXtendCard;

                if (xtendCard != null || value == null)
                {
                    this.linkPartner = xtendCard;
                }
                else
                {
                    throw new ArgumentException("The SOLNONEX Xtend can only be connected to the network via a SOLNONEX Xtend Card.", "linkPartner");
                }
            }
        }
        #endregion ILinkable

        #region IStateNotifier
        public LinkCondition Condition
        {
            set {linkCondition = value;}
            get { return linkCondition; }
        }

        public SolnonexObject LinkContext
        {
            // The unit returns itself as the context object for notifications.
            get { return (SolnonexObject)this; }
        }

        public Ralvotor.Solnonex.Alerts.SolnonexAlertDictionary LinkAlerts
        {
            get { return Alerts; }
        }
        #endregion IStateNotifier
    }

    [Serializable]
    public class SolnonexXtendDictionary : System.Collections.DictionaryBase
    {
        /// <summary>
        /// These public fields default to null, which means no validation is run and no callbacks
        /// fire.
        /// </summary>
        public SolnonexXtendValidator XtendValidator = null;
        public XtendAddedDelegate OnXtendAdded = null;
        public XtendRemovingDelegate OnXtendRemoving = null;


        public SolnonexXtendDictionary()
        {
        }

        /// <summary>
        /// The callback fires only after Dictionary.Add succeeds. A duplicate key throws inside
        /// Add, so OnXtendAdded is not called.
        /// </summary>
        public void Add(string key, SolnonexXtendLc xtend)
        {
            Dictionary.Add(key, xtend);
            if (OnXtendAdded != null) OnXtendAdded(xtend);
        }

        public System.Collections.ICollection Keys
        {
            get { return Dictionary.Keys; }
        }

        public SolnonexXtendLc this[string key]
        {
            get
            {
                return (SolnonexXtendLc)Dictionary[key];
            }
            set
            {
                // Assigning through the indexer goes through OnSet and its validation, but never
                // fires OnXtendAdded, even when the key is new.
                Dictionary[key] = value;
            }
        }
        public void Remove(string key)
        {
            // The removing callback fires only for a key that is present and runs before the entry
            // is gone. Removing a missing key does nothing.
            if (Dictionary.Contains(key))
            {
                if (OnXtendRemoving != null) OnXtendRemoving((SolnonexXtendLc)Dictionary[key]);
            }
            Dictionary.Remove(key);
        }
        protected override void OnSet(Object key, Object oldValue, Object newValue)
        {
            ValidateKey(key);
            // OnSet runs before the stored value changes, so Contains is true when an existing
            // entry is being replaced and false when the indexer adds a new key.
            bool isUpdate = Dictionary.Contains(key);
            ValidateValue(newValue, isUpdate);
        }
        protected override void OnInsert(Object key, Object value)
        {
            ValidateKey(key);
            // An insert is always reported to the validator as a new entry, never as an update.
            ValidateValue(value, false);
        }

        private void ValidateKey(Object key)
        {
            if (!(key is String)) throw new ArgumentException("Site key must be a string.", "key");
        }

        private void ValidateValue(Object value, bool isUpdate)
        {
            SolnonexXtendLc xtend = value as SolnonexXtendLc;

            if (xtend != null)
            {
                // The validator receives the unit and the update flag; with no validator set, any
                // SolnonexXtendLc is accepted.
                if (XtendValidator != null) XtendValidator(xtend, isUpdate);
            }
            else
            {
                // A null value also ends up here, because "as" yields null for it.
                throw new ArgumentException("SolnonexSiteDictionary may only store SolnonexSite objects.", "site");
            }
        }
    }
}
