/*
 * Builds small Solnonex networks in memory and checks the rules their keyed collections keep. Site
 * numbers and HSIDs must be unique across the network, ASIDs within a site, and card addresses and
 * Xtend keys within their collections. A site holds at most MAX_SYSTEMS systems. The tests also
 * cover two-way card links, deep cloning, saving and loading from disk, and the 256-byte-per-site
 * Seralize44 table. The helpers Site, T1 and TwoLinkedSites make sites with one system, T1 cards
 * and a pair of sites linked over T1.
 */
using System;
using System.IO;
using Ralvotor.Solnonex;
using Ralvotor.Solnonex.Data;
using Xunit;

namespace Tests.Ralvotor.Data
{
    public class NetworkModelTests
    {
        /// <summary>
        /// A site with one system, keyed by its own GetKey. Site 1 with HSID 101 and ASID 11 has
        /// system key "SYSTEM:101-11".
        /// </summary>
        static SolnonexSite Site(int siteNo, int hsid, int asid)
        {
            SolnonexSite site = new SolnonexSite();
            site.SiteNo = siteNo;
            SolnonexSystem sys = new SolnonexSystem(hsid, asid);
            site.Systems.Add(sys.GetKey(), sys);
            return site;
        }

        /// <summary>
        /// Adds a T1 card at channel 0 of the given cage and card. Its key is
        /// "SolnonexT1Card:cage-card-0".
        /// </summary>
        static SolnonexT1 T1(SolnonexSite site, int cage, int card)
        {
            SolnonexT1 t1 = new SolnonexT1();
            t1.Address = new SolnonexAddress(cage, card, 0);
            site.Cards.Add(t1);
            return t1;
        }

        static SolnonexNetwork TwoLinkedSites()
        {
            SolnonexNetwork net = new SolnonexNetwork();
            SolnonexSite one = Site(1, 101, 11), two = Site(2, 102, 12);
            net.Sites.Add(one.GetKey(), one);
            net.Sites.Add(two.GetKey(), two);
            // CreateLink returns true and links the two cards in both directions.
            Assert.True(T1(one, 0, 3).CreateLink(T1(two, 1, 4)));
            return net;
        }

        [Fact]
        public void NetworkSiteAndSystemUniquenessIsEnforced()
        {
            SolnonexNetwork net = TwoLinkedSites();
            SolnonexSite sameNo = Site(2, 103, 13), sameHsid = Site(3, 101, 14);
            // The key "x" is new, but site number 2 is already used.
            Assert.Throws<ArgumentException>(() => net.Sites.Add("x", sameNo));
            // HSID 101 already belongs to a system of site 1.
            Assert.Throws<ArgumentException>(() => net.Sites.Add(sameHsid.GetKey(), sameHsid));
            // HSID 102 is used in site 2, and the check covers the whole network, not just site 1.
            Assert.Throws<ArgumentException>(() => net.Sites["Site:1"].Systems.Add("y", new SolnonexSystem(102, 20)));
            Assert.True(net.IsSiteNumberInUse(2));
            Assert.False(net.IsSiteNumberInUse(3));

            SolnonexSite site = net.Sites["Site:1"];
            // HSID 150 is new, but ASID 11 is already used in this site.
            Assert.Throws<ArgumentException>(() => site.Systems.Add("z", new SolnonexSystem(150, 11)));
            // With the one system it already has, the site is now full at MAX_SYSTEMS systems.
            for (int i = 1; i < SolnonexSite.MAX_SYSTEMS; i++)
                site.Systems.Add("s" + i, new SolnonexSystem(200 + i, 30 + i));
            Assert.Throws<ArgumentException>(() => site.Systems.Add("s9", new SolnonexSystem(300, 40)));

            SolnonexT1 twin = new SolnonexT1();
            twin.Address = new SolnonexAddress(0, 3, 0);
            // A card at address 0-3-0 already exists, so a different key does not let a second one
            // in.
            Assert.Throws<ArgumentException>(() => site.Cards.Add("other key", twin));
            // Adding a card sets its Site to the site that owns it.
            Assert.Same(site, ((SolnonexT1)site.Cards["SolnonexT1Card:0-3-0"]).Site);
            // a card or system set again under its own key is an update, also on a full site
            site.Cards["SolnonexT1Card:0-3-0"] = site.Cards["SolnonexT1Card:0-3-0"];
            // The indexer here rewrites an existing entry.
            SolnonexSite lone = Site(5, 160, 16);
            string sysKey = new SolnonexSystem(160, 16).GetKey();
            lone.Systems[sysKey] = lone.Systems[sysKey];
        }

        [Fact]
        public void LinksAndXtendsPairAndUnpair()
        {
            SolnonexSite site = Site(1, 101, 11);
            SolnonexT1 a = T1(site, 0, 1), b = T1(site, 0, 2);
            a.CreateLink(b);
            // Removing from either end clears the link on both cards.
            Assert.True(a.RemoveLink());
            Assert.Null(a.Link);
            Assert.Null(b.Link);

            SolnonexXtendLc lc = new SolnonexXtendLc(site.Systems["SYSTEM:101-11"]);
            site.Xtends.Add(lc.GetKey(), lc);
            // A second LC for the same system gets the same key and is rejected.
            Assert.Throws<ArgumentException>(() => site.Xtends.Add(lc.GetKey(), new SolnonexXtendLc(lc.System)));
            SolnonexXtendCard card = new SolnonexXtendCard();
            Assert.True(lc.CreateLink(card));
            Assert.Same(lc, card.Link);
            Assert.True(card.RemoveLink());
            Assert.Null(lc.Link);
            Assert.Null(card.Link);
        }

        [Fact]
        public void SiteCloneCopiesEachCardWithItsSettings()
        {
            SolnonexSite site = Site(1, 101, 11);
            SolnonexACon acon = new SolnonexACon();
            acon.Address = new SolnonexAddress(0, 4, 1);
            acon.ConsoleHSID = 1234;
            acon.VOXThreshold = 300;
            site.Cards.Add(acon);
            T1(site, 0, 5).PcmBus = 3;

            // Clone copies each card as a new object with equal settings, including its Address.
            SolnonexSite copy = (SolnonexSite)site.Clone();
            SolnonexACon aconCopy = (SolnonexACon)copy.Cards[acon.GetKey()];
            // Equality compares the card's settings, not the reference.
            Assert.Equal(acon, aconCopy);
            Assert.NotSame(acon.Address, aconCopy.Address);
            Assert.Equal(3, ((SolnonexT1)copy.Cards["SolnonexT1Card:0-5-0"]).PcmBus);
            // a system added to the copy is not added to the original
            copy.Systems.Add("s2", new SolnonexSystem(102, 12));
            Assert.Equal(1, site.Systems.Count);
        }

        [Fact]
        public void NetworkSavesToDiskAndLoadsBack()
        {
            string file = Path.Combine(Path.GetTempPath(), "ralvotor-net-" + Guid.NewGuid() + ".bin");
            try
            {
                SolnonexNetwork net = TwoLinkedSites();
                // NoTime set as a major alarm flag makes MajorAlarm true after loading.
                net.Sites["Site:2"].MajorAlarmFlags = SiteMajorAlarms.NoTime;
                Assert.True(net.SaveToDisk(file));
                SolnonexNetwork back = (SolnonexNetwork)SolnonexObject.LoadFromDisk(file);
                Assert.True(back.Sites["Site:2"].MajorAlarm);
                Assert.False(back.Sites["Site:1"].MajorAlarm);
                SolnonexT1 t1 = (SolnonexT1)back.Sites["Site:1"].Cards["SolnonexT1Card:0-3-0"];
                // The loaded T1 link still points to the card in site 2.
                Assert.Equal(2, ((SolnonexSite)t1.Link.LinkContext).SiteNo);
                // The loaded network still rejects a duplicate site number.
                Assert.Throws<ArgumentException>(() => back.Sites.Add("x", Site(1, 1, 1)));
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void Seralize44ThenDeseralize44GivesTheSameNetwork()
        {
            MemoryStream table = new SolnonexNetworkSeralizer(TwoLinkedSites()).Seralize44();
            // Each site takes 256 bytes, so two sites take 512.
            Assert.Equal(2 * 256, table.Length);
            SolnonexNetwork back = new SolnonexNetworkSeralizer().Deseralize44(table);

            Assert.Equal(2, back.Sites.Count);
            SolnonexSite two = back.Sites["Site:2"];
            Assert.Equal(1, two.Systems.Count);
            Assert.Equal(12, two.Systems["SYSTEM:102-12"].Asid);
            SolnonexT1 t1 = (SolnonexT1)two.Cards["SolnonexT1Card:1-4-0"];
            // The link is rebuilt to site 1's card at 0-3-0 and points back to this card.
            Assert.Equal(new SolnonexAddress(0, 3, 0), ((SolnonexT1)t1.Link).Address);
            Assert.Same(t1, t1.Link.Link);
            Assert.Equal(1, ((SolnonexSite)t1.Link.LinkContext).SiteNo);
        }
    }
}
