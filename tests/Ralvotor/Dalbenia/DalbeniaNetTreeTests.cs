/*
 * Builds a DalbeniaNetTree for current site 1 from queues of link, neighbor and AHS records, then
 * checks how it rebuilds those tables and marks faults. The first test reads back the tables it
 * parsed. These come out in a fixed order and each ends with an all-zero terminal row. The second
 * feeds in faulty tables and checks which objects carry which error types, the orphan lists, the
 * error event, and adding links beyond the limit. Helpers build records with only the fields the
 * tree needs.
 */
using System.Collections;
using System.Collections.Generic;
using Ralvotor.Dalbenia.Networking.NetTree;
using Ralvotor.Solnonex.Data;
using Ralvotor.Solnonex.Data.SolnonexTable;
using Xunit;

namespace Tests.Ralvotor.Dalbenia
{
    public class DalbeniaNetTreeTests
    {
        /// <summary>
        /// Only the card of the address is set. Cage and channel stay 0, so the card number alone
        /// makes a link address unique.
        /// </summary>
        private static LinkRecord Link(int card, int site)
        {
            LinkRecord rec = new LinkRecord();
            rec.Address = new SolnonexAddress(0, card, 0);
            rec.SiteNo = site;
            return rec;
        }

        private static NeighborRecord Neighbor(int near, int far)
        {
            NeighborRecord rec = new NeighborRecord();
            rec.NearSite = near;
            rec.FarSite = far;
            return rec;
        }

        private static AhsRecord Ahs(int site, ushort hsid, int asid)
        {
            AhsRecord rec = new AhsRecord();
            rec.SiteNo = site;
            rec.Hsid = hsid;
            rec.Asid = asid;
            return rec;
        }

        private static Queue Q(params object[] recs)
        {
            return new Queue(recs);
        }

        /// <summary>
        /// A non-null Find result means the object's error list holds at least one error of that
        /// type.
        /// </summary>
        private static bool Has(DalbeniaNetTreeObj obj, NET_TREE_ERROR_TYPES type)
        {
            return obj.ErrorList.Find(DalbeniaNetTreeError.ERROR_TYPE_STR, type) != null;
        }

        [Fact]
        public void ParsedTablesAreWrittenBackUnchanged()
        {
            DalbeniaNetTree tree = new DalbeniaNetTree(1);
            // A neighbor row with near equal to far names a DC site, here 10 and 20, which the two
            // links point to. The other rows attach sites 11, 12 and 21 to them.
            tree.ParseTables(
                Q(Link(3, 20), Link(2, 10)),
                Q(Neighbor(10, 10), Neighbor(20, 20), Neighbor(10, 11), Neighbor(20, 21), Neighbor(10, 12)),
                Q(Ahs(1, 1, 1), Ahs(10, 100, 5), Ahs(11, 110, 6), Ahs(12, 120, 7), Ahs(20, 200, 8), Ahs(21, 210, 9)));

            Assert.False(tree.HasNetworkErrors);
            Assert.Equal(2, tree.CurrentSite.AssociatedLinks.Count);

            List<string> links = new List<string>();
            foreach (LinkRecord rec in tree.GetLinkTable()) links.Add(rec.Address.Card + ">" + rec.SiteNo);
            // Written sorted by card (2 before 3, although 3 was parsed first), followed by the
            // terminal row.
            Assert.Equal(new[] { "2>10", "3>20", "0>0" }, links);

            List<string> neighbors = new List<string>();
            foreach (NeighborRecord rec in tree.GetNeighborTable()) neighbors.Add(rec.NearSite + ">" + rec.FarSite);
            // Grouped by DC site: each DC site's own row comes first, then site 10's far sites
            // before site 20's.
            Assert.Equal(new[] { "10>10", "20>20", "10>11", "10>12", "20>21", "0>0" }, neighbors);

            List<string> ahs = new List<string>();
            foreach (AhsRecord rec in tree.GetAHSTable()) ahs.Add(rec.SiteNo + ":" + rec.Hsid + ":" + rec.Asid);
            Assert.Equal(new[] { "1:1:1", "10:100:5", "11:110:6", "12:120:7", "20:200:8", "21:210:9", "0:0:0" }, ahs);
        }

        [Fact]
        public void FaultsInTheTablesAreMarked()
        {
            DalbeniaNetTree tree = new DalbeniaNetTree(1);
            List<DalbeniaNetTreeError> raised = new List<DalbeniaNetTreeError>();
            tree.ErrListChangedEvent += delegate(object sender, ErrListChgEventArgs e) { raised.Add(e.Error); };

            // Card 2 is used twice, and no DC site 50 exists for the card 4 link. DC site 40 has
            // no link, and site 31's near site 30 is not a DC site. HSID 100 is on both sites 10
            // and 20, site 99 appears only in the AHS table, and site 1 has no AHS row.
            tree.ParseTables(
                Q(Link(2, 10), Link(2, 20), Link(4, 50)),
                Q(Neighbor(10, 10), Neighbor(20, 20), Neighbor(40, 40), Neighbor(30, 31)),
                Q(Ahs(10, 100, 5), Ahs(20, 100, 6), Ahs(99, 990, 7)));

            // The links keep the order in which they were parsed.
            DalbeniaNetTreeLink dupA = tree.CurrentSite.AssociatedLinks[0];
            DalbeniaNetTreeLink dupB = tree.CurrentSite.AssociatedLinks[1];
            DalbeniaNetTreeLink noDC = tree.CurrentSite.AssociatedLinks[2];
            Assert.True(Has(dupA, NET_TREE_ERROR_TYPES.DUPLICATE_LINK_ADDRESS) && Has(dupB, NET_TREE_ERROR_TYPES.DUPLICATE_LINK_ADDRESS));
            Assert.True(Has(noDC, NET_TREE_ERROR_TYPES.MISSING_DC_SITE));
            Assert.False(Has(noDC, NET_TREE_ERROR_TYPES.DUPLICATE_LINK_ADDRESS));

            DalbeniaNetTreeSite site10 = tree.AllSites.Find(DalbeniaNetTreeSite.SITE_NUM_PROP_STR, (ushort)10);
            DalbeniaNetTreeSite site20 = tree.AllSites.Find(DalbeniaNetTreeSite.SITE_NUM_PROP_STR, (ushort)20);
            Assert.True(Has(site10.AssociatedAHS[0], NET_TREE_ERROR_TYPES.DUPLICATE_HSID) && Has(site20.AssociatedAHS[0], NET_TREE_ERROR_TYPES.DUPLICATE_HSID));
            Assert.True(Has(tree.CurrentSite, NET_TREE_ERROR_TYPES.MISSING_ASID_HSID));
            Assert.False(Has(site10, NET_TREE_ERROR_TYPES.MISSING_ASID_HSID));

            // the DC site 40 has no link, site 31 no DC site, and site 99 exists only in the AHS table
            Assert.Equal(1, tree.OrphanedDCSites.Count);
            Assert.Equal(40, tree.OrphanedDCSites[0].SiteNumber);
            // The two orphaned sites are 31 and 99.
            Assert.Equal(2, tree.OrphanedFHS.Count);
            foreach (DalbeniaNetTreeFHS fhs in tree.OrphanedFHS) Assert.True(Has(fhs, NET_TREE_ERROR_TYPES.ORPHANED_SITE));
            Assert.True(tree.HasNetworkErrors);
            Assert.Contains(raised, e => e.ErrorType == NET_TREE_ERROR_TYPES.ORPHANED_SITE);

            // the tree keeps every row: a ninth link is added but marks the current site
            for (int card = 5; card <= 10; card++)
            {
                DalbeniaNetTreeLink link = tree.CreateLink();
                link.Address = new SolnonexAddress(0, card, 0);
                // Cards 5 to 10 add six links to the three already parsed, giving 9.
                tree.AddLinktoCS(link);
            }
            Assert.Equal(9, tree.CurrentSite.AssociatedLinks.Count);
            Assert.True(Has(tree.CurrentSite, NET_TREE_ERROR_TYPES.MAX_LINKS_EXCEEDED));
        }
    }
}
