/*
 * Keeps a network's sites in a non-generic DictionaryBase keyed by string, and lets an owner
 * observe and veto changes through three public callbacks. Add and Remove run through the
 * DictionaryBase hooks, so every insert or replace first reaches ValidateKey and ValidateValue.
 * Only after those checks does the optional SiteValidator see the site. OnSiteAdded fires after a
 * successful Add. OnSiteRemoving fires before a present key is removed.
 */
using System;

namespace Ralvotor.Solnonex.Data
{
    /// <summary>
    /// The sites of a SolnonexNetwork, keyed by SolnonexSite.GetKey().
    /// </summary>
    [Serializable]
    public class SolnonexSiteDictionary : System.Collections.DictionaryBase
    {
        /// <summary>
        /// Called for every insert or replace that passes the type checks, with true when the key
        /// already exists; because the hooks run before the store changes, an exception thrown here
        /// leaves the dictionary unchanged.
        /// </summary>
        public SolnonexSiteValidator SiteValidator = null;
        public SiteAddedDelegate OnSiteAdded = null;
        public SiteRemovingDelegate OnSiteRemoving = null;

        public SolnonexSiteDictionary()
        {
        }

        public void Add(string key, SolnonexSite site)
        {
            // DictionaryBase calls OnInsert before storing, and the Hashtable rejects a duplicate
            // key, so OnSiteAdded is reached only for a site that was actually stored.
            Dictionary.Add(key, site);
            if (OnSiteAdded != null) OnSiteAdded(site);
        }

        public System.Collections.ICollection Keys
        {
            get { return Dictionary.Keys; }
        }

        /// <summary>
        /// Read-only view: a missing key gives null, because the Hashtable returns null and the
        /// cast keeps it.
        /// </summary>
        public SolnonexSite this[string key]
        {
            get
            {
                return (SolnonexSite)Dictionary[key];
            }
        }

        public void Remove(string key)
        {
            if (Dictionary.Contains(key))
            {
                // Runs before the removal, so the handler can still find the site under its key;
                // an absent key raises no callback.
                if (OnSiteRemoving != null) OnSiteRemoving((SolnonexSite)Dictionary[key]);
            }
            Dictionary.Remove(key);
        }

        protected override void OnSet(Object key, Object oldValue, Object newValue)
        {
            ValidateKey(key);
            // The hook also runs for a key that is not yet present, so this flag tells the
            // validator whether an existing site is being replaced.
            bool isUpdate = Dictionary.Contains(key);
            ValidateValue(newValue, isUpdate);
        }

        protected override void OnInsert(Object key, Object value)
        {
            ValidateKey(key);
            ValidateValue(value, false);
        }

        private void ValidateKey(Object key)
        {
            if (!(key is String)) throw new ArgumentException("Site key must be a string.", "key");
        }

        private void ValidateValue(Object value, bool isUpdate)
        {
            // A null value fails the "as" cast as well, so null is rejected with the same
            // exception as a wrong type.
            SolnonexSite site = value as SolnonexSite;

            if (site != null)
            {
                if (SiteValidator != null) SiteValidator(site, isUpdate);
            }
            else
            {
                throw new ArgumentException("SolnonexSiteDictionary may only store SolnonexSite objects.", "site");
            }
        }
    }
}
