/*
 * Wraps a net tree site; building one from another site copies only that site's number, through
 * ParseNetTreeSite.
 */
namespace Ralvotor.Dalbenia.Networking.NetTree
{
    public class DalbeniaNetTreeFHS : DalbeniaNetTreeSite
    {
        public DalbeniaNetTreeFHS() : base() {}

        public DalbeniaNetTreeFHS(ushort inSiteNum) : base(inSiteNum) { }

        /// <summary>
        /// Runs the base default constructor before the number is copied.
        /// </summary>
        public DalbeniaNetTreeFHS(DalbeniaNetTreeSite netSite)
        {
            ParseNetTreeSite(netSite);
        }

        public void ParseNetTreeSite(DalbeniaNetTreeSite netSite)
        {
            siteNum = netSite.SiteNumber;
            
        }
    }
}
