/*
 * Checks how alert settings are looked up from most to least specific: channel, card, site,
 * network, then the built-in default. It also checks that saved settings survive a round trip
 * through a file.
 */
using System;
using System.IO;
using Ralvotor.Solnonex.Alerts;
using Ralvotor.Solnonex.Data;
using Xunit;

namespace Tests.Ralvotor.Data
{
    public class AlertMetaInfoTests
    {
        /// <summary>
        /// Only the priority is set, so the priority returned shows which level's entry matched.
        /// </summary>
        static AlertMetaInfo Ami(int priority)
        {
            AlertMetaInfo ami = new AlertMetaInfo();
            ami.Priority = priority;
            return ami;
        }

        [Fact]
        public void LookupGoesChannelCardSiteNetworkDefaults()
        {
            AlertMetaInfoManager mgr = new AlertMetaInfoManager();
            SolnonexChnlAlertA alert = new SolnonexChnlAlertA(4, new SolnonexAddress(1, 2, 1));
            string name = alert.Name;
            Assert.Equal(3, mgr.GetMetaInfo(alert).Priority);   // built-in default

            // BuildKey with no parts gives the network-wide level that sits under the defaults.
            mgr.SaveMetaInfo(Ami(-1), name, mgr.BuildKey());
            mgr.SaveMetaInfo(Ami(-2), name, 4);
            mgr.SaveMetaInfo(Ami(-3), name, 4, 1, 2);
            mgr.SaveMetaInfo(Ami(-4), name, 4, 1, 2, 1);
            // Saved under a different alert name at the same card, so it never matches this alert.
            mgr.SaveMetaInfo(Ami(9), "another alert", 4, 1, 2, 0);
            // The channel-level entry for site 4, address 1-2-1, is the most specific, so it wins.
            Assert.Equal(-4, mgr.GetMetaInfo(alert).Priority);

            Assert.True(mgr.RemoveMetaInfo(name, 4, 1, 2, 1));
            // A second removal finds nothing and returns false.
            Assert.False(mgr.RemoveMetaInfo(name, 4, 1, 2, 1));
            Assert.Equal(-3, mgr.GetMetaInfo(alert).Priority);
            alert.Address.Channel = 0;
            // The card-level entry still matches after the channel changes to 0.
            Assert.Equal(-3, mgr.GetMetaInfo(alert).Priority);
            mgr.RemoveMetaInfo(name, 4, 1, 2);
            Assert.Equal(-2, mgr.GetMetaInfo(alert).Priority);
            mgr.RemoveMetaInfo(name, 4);
            Assert.Equal(-1, mgr.GetMetaInfo(alert).Priority);
            // A different alert type has its own built-in default and ignores entries saved under
            // this alert's name.
            Assert.Equal(8, mgr.GetMetaInfo(new SolnonexFwAlert(4)).Priority);
        }

        [Fact]
        public void SavedSettingsLoadBack()
        {
            // A unique temp file, removed in finally whatever the outcome.
            string file = Path.Combine(Path.GetTempPath(), "ralvotor-ami-" + Guid.NewGuid() + ".bin");
            try
            {
                AlertMetaInfoManager mgr = new AlertMetaInfoManager();
                AlertMetaInfo ami = Ami(6);
                ami.Alias = "Site four";
                mgr.SaveMetaInfo(ami, "SOLNONEX Down", 4);
                Assert.True(mgr.SaveMetainfoDict(file));

                AlertMetaInfoManager back = new AlertMetaInfoManager();
                Assert.True(back.LoadMetaInfoDict(file));
                SolnonexDown down = new SolnonexDown();
                down.SiteNo = 4;
                Assert.Equal("Site four", back.GetMetaInfo(down).Alias);
                // A SolnonexDown without site 4 does not match the saved entry and gets its
                // default priority of 5.
                Assert.Equal(5, back.GetMetaInfo(new SolnonexDown()).Priority);
                // A missing file makes loading report false rather than throw.
                Assert.False(back.LoadMetaInfoDict(file + ".missing"));
            }
            finally { File.Delete(file); }
        }
    }
}
