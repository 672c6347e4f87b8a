/*
 * Runs the Dalbenia net engine on two in-memory sites joined by MasterCardLink, with no hardware
 * or sockets. Each Site stacks a net engine on a Solnonex message engine on its own
 * MasterCardLink. The link's pump thread takes pass-through frames from the out queue, answers the
 * sender with the card's ACK or NAK, and hands frames addressed to the peer's HSID to the peer as
 * pass-through receives. Public flags on the link drop, hold or NAK frames, so the tests can check
 * splitting into parts, net acks, retries, net time-outs and the connection join, leave and close
 * exchange.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Ralvotor;
using Ralvotor.Dalbenia.Communications.Messages;
using Ralvotor.Dalbenia.Networking;
using Ralvotor.Dalbenia.Networking.Messages;
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Messages;
using Xunit;

namespace Tests.Ralvotor.Dalbenia
{
    /// <summary>
    /// The net time-outs run on timers, so these tests run alone, not beside the other classes.
    /// </summary>
    [CollectionDefinition("Dalbenia networking", DisableParallelization = true)]
    public class DalbeniaNetworkingCollection
    {
    }

    [Collection("Dalbenia networking")]
    public class DalbeniaNetworkingTests
    {
        /// <summary>
        /// Joins two sites back to back in memory as their master cards would: a pass-through one
        /// site sends comes out of the other site's serial engine as a pass-through receive, and
        /// the sender gets the card's serial ack.
        /// </summary>
        private class MasterCardLink : SolnonexComm
        {
            /// <summary>
            /// The other site's link, reached through PeerHSID.
            /// </summary>
            public MasterCardLink Peer;
            public ushort PeerHSID;
            /// <summary>
            /// Counts every pass-through the pump takes off the queue, including ones it NAKs or
            /// drops.
            /// </summary>
            public int PassThrusSent;
            /// <summary>
            /// The number of next frames for the peer to drop silently. The card still answers ACK
            /// or NAK for them.
            /// </summary>
            public int DropToPeer;
            /// <summary>
            /// While true the pump sends nothing, and queued frames wait.
            /// </summary>
            public volatile bool Hold;
            /// <summary>
            /// Makes the card answer each pass-through with a NAK instead of an ACK.
            /// </summary>
            public volatile bool Nak;
            /// <summary>
            /// Serialises Deliver, which both this link's pump and the peer's pump call.
            /// </summary>
            private readonly object fireLock = new object();
            private volatile bool die;

            public MasterCardLink()
            {
                Thread pump = new Thread(Pump);
                pump.IsBackground = true;
                pump.Start();
            }

            /// <summary>
            /// The loop runs until Dispose. Only DalbeniaPassThruSend frames are carried, and any
            /// other message taken off the queue is discarded.
            /// </summary>
            private void Pump()
            {
                while (!die)
                {
                    if (Hold) { Thread.Sleep(5); continue; }
                    DalbeniaPassThruSend pt = null;
                    lock (outMsgQ)
                    {
                        // Waits up to 20 ms for a send. The timeout lets the loop see die and Hold
                        // even if nothing is queued.
                        if (outMsgQ.Count == 0) Monitor.Wait(outMsgQ, 20);
                        // Hold is checked again after the wait, so a hold set meanwhile leaves the
                        // frame queued.
                        if (outMsgQ.Count > 0 && !Hold) pt = outMsgQ.Dequeue() as DalbeniaPassThruSend;
                    }
                    if (pt == null) continue;
                    Interlocked.Increment(ref PassThrusSent);
                    // The card's answer goes back to the sender before the frame is passed on.
                    Deliver(Nak ? (SolnonexMessage)new SolnonexNak() : new SolnonexAck());
                    byte[] bytes = pt.ToSolnonexBytes();
                    // The first two bytes of the frame, big-endian, are the destination HSID.
                    // Frames for any other HSID, such as 99, go nowhere.
                    if (Peer != null && ByteShift.GetUShortFromBuff(bytes, 0, ProcType.BigEndian) == PeerHSID)
                    {
                        if (DropToPeer > 0) DropToPeer--;
                        else Peer.Deliver(new DalbeniaPassThruReceive(ByteShift.CopyBytesFromArray(bytes, 2, bytes.Length - 2)));
                    }
                }
            }

            public void Deliver(SolnonexMessage msg)
            {
                // Enqueue and FireReceive happen under one lock, so two threads cannot interleave
                // their messages and events.
                lock (fireLock)
                {
                    lock (inMsgQ) inMsgQ.Enqueue(msg);
                    FireReceive(this, EventArgs.Empty);
                }
            }

            public override void Connect(object args)
            {
            }

            public override void Disconnect(object args)
            {
            }

            public override bool IsPortOpen
            {
                // Open until Dispose, which also ends the pump loop.
                get { return !die; }
            }

            public override void Dispose()
            {
                die = true;
            }
        }

        /// <summary>
        /// One net node: the link, a Solnonex engine over it and a net engine with the given HSID
        /// and user name.
        /// </summary>
        private class Site : IDisposable
        {
            public MasterCardLink Link = new MasterCardLink();
            public SolnonexMsgEngine ComEngine;
            public DalbeniaNetMsgEngine Net;

            public Site(ushort hsid, string user)
            {
                ComEngine = new SolnonexMsgEngine(Link);
                Net = new DalbeniaNetMsgEngine(ComEngine, hsid, user, new SortableCollection<DalbeniaRemoteSite>());
            }

            /// <summary>
            /// Disposes in the reverse order of construction.
            /// </summary>
            public void Dispose()
            {
                Net.Dispose();
                ComEngine.Dispose();
                Link.Dispose();
            }
        }

        /// <summary>
        /// Wires the links both ways, so each side's frames for the other's HSID reach it.
        /// </summary>
        private static void Join(Site a, ushort aHSID, Site b, ushort bHSID)
        {
            a.Link.Peer = b.Link;
            a.Link.PeerHSID = bHSID;
            b.Link.Peer = a.Link;
            b.Link.PeerHSID = aHSID;
        }

        /// <summary>
        /// Polls for up to 200 × 25 ms = 5 s and returns the final value of cond.
        /// </summary>
        private static bool WaitFor(Func<bool> cond)
        {
            for (int i = 0; i < 200 && !cond(); i++) Thread.Sleep(25);
            return cond();
        }

        /// <summary>
        /// Starts a net transaction with the given retry limit and adds it to completed each time
        /// TransactionComplete fires. This lets tests count completions.
        /// </summary>
        private static DalbeniaNetTransaction Send(Site from, DalbeniaNetMsg msg, int maxRetries, List<DalbeniaNetTransaction> completed)
        {
            DalbeniaNetTransaction trans = from.Net.CreateTransaction();
            trans.MsgToSend = msg;
            trans.MaxNetRetries = maxRetries;
            trans.TransactionComplete += delegate(object sender, DalbeniaNetTransEventArgs e) { lock (completed) completed.Add(e.NetTrans); };
            trans.Transact();
            return trans;
        }

        [Fact]
        public void LongMessageTravelsInPartsAndEveryPartIsNetAcked()
        {
            using (Site a = new Site(10, "alice"))
            using (Site b = new Site(20, "bob"))
            {
                Join(a, 10, b, 20);
                List<DalbeniaNetMsg> got = new List<DalbeniaNetMsg>();
                b.Net.NetConnMsgReceived += delegate(object sender, DalbeniaNetMsgPackagedEventArgs e) { lock (got) got.Add(e.Message); };

                DalbeniaChatConv chat = new DalbeniaChatConv();
                chat.DestHSID = 20;
                chat.SendingHSID = 10;
                chat.Conversation = new string('x', 300) + "end";
                List<DalbeniaNetTransaction> completed = new List<DalbeniaNetTransaction>();
                DalbeniaNetTransaction trans = Send(a, chat, 0, completed);

                Assert.True(WaitFor(() => completed.Count == 1));
                Assert.True(trans.IsSuccess);
                // 7 + 303 = 310 bytes. Two parts hold 272 bytes, so a third is needed.
                Assert.Equal(3, a.Link.PassThrusSent);   // 7 + 303 bytes in parts of 136
                // The receiving side sends one net ack per part, and each goes out as a
                // pass-through of its own.
                Assert.True(WaitFor(() => b.Link.PassThrusSent == 3));   // one net ack per part
                DalbeniaChatConv back = Assert.IsType<DalbeniaChatConv>(Assert.Single(got));
                Assert.Equal(chat.Conversation, back.Conversation);
                Assert.Equal(10, back.SourceHSID);

                // the card refuses every part: the transaction ends once, as a com nak
                a.Link.Nak = true;
                completed.Clear();
                trans = Send(a, chat, 0, completed);
                // All three parts are still sent while the card NAKs them.
                Assert.True(WaitFor(() => a.Link.PassThrusSent == 6));
                // The pause gives time for any further completion to appear before the single one
                // is asserted.
                Thread.Sleep(200);
                Assert.Single(completed);
                Assert.True(trans.IsComNak);
            }
        }

        [Fact]
        public void UnackedMessageIsResentThenTimesOut()
        {
            using (Site a = new Site(10, "alice"))
            using (Site b = new Site(20, "bob"))
            {
                Join(a, 10, b, 20);
                // The net time-out is shortened to 300 ms so a retry happens within the test.
                a.Net.NetTimeOutMs = 300;
                List<DalbeniaNetMsg> got = new List<DalbeniaNetMsg>();
                b.Net.NetConnMsgReceived += delegate(object sender, DalbeniaNetMsgPackagedEventArgs e) { lock (got) got.Add(e.Message); };

                // the first copy is lost on the way; the retry arrives whole and completes once
                a.Link.DropToPeer = 1;
                DalbeniaChatConv chat = new DalbeniaChatConv();
                chat.DestHSID = 20;
                chat.Conversation = "hello";
                List<DalbeniaNetTransaction> completed = new List<DalbeniaNetTransaction>();
                DalbeniaNetTransaction trans = Send(a, chat, 1, completed);
                Assert.True(WaitFor(() => completed.Count == 1));
                // The pause outlasts the 300 ms time-out, so a completion from the retry timer
                // would show up.
                Thread.Sleep(400);
                Assert.Single(completed);
                Assert.True(trans.IsSuccess);
                Assert.Equal("hello", ((DalbeniaChatConv)Assert.Single(got)).Conversation);

                // nobody answers for HSID 99: one send, one retry, then a net time-out
                chat = new DalbeniaChatConv();
                chat.DestHSID = 99;
                chat.Conversation = "anyone?";
                completed.Clear();
                int before = a.Link.PassThrusSent;
                trans = Send(a, chat, 1, completed);
                Assert.True(WaitFor(() => completed.Count == 1));
                Assert.True(trans.IsNetTimeout);
                Assert.False(trans.IsSuccess);
                // No net ack ever comes, so the count grows by exactly two: the send and its one
                // retry.
                Assert.Equal(before + 2, a.Link.PassThrusSent);

                // bob's net ack comes after the time-out: the ended transaction does not complete again
                b.Link.Hold = true;
                chat = new DalbeniaChatConv();
                chat.DestHSID = 20;
                chat.Conversation = "late";
                completed.Clear();
                trans = Send(a, chat, 0, completed);
                Assert.True(WaitFor(() => completed.Count == 1));
                Assert.True(trans.IsNetTimeout);
                int acks = b.Link.PassThrusSent;
                b.Link.Hold = false;
                // Bob's held ack goes out after the time-out. Only the count on his link shows it
                // was sent.
                Assert.True(WaitFor(() => b.Link.PassThrusSent > acks));
                // Waits past the time-out in case the late ack completes the transaction a second
                // time.
                Thread.Sleep(400);
                Assert.Single(completed);
            }
        }

        [Fact]
        public void ConnectionIsRequestedAcceptedListedAndLeft()
        {
            using (Site a = new Site(10, "alice"))
            using (Site b = new Site(20, "bob"))
            {
                Join(a, 10, b, 20);
                DalbeniaConnReqEventArgs request = null;
                // With AutoAcceptConn set, the request event comes already accepted and bob joins
                // without a handler deciding.
                b.Net.NetConnMgr.AutoAcceptConn = true;
                b.Net.NetConnMgr.ConnRequestReceived += delegate(object sender, DalbeniaConnReqEventArgs e) { request = e; };

                // Alice's manager creates the connection, and she serves it.
                DalbeniaNetConn served = a.Net.NetConnMgr.CreateConn();
                DalbeniaNetConnReq req = new DalbeniaNetConnReq();
                req.ServerHSID = served.ServerURHSID;
                req.ConnID = served.ConnID;
                req.DestHSID = 20;
                // The request carries the current member list.
                foreach (KeyValuePair<ushort, DalbeniaNetConnMember> m in served.Members) req.ConnMembers.Add(m.Key, m.Value);
                a.Net.SendNetMsg(req);

                Assert.True(WaitFor(() => request != null));
                Assert.True(request.IsAccepted);
                DalbeniaNetConn joined = request.NetConn;
                // Bob's side holds its own connection object under the same key as the server's.
                Assert.Equal(served.Key, joined.Key);
                // the server admits bob and answers with its member list
                Assert.True(WaitFor(() => served.Members.ContainsKey(20)));
                Assert.Equal("bob", served.Members[20].UserName);
                Assert.True(WaitFor(() => joined.Members.Count == 2));
                Assert.Equal("alice", joined.Members[10].UserName);

                // bob leaves: the server drops him; the server leaving ends bob's connection
                bool ended = false;
                joined.ConnEnded += delegate { ended = true; };
                DalbeniaNetConnRemove leave = new DalbeniaNetConnRemove();
                leave.ServerHSID = served.ServerURHSID;
                leave.ConnID = served.ConnID;
                leave.HSIDtoRemove = 20;
                // The leave message goes to the server, HSID 10.
                leave.DestHSID = 10;
                b.Net.SendNetMsg(leave);
                Assert.True(WaitFor(() => !served.Members.ContainsKey(20)));

                DalbeniaNetConnRemove close = new DalbeniaNetConnRemove();
                close.ServerHSID = served.ServerURHSID;
                close.ConnID = served.ConnID;
                // The server removing itself closes the connection for the remaining member.
                close.HSIDtoRemove = 10;
                close.DestHSID = 20;
                a.Net.SendNetMsg(close);
                Assert.True(WaitFor(() => ended));
            }
        }
    }
}
