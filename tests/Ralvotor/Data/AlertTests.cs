/*
 * Checks that card failure, T1 ATB and alarm status alerts give distinct keys, export XML in a
 * fixed element order, and clone with their key, site, time stamp and meta info intact.
 */
using System;
using Ralvotor.Solnonex.Alerts;
using Ralvotor.Solnonex.Communications.Messages;
using Ralvotor.Solnonex.Data;
using Xunit;

namespace Tests.Ralvotor.Data
{
    public class AlertTests
    {
        [Fact]
        public void AlertsGiveKeyAndXml()
        {
            SolnonexCardFailureAlert alert = new SolnonexCardFailureAlert(7, new SolnonexAddress(1, 2, 0));
            alert.MetaInfo = new AlertMetaInfo();
            alert.MetaInfo.Alias = "Card Failure";
            alert.MetaInfo.Priority = 2;

            // The key includes the channel, so addresses 1-2-0 and 1-2-1 differ.
            Assert.NotEqual(alert.GetKey, new SolnonexCardFailureAlert(7, new SolnonexAddress(1, 2, 1)).GetKey);
            string xml = alert.XmlExport();
            Assert.StartsWith("<CardFailureAlert><SiteNo>7</SiteNo><Address><Cage>1</Cage><Card>2</Card><Channel>0</Channel></Address><Priority>2</Priority>", xml);
            Assert.Contains("<AlertMetaInfo><Alias>Card Failure</Alias>", xml);
            SolnonexCardFailureAlert copy = (SolnonexCardFailureAlert)alert.Clone();
            Assert.Equal(alert.GetKey, copy.GetKey);

            SolnonexT1Atb atb = new SolnonexT1Atb(3, 4, new DateTime(2026, 1, 2));
            // The key joins the type name with the from-site and far-site numbers.
            Assert.Equal("SolnonexT1Atb:3:4", atb.GetKey);
            Assert.StartsWith("<SolnonexT1Atb><FromSite>3</FromSite><FarSite>4</FarSite>", atb.XmlExport());
            atb.MetaInfo = alert.MetaInfo;
            SolnonexT1Atb atbCopy = (SolnonexT1Atb)atb.Clone();
            // SiteNo reads back the from-site, 3.
            Assert.Equal(3, atbCopy.SiteNo);
            Assert.Equal(atb.TimeStamp, atbCopy.TimeStamp);
            Assert.Equal(2, atbCopy.MetaInfo.Priority);

            SolnonexAlarmStatusMsg msg = new SolnonexAlarmStatusMsg();
            msg.MajorAlarm = SiteMajorAlarms.NoTime;
            msg.MinorAlarm = SiteMinorAlarms.MasterClock | SiteMinorAlarms.RepeaterFail;
            // Each set minor flag becomes its own Alarm element.
            Assert.Contains("<Major><Alarm>NoTime</Alarm></Major><Minor><Alarm>MasterClock</Alarm><Alarm>RepeaterFail</Alarm></Minor>",
                new SolnonexAlarmStatusAlert(msg).XmlExport());
        }
    }
}
