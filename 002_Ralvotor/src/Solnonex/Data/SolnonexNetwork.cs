/*
 * Root of the network data, holding a dictionary of sites and keeping identifiers unique across
 * the network. The constructor hooks a validator that rejects a site whose site number, or any
 * system's ASID or HSID, matches another site. It also hooks add and remove handlers that attach
 * and detach CheckSystem on each site's system dictionary. CheckSystem rejects a system whose ASID
 * or HSID is already used by a system in another site.
 */
using System;

namespace Ralvotor.Solnonex.Data
{
    /// <summary>
    /// The root class representing the network.
    /// </summary>
    [Serializable]
    public class SolnonexNetwork : SolnonexObject
    {
        private string siteLabel = null;
        /// <summary>
        /// Default key returned by GetKey, which the Key setter can replace.
        /// </summary>
        private string key = "SolnonexNet";

        public SolnonexNetwork()
        {
            // Without these hooks, sites and systems could be added with no network-wide conflict
            // checks.
            ValidatorSetup();
        }

        public const int MAX_SITES = 127;

        public SolnonexSiteDictionary Sites = new SolnonexSiteDictionary();
        private void ValidatorSetup()
        {
            Sites.SiteValidator += new SolnonexSiteValidator(this.SiteValidator);
            Sites.OnSiteAdded += new SiteAddedDelegate(SiteAdded);
            Sites.OnSiteRemoving += new SiteRemovingDelegate(SiteRemoving);
        }

        public override string GetKey()
        {
            return this.key;
        }

        public string Label
        {
            get { return this.siteLabel; }
            set { this.siteLabel = value; }
        }

        public string Key
        {
            get { return this.key; }
            set { this.key = value; }
        }

        public void SiteAdded(SolnonexSite site)
        {
            // Hooks CheckSystem into the site's system dictionary so its system validation is also
            // checked against the other sites.
            site.Systems.SystemValidator += new Ralvotor.Solnonex.Data.SolnonexSystemDictValidator(this.CheckSystem);
        }

        public void SiteRemoving(SolnonexSite site)
        {
            // Removing a new delegate for the same target and method detaches the one added in
            // SiteAdded, because delegate removal matches on target and method.
            site.Systems.SystemValidator -= new Ralvotor.Solnonex.Data.SolnonexSystemDictValidator(this.CheckSystem);
        }

        private void SiteValidator(SolnonexSite site, bool isUpdate)
        {
            SolnonexSite curSite;
            foreach (string val in this.Sites.Keys)
            {
                curSite = Sites[val] as SolnonexSite;
                // Skips the site being validated by reference, so a site already in the dictionary
                // is never compared with itself on update.
                if (!object.ReferenceEquals(site, curSite))
                {
                    // Example: adding site number 5 while another site already has 5 throws
                    // ArgumentException before any systems are compared.
                    if (site.SiteNo == curSite.SiteNo)
                        throw new System.ArgumentException("This site's site number would conflict with another site in this network.", "Site");

                    //check for system conflicts
                    CheckForSystemConflicts(site, curSite);

                }
            }
        }

        private void CheckForSystemConflicts(SolnonexSite siteOne, SolnonexSite siteTwo)
        {
            foreach (SolnonexSystem sys in siteOne.Systems.Values)
            {
                foreach (SolnonexSystem sysTwo in siteTwo.Systems.Values)
                {
                    // A match on either ASID or HSID alone is a conflict; the two need not match
                    // together.
                    if (sys.Asid == sysTwo.Asid || sys.Hsid == sysTwo.Hsid)
                    {
                        throw new System.ArgumentException("A system in this site would conflict with another system on this network.", "Site.");
                    }
                }
            }
        }

        /// <summary>
        /// Compares only with systems in sites other than system.Site, so duplicates within one
        /// site pass this check. The first conflict throws ArgumentException.
        /// </summary>
        public void CheckSystem(SolnonexSystem system, bool isUpdate)
        {
            foreach (string siteiKey in Sites.Keys)
            {
                SolnonexSite curSite = (SolnonexSite)Sites[siteiKey];
                if (system.Site != curSite)
                {
                    foreach (string syskey in curSite.Systems.Keys)
                    {
                        SolnonexSystem curSys = (SolnonexSystem)curSite.Systems[syskey];
                        if (system.Asid == curSys.Asid || system.Hsid == curSys.Hsid)
                        {
                            throw new System.ArgumentException("The system would conflict with another system on the network.", "System");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Like the other overload, but it also skips any entry in other sites stored under
        /// systemkey.
        /// </summary>
        public void CheckSystem(SolnonexSystem system, string systemkey)
        {
            foreach (string siteiKey in Sites.Keys)
            {
                SolnonexSite curSite = (SolnonexSite)Sites[siteiKey];
                if (system.Site != curSite)
                {
                    foreach (string syskey in curSite.Systems.Keys)
                    {
                        if (syskey != systemkey)
                        {
                            SolnonexSystem curSys = (SolnonexSystem)curSite.Systems[syskey];
                            if (system.Asid == curSys.Asid || system.Hsid == curSys.Hsid)
                            {
                                throw new System.ArgumentException("The system would conflict with another system on the network.", "System");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scans every site and stops at the first matching number; an empty network returns false.
        /// </summary>
        public bool IsSiteNumberInUse(int num)
        {
            bool val = false;
            foreach (string key in Sites.Keys)
            {
                if (num == Sites[key].SiteNo)
                {
                    val = true;
                    break;
                }
            }
            return val;
        }
    }
}
