/*
 * Runs the Solnonex socket link, message engine, table engine and managed link over loopback TCP
 * against a scriptable PortalSiteController. Each test gets a fresh site, scripted in the
 * constructor and driven by text commands, and Dispose tears down every comm and engine the test
 * opened before stopping the site. Connect, Engine and Transact wrap the usual setup of
 * connecting, building an engine and running one request to completion. Until polls for conditions
 * that other threads set. The tests cover real-time messages, table downloads, text receipts,
 * NAKs, timeouts and resends, bulk upload and ping supervision of the link.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Messages;
using Ralvotor.Solnonex.Data;
using Ralvotor.Solnonex.Data.SolnonexTable;
using SiteController;
using Xunit;

namespace Tests.Ralvotor.Comm
{
    /// <summary>
    /// The site controller jobs over TCP against the stand-in site controller on a free loopback port.
    /// </summary>
    [Collection("Solnonex link")]
    public class SiteLinkTests : IDisposable
    {
        /// <summary>
        /// Replaced by RefusedConnectionIsReported, so Dispose always stops whichever site is
        /// current.
        /// </summary>
        PortalSiteController site = new PortalSiteController();
        /// <summary>
        /// Everything the test opens, in creation order, so that Dispose can close it.
        /// </summary>
        List<IDisposable> open = new List<IDisposable>();

        public SiteLinkTests()
        {
            // Port 0 lets the OS choose a free port, and site.Port then reports it.
            site.Start(0);
            // Site 7 gets major and minor alarm values 3 and 5, which the readme test reads back
            // as alarm flags.
            site.Command("site 7 3 5");
            // The two link rows give site 7's ALink table its Count of 2.
            site.Command("link 7 1 2 3 4 9");
            site.Command("link 7 1 2 4 1 12");
            // Unit 501 with MIN 1201 is at site 7. Latitude 45.5125 later arrives as 45 degrees
            // and 0.5125 × 60 = 30.75, read as 30 minutes. Longitude -122.25 arrives as 122
            // degrees and the heading as 90.
            site.Command("unit 501 1201 7 45.5125 -122.25 90 30");
            // Groups 300 and 301 come back as the HsidList of emergency and ATB messages for unit
            // 501.
            site.Command("group 501 300");
            site.Command("group 501 301");
            // The telemetry text starts with 't' and has 'k' at index 3, which
            // RealTimeStreamIsParsedAndRaisedOnTheEngine checks.
            site.Command("telemetry 501 tank 80%");
        }

        public void Dispose()
        {
            // Reversing disposes each engine before the comm it was built on, because
            // Engine(Connect()) adds the comm first.
            open.Reverse();
            foreach (IDisposable d in open)
                d.Dispose();
            site.Stop();
        }

        /// <summary>
        /// Opens a portal-card socket link to the current site with a 2000 ms timeout and registers
        /// it for disposal.
        /// </summary>
        SolnonexSocketComm Connect()
        {
            SolnonexSocketComm comm = new SolnonexSocketComm(SolnonexSerialConTarget.SolnonexPortalCard);
            open.Add(comm);
            SocketConnectionArgs args = new SocketConnectionArgs();
            args.host = "127.0.0.1";
            args.port = site.Port;
            args.timeout = 2000;
            comm.Connect(args);
            return comm;
        }

        SolnonexMsgEngine Engine(SolnonexComm comm)
        {
            SolnonexMsgEngine engine = new SolnonexMsgEngine(comm);
            open.Add(engine);
            return engine;
        }

        /// <summary>
        /// Runs one request on the engine under the given categories and expects a reply of the
        /// given type. It waits up to 5 s for TransactionComplete and fails the test if that event
        /// never fires. The caller then reads IsSuccess, IsNak, IsTimeout or ReceivedMessage on the
        /// returned transaction.
        /// </summary>
        static SolnonexTransaction Transact(SolnonexMsgEngine engine, SolnonexMsgCategory subs, ToSolnonexMsg msg, Type expect)
        {
            SolnonexTransaction t = engine.CreateTransaction(subs);
            t.MessageToSend = msg;
            t.ExpectMessageTypes.Add(expect);
            ManualResetEvent done = new ManualResetEvent(false);
            t.TransactionComplete += delegate { done.Set(); };
            t.SyncronousTransact();
            Assert.True(done.WaitOne(5000));
            return t;
        }

        /// <summary>
        /// Polls every 20 ms until cond holds or ms milliseconds pass. It then asserts cond once
        /// more, so a timeout fails on the final state.
        /// </summary>
        static void Until(Func<bool> cond, int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!cond() && DateTime.Now < end)
                Thread.Sleep(20);
            Assert.True(cond());
        }

        [Fact]
        public void SocketLinkConnectsSendsReceivesAcksAndDisconnects()
        {
            SolnonexSocketComm comm = new SolnonexSocketComm(SolnonexSerialConTarget.SolnonexPortalCard);
            open.Add(comm);
            bool connected = false, disconnected = false;
            List<SolnonexMessage> got = new List<SolnonexMessage>();
            comm.SolnonexConnected += delegate { connected = true; };
            comm.SolnonexDisconnected += delegate { disconnected = true; };
            // Messages arrive on the comm's receive thread, so the list is locked while it is
            // filled.
            comm.SolnonexNewMessage += delegate(object s, SolnonexMessageReceivedArgs e) { lock (got) got.Add(e.Msg); };
            SocketConnectionArgs args = new SocketConnectionArgs();
            args.host = "127.0.0.1";
            args.port = site.Port;
            // TryConnect returns null on success and an error text on failure, as the
            // refused-connection test shows.
            Assert.Null(comm.TryConnect(args));
            Assert.True(connected && comm.IsPortOpen);
            // Waits until the site has accepted the connection, so that the siteup below reaches
            // this host.
            Until(() => site.HostCount == 1, 2000);

            comm.Send(new SolnonexPortalPing());
            site.Command("siteup 7");
            // Two messages are expected: the ACK answering the ping and the SiteUp the site sends
            // on its own.
            Until(() => got.Count == 2, 3000);
            Assert.Contains(got, m => m is SolnonexAck);
            Assert.Equal(7, ((SolnonexSiteUp)got.Find(m => m is SolnonexSiteUp)).SiteNo);
            // each frame of the site is acked by sequence number, the SR one also by SrMsgAck
            Until(() => site.SeqAcksReceived == 2 && site.SrAcksReceived == 1, 2000);

            // Disconnect raises SolnonexDisconnected before it returns, since the assertion right
            // after it checks the flag.
            comm.Disconnect(null);
            Assert.True(disconnected);
            Assert.False(comm.IsPortOpen);
            Until(() => site.HostCount == 0, 2000);

            // an IPv6 address is reached as well
            TcpListener v6 = new TcpListener(IPAddress.IPv6Loopback, 0);
            v6.Start();
            args.host = "::1";
            args.port = ((IPEndPoint)v6.LocalEndpoint).Port;
            Assert.Null(comm.TryConnect(args));
            Assert.True(comm.IsPortOpen);
            comm.Disconnect(null);
            v6.Stop();
        }

        [Fact]
        public void RefusedConnectionIsReported()
        {
            int port = site.Port;
            // With the site stopped, nothing listens on the port, so the connect is refused.
            site.Stop();
            SolnonexSocketComm comm = new SolnonexSocketComm(SolnonexSerialConTarget.SolnonexPortalCard);
            open.Add(comm);
            SocketConnectionArgs args = new SocketConnectionArgs();
            args.host = "127.0.0.1";
            args.port = port;
            Assert.Equal("Connection refused at 127.0.0.1:" + port, comm.TryConnect(args));
            Assert.False(comm.IsPortOpen);
            // A running site again, for Dispose to stop.
            site = new PortalSiteController();
            site.Start(0);
        }

        [Fact]
        public void MessageWithoutPortalIdIsDroppedAndTheLinkGoesOn()
        {
            SolnonexMsgEngine engine = Engine(Connect());
            // The site discards this message. The ping transaction after it shows the link still
            // carries traffic.
            engine.Comm.Send(new TranspondRequest());
            // an ACK is a Confirm: a transaction subscribed to Confirm hears it
            Assert.True(Transact(engine, SolnonexMsgCategory.Confirm, new SolnonexPortalPing(), typeof(SolnonexAck)).IsSuccess);
        }

        [Fact]
        public void ReadmeExampleGetsAlarmStatusAndDownloadsTheAhsTable()
        {
            site.Command("ahs 1 501 7");
            site.Command("ahs 2 502 9");
            StringWriter output = new StringWriter();
            // Run writes one line per result to output. The split on NewLine leaves an empty last
            // element after the final line break.
            ReadmeExample.Run("127.0.0.1", site.Port, 7, output);
            // The table download returns the two ahs rows, then the all-zero row that ends the
            // table.
            Assert.Equal(new[] { "site 7: major " + (SiteMajorAlarms)3 + ", minor " + (SiteMinorAlarms)5, "AHS table: Success", "ASID 1 HSID 501 site 7",
                "ASID 2 HSID 502 site 9", "ASID 0 HSID 0 site 0", "" }, output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None));
        }

        [Fact]
        public void NakEndsTransactionAsNak()
        {
            SolnonexMsgEngine engine = Engine(Connect());
            // Site 99 was never set up, and the site answers the alarm status request with a NAK
            // instead of an alarm status.
            SolnonexTransaction t = Transact(engine, SolnonexMsgCategory.RTD | SolnonexMsgCategory.Transaction,
                new SolnonexRequestAlarmStatus(99), typeof(SolnonexAlarmStatusMsg));
            Assert.True(t.IsNak);
            Assert.False(t.IsSuccess);
            Assert.Equal("NAK!", t.Description);
        }

        [Fact]
        public void UnansweredRequestIsResentOnEachSenderThenTimesOut()
        {
            SolnonexMsgEngine engine = Engine(Connect());
            // A second connection to the same site becomes a second sender. The unanswered request
            // then goes out once on each, and the site stores the text twice.
            engine.AddMsgSender(Connect());
            // 300 ms per attempt keeps the test well inside Transact's 5 s wait.
            engine.TransTimeout = 300;
            // no receipt asked for: the site stores the text and answers nothing
            SolnonexTransaction t = Transact(engine, SolnonexMsgCategory.RTD, new SolnonexSDMtransmit(1201, 501, 0, "hello"), typeof(SolnonexTextRecptMssg));
            Assert.True(t.IsTimeout);
            Assert.False(t.IsSuccess);
            Assert.Equal("Timeout.", t.Description);
            Until(() => site.Units[501].Texts.Count == 2, 2000);
            Assert.Equal(new[] { "hello", "hello" }, site.Units[501].Texts);
        }

        [Fact]
        public void TextIsSentAndItsReceiptComesBack()
        {
            SolnonexMsgEngine engine = Engine(Connect());
            // The third argument is 2 here and 0 in the resend test. With 2 the site answers with
            // a receipt.
            SolnonexTransaction t = Transact(engine, SolnonexMsgCategory.RTD, new SolnonexSDMtransmit(1201, 501, 2, "meet at gate 4"), typeof(SolnonexTextRecptMssg));
            Assert.True(t.IsSuccess);
            SolnonexTextRecptMssg r = (SolnonexTextRecptMssg)t.ReceivedMessage;
            Assert.Equal(501, r.Hsid);
            Assert.Equal(1201, r.Min);
            Assert.Equal(1, r.Status);
            // The subject field is NUL-padded to its fixed length, so the padding is trimmed
            // before comparing.
            Assert.Equal("meet at gate 4", r.SubjectText.TrimEnd('\0'));
            Assert.Equal(new[] { "meet at gate 4" }, site.Units[501].Texts);

            // a text message's tiny copy keeps its subject
            SolnonexTextSendMssg send = new SolnonexTextSendMssg(1201, 501, 0, "gate", "meet at gate 4"), copy = new SolnonexTextSendMssg();
            // TinySeralize output fed to TinyDeseralize rebuilds a message that keeps the subject.
            copy.TinyDeseralize(send.TinySeralize());
            Assert.Equal("gate", copy.Subject);
        }

        [Fact]
        public void ALinkTableOfASite()
        {
            SolnonexMsgEngine engine = Engine(Connect());
            // The table request is subscribed as TableEntry, and its answer is the SR form of the
            // ALink table response.
            SolnonexTransaction t = Transact(engine, SolnonexMsgCategory.TableEntry, new ALinkTabReq(7), typeof(SrAlinkTabResp));
            SrAlinkTabResp r = (SrAlinkTabResp)t.ReceivedMessage;
            Assert.Equal(7, r.SiteNo);
            Assert.Equal(2, r.Count);
            Assert.Equal(7, r.FromSite);
            // The SR response is acknowledged to the site with one SrMsgAck.
            Until(() => site.SrAcksReceived == 1, 2000);
        }

        [Fact]
        public void NetTableDownloadEndsAtTheTerminalRow()
        {
            // Two system rows. With the terminal row the download yields 3 rows.
            site.Command("system 4 5 700 800 North Valley");
            site.Command("system 6 7 701 900 South");
            SolnonexMsgEngine engine = Engine(Connect());
            SolnonexTableEngine tables = new SolnonexTableEngine(engine, NetRowType.System);
            tables.DownloadTable();
            // DownloadTable runs in the background, and State leaves Downloading when the terminal
            // row arrives or the download fails.
            Until(() => tables.State != SolnonexTableState.Downloading, 10000);
            Assert.Equal(SolnonexTableState.Success, tables.State);
            Assert.Equal(3, tables.Rows.Count);
            // Rows is a queue, so rows come out in download order.
            SolnonexSystem first = (SolnonexSystem)tables.Rows.Dequeue();
            Assert.Equal(700, first.Hsid);
            Assert.Equal(800, first.GidStart);
            Assert.Equal("North Valley", first.SystemName.TrimEnd('\0'));
            Assert.Equal(701, ((SolnonexSystem)tables.Rows.Dequeue()).Hsid);
            // a second download starts again at the first row: three more rows behind the one left
            tables.DownloadTable();
            Until(() => tables.State != SolnonexTableState.Downloading, 10000);
            Assert.Equal(1 + 3, tables.Rows.Count);
        }

        [Fact]
        public void BulkUploadIsGrantedAndEachPacketAnswered()
        {
            SolnonexMsgEngine engine = Engine(Connect());
            // The upload has to be granted before packets are sent.
            Assert.True(Transact(engine, SolnonexMsgCategory.Transaction, new SolnonexBulkUploadRequest(), typeof(SolnonexBulkUploadGrant)).IsSuccess);
            byte[] data = new byte[] { 1, 2, 3, 4, 5 };
            SolnonexBulkPacketResult r = (SolnonexBulkPacketResult)Transact(engine, SolnonexMsgCategory.Transaction,
                new SolnonexBulkPacket(3, 5, data), typeof(SolnonexBulkPacketResult)).ReceivedMessage;
            Assert.True(r.IsAck());
            Assert.Equal(3, r.PacketNo);
            Assert.Single(site.BulkPackets);
        }

        [Fact]
        public void RealTimeStreamIsParsedAndRaisedOnTheEngine()
        {
            SolnonexMsgEngine engine = Engine(Connect());
            List<SolnonexMessage> got = new List<SolnonexMessage>();
            engine.RtdMsgReceived += delegate(object s, SolnonexMsgEventArgs e) { lock (got) got.Add(e.Message); };
            // The site only streams to hosts it has accepted, so the commands wait for the
            // connection.
            Until(() => site.HostCount == 1, 2000);
            // A unit at position 0 0, used below for telemetry without a position fix.
            site.Command("unit 502 1202 7 0 0");
            site.Command("telemetry 502 no fix");
            // Each command makes the site send one real-time frame, so the count below waits for
            // exactly one message per command.
            string[] cmds = { "gps 501", "gpsts 501", "gpstel 501", "tel 501", "range 501 3", "error 7 42 disk full",
                "alarm 7 17 2 5 3 1", "info 7 0 2 5 3 501 console failed", "siteup 7", "emergency 501 on",
                "t1 7 2 5 3 600 123456 60", "atbon 501", "atboff 501", "gpstel 502" };
            foreach (string c in cmds)
                Assert.Equal("ok", site.Command(c));
            Until(() => got.Count == cmds.Length, 5000);
            // Returns the first received message of exactly the given type.
            Func<Type, SolnonexMessage> of = t => got.Find(m => m.GetType() == t);

            SolnonexGpsMsg gps = (SolnonexGpsMsg)of(typeof(SolnonexGpsMsg));
            Assert.Equal(1201, gps.UserMin);
            Assert.Equal(45, gps.LatDegrees);
            Assert.Equal(30, gps.LatMinutes);
            Assert.Equal(122, gps.LonDegrees);
            Assert.Equal(90, gps.UnitHeading);
            Assert.Equal(501, ((SolnonexGpsMsgTs)of(typeof(SolnonexGpsMsgTs))).UserHSID);
            SolnonexGpsTelemetry gt = (SolnonexGpsTelemetry)of(typeof(SolnonexGpsTelemetry));
            // The year may arrive as two digits, so values under 100 are taken as 2000 + year.
            Assert.Equal(DateTime.UtcNow.Year, gt.Year < 100 ? gt.Year + 2000 : gt.Year);
            Assert.Equal((byte)'t', gt.TelemetryData[0]);
            Assert.Equal(501, gt.FromHsid);
            // a unit with no position fix still reports its telemetry
            SolnonexGpsTelemetry noFix = (SolnonexGpsTelemetry)got.FindLast(m => m is SolnonexGpsTelemetry);
            Assert.Equal(502, noFix.FromHsid);
            Assert.Equal((byte)'n', noFix.TelemetryData[0]);
            Assert.Equal((byte)'k', ((SolnonexTelemetryMsg)of(typeof(SolnonexTelemetryMsg))).TelemetryData[3]);
            Assert.Equal(3, ((SubsRangeStatusMssg)of(typeof(SubsRangeStatusMssg))).StatusByte);
            SolnonexError err = (SolnonexError)of(typeof(SolnonexError));
            Assert.Equal(42, err.ErrorNo);
            // Error and info texts are padded with NULs or spaces to their field width.
            Assert.Equal("disk full", err.ErrorText.TrimEnd('\0', ' '));
            SolnonexAlarmMsg alarm = (SolnonexAlarmMsg)of(typeof(SolnonexAlarmMsg));
            Assert.Equal(17, alarm.AlarmNo);
            Assert.True(alarm.IsOn);
            // The alarm command's 2 5 3 become cage, card and channel.
            Assert.Equal(new[] { 2, 5, 3 }, new[] { alarm.Address.Cage, alarm.Address.Card, alarm.Address.Channel });
            SolnonexSrInfo info = (SolnonexSrInfo)of(typeof(SolnonexSrInfo));
            // The info command names HSID 501, and the message carries that unit's MIN 1201.
            Assert.Equal(1201, info.UserId.Id);
            Assert.Equal("console failed", info.Text.TrimEnd('\0', ' '));
            Assert.Equal(7, ((SolnonexSiteUp)of(typeof(SolnonexSiteUp))).SiteNo);
            SolnonexSrEmergency em = (SolnonexSrEmergency)of(typeof(SolnonexSrEmergency));
            Assert.True(em.IsOn);
            Assert.Equal(new ushort[] { 300, 301 }, em.HsidList);
            SolnonexSrT1Txpt t1 = (SolnonexSrT1Txpt)of(typeof(SolnonexSrT1Txpt));
            // From the t1 command: count 123456 over 60 seconds.
            Assert.Equal(123456, t1.TxCount);
            Assert.Equal(60, t1.Seconds);
            SolnonexAtbActive on = (SolnonexAtbActive)of(typeof(SolnonexAtbActive));
            Assert.Equal(501, on.Hsid);
            Assert.Equal(new ushort[] { 300, 301 }, on.HsidList);
            // The ATB message names the site that sent it, 7.
            Assert.Equal(7, on.FromSite);
            Assert.NotNull(of(typeof(SolnonexAtbInactive)));
        }

        [Fact]
        public void ManagedLinkPingsWhileIdleAndDropsAfterUnansweredPings()
        {
            SolnonexSocketComm comm = new SolnonexSocketComm(SolnonexSerialConTarget.SolnonexPortalCard);
            open.Add(comm);
            SolnonexManagedComm managed = new SolnonexManagedComm(comm);
            // One ping every 100 ms while the link is idle.
            managed.MsPingTime = 100;
            managed.PingMessage = new SolnonexPortalPing();
            SocketConnectionArgs args = new SocketConnectionArgs();
            args.host = "127.0.0.1";
            args.port = site.Port;
            ManualResetEvent dropped = new ManualResetEvent(false);
            // The drop is watched on the underlying comm, which raises SolnonexDisconnected when
            // the managed link closes it.
            comm.SolnonexDisconnected += delegate { dropped.Set(); };
            managed.Connect(args);
            Until(() => managed.IsConnected, 3000);
            // answered pings keep the link
            Until(() => site.PingsReceived >= 3, 3000);
            Assert.True(managed.IsConnected);
            // From here the site counts pings but does not answer them.
            site.Command("pings off");
            int before = site.PingsReceived;
            Assert.True(dropped.WaitOne(5000));
            Assert.False(managed.IsConnected);
            Assert.InRange(site.PingsReceived - before, 9, 10);	// 10 unanswered pings (one may have crossed "pings off")

            // connected again, the link pings afresh and stays up
            site.Command("pings on");
            managed.Disconnect();
            managed.Connect(args);
            Until(() => managed.IsConnected, 3000);
            before = site.PingsReceived;
            // 1200 ms is twelve ping intervals, more than the ten that ended the link above, so a
            // link still up shows the unanswered count starts over on a new connection.
            Thread.Sleep(1200);
            Assert.True(managed.IsConnected);
            Assert.True(site.PingsReceived > before);
            managed.Disconnect();

            // with no ping message set, a quiet link is not pinged and stays up
            managed.PingMessage = null;
            // The same managed link is reused after Disconnect.
            managed.Connect(args);
            Until(() => managed.IsConnected, 3000);
            // Twenty ping intervals pass with no ping sent, and the link must still be up.
            Thread.Sleep(2000);
            Assert.True(managed.IsConnected);
            managed.Disconnect();
        }
    }
}
