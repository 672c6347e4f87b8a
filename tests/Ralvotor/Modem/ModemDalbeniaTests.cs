using System;
using System.Threading;
using Ralvotor.Dalbenia.Communications.Messages;
using Ralvotor.Dalbenia.Networking;
using Ralvotor.Dalbenia.Networking.Messages;
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Messages;
using SiteController;
using Xunit;

namespace Tests.Ralvotor.Modem
{
    public class ModemDalbeniaTests : IDisposable
    {
        readonly ModemSiteController site = new ModemSiteController();
        readonly SolnonexSocketComm comm = new SolnonexSocketComm(SolnonexSerialConTarget.SolnonexModemPort);
        readonly SolnonexMsgEngine engine;

        public ModemDalbeniaTests()
        {
            site.Start(0);
            SocketConnectionArgs args = new SocketConnectionArgs();
            args.host = "127.0.0.1";
            args.port = site.Port;
            comm.Connect(args);
            engine = new SolnonexMsgEngine(comm);
        }

        public void Dispose()
        {
            engine.Dispose();
            comm.Disconnect(null);
            comm.Dispose();
            site.Stop();
        }

        [Fact]
        public void PassThruPingIsNetAcked()
        {
            DalbeniaNetMsgEngine net = new DalbeniaNetMsgEngine(engine, 10, "host", null);
            ManualResetEvent acked = new ManualResetEvent(false);
            net.AckNakReceived += delegate { acked.Set(); };
            DalbeniaNetPing ping = new DalbeniaNetPing();
            ping.DestHSID = 20;
            net.SendNetMsg(ping);
            Assert.True(acked.WaitOne(5000));
            for (int i = 0; i < 50 && site.NetMsgs.Count == 0; i++) Thread.Sleep(20);
            Assert.IsType<DalbeniaNetPing>(Assert.Single(site.NetMsgs));
        }
    }
}
