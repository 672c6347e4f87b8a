/*
 * Connects to a site controller's portal port and asks one site for its alarm status. It then
 * downloads the AHS network table, writing both results to output. The socket comm is wrapped in a
 * message engine; the alarm request runs as an RTD transaction, and the table download runs on a
 * table engine built over that message engine. Each wait uses one ManualResetEvent with a timeout,
 * so a missing reply ends the wait instead of hanging. The engine is disposed before the comm is
 * disconnected and disposed.
 */
using System.IO;
using System.Threading;
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Messages;
using Ralvotor.Solnonex.Data.SolnonexTable;

namespace Tests.Ralvotor.Comm
{
    /// <summary>
    /// The README example: connect to a site controller's portal port, ask the alarm status of
    /// a site, download the AHS network table.
    /// </summary>
    public static class ReadmeExample
    {
        public static void Run(string host, int port, ushort siteNo, TextWriter output)
        {
            SolnonexSocketComm comm = new SolnonexSocketComm(SolnonexSerialConTarget.SolnonexPortalCard);
            SocketConnectionArgs args = new SocketConnectionArgs();
            args.host = host;
            args.port = port;
            args.timeout = 2000;
            comm.Connect(args);
            SolnonexMsgEngine engine = new SolnonexMsgEngine(comm);
            ManualResetEvent done = new ManualResetEvent(false);

            SolnonexTransaction t = engine.CreateTransaction(SolnonexMsgCategory.RTD);
            t.MessageToSend = new SolnonexRequestAlarmStatus(siteNo);
            t.ExpectMessageTypes.Add(typeof(SolnonexAlarmStatusMsg));
            // The wait returns after 5000 ms even without a reply. ReceivedMessage is then taken
            // with "as", so nothing is printed when no alarm status arrived.
            t.TransactionComplete += delegate { done.Set(); };
            t.SyncronousTransact();
            done.WaitOne(5000);
            SolnonexAlarmStatusMsg status = t.ReceivedMessage as SolnonexAlarmStatusMsg;
            if (status != null)
                output.WriteLine("site {0}: major {1}, minor {2}", siteNo, status.MajorAlarm, status.MinorAlarm);

            SolnonexTableEngine table = new SolnonexTableEngine(engine, NetRowType.Ahs);
            // The same event is reused for the download, so it is reset first.
            done.Reset();
            // TableEvent can fire while the download is in progress; the event is set only once
            // the state has left Downloading.
            table.TableEvent += delegate { if (table.State != SolnonexTableState.Downloading) done.Set(); };
            table.DownloadTable();
            done.WaitOne(10000);
            output.WriteLine("AHS table: {0}", table.State);
            foreach (AhsRecord r in table.Rows)
                output.WriteLine("ASID {0} HSID {1} site {2}", r.Asid, r.Hsid, r.SiteNo);

            engine.Dispose();
            comm.Disconnect(null);
            comm.Dispose();
        }
    }
}
