/*
 * Gives each test a freshly started site controller, a modem-port socket connection to it and a
 * message engine over that connection. The constructor runs these steps in order, and Dispose
 * tears them down in reverse. Transact runs one request-reply exchange and returns the finished
 * transaction.
 */
using System;
using System.Threading;
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Messages;
using SiteController;
using Xunit;

namespace Tests.Ralvotor.Modem
{
    /// <summary>
    /// A SolnonexSocketComm with the modem-port framing and its engine, linked to the stand-in
    /// site controller on 127.0.0.1.
    /// </summary>
    public abstract class ModemSiteTest : IDisposable
    {
        protected readonly ModemSiteController site = new ModemSiteController();
        protected readonly SolnonexSocketComm comm = new SolnonexSocketComm(SolnonexSerialConTarget.SolnonexModemPort);
        protected readonly SolnonexMsgEngine engine;

        protected ModemSiteTest()
        {
            // The site is started with 0, and the connection then uses whatever port the site
            // reports in site.Port.
            site.Start(0);
            SocketConnectionArgs args = new SocketConnectionArgs();
            args.host = "127.0.0.1";
            args.port = site.Port;
            comm.Connect(args);
            engine = new SolnonexMsgEngine(comm);
            // A reply has 1000 ms to arrive before the transaction fails.
            engine.TransTimeout = 1000;
        }

        public void Dispose()
        {
            // The engine is disposed before its connection, and the connection before the site it
            // talks to.
            engine.Dispose();
            comm.Disconnect(null);
            comm.Dispose();
            site.Stop();
        }

        /// <summary>
        /// Sends msg and expects a reply of the given type. It also waits up to 10 s for
        /// TransactionComplete, so the returned transaction has finished, whether it succeeded or
        /// was NAKed.
        /// </summary>
        protected SolnonexTransaction Transact(ToSolnonexMsg msg, Type expect)
        {
            SolnonexTransaction t = engine.CreateTransaction();
            ManualResetEvent done = new ManualResetEvent(false);
            t.MessageToSend = msg;
            t.ExpectMessageTypes.Add(expect);
            t.TransactionComplete += delegate { done.Set(); };
            t.SyncronousTransact();
            Assert.True(done.WaitOne(10000));
            return t;
        }
    }
}
