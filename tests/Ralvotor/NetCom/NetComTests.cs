/*
 * Tests a NetCom TCP client and server on the loopback address. A small echo request handler
 * answers requests by reversing their text. `EchoClient` turns login, auth and transaction events
 * into blocking collections, so the test thread can wait for replies that arrive on other threads.
 * `RawExchange` writes the client's framing by hand, which lets a test control the token, the
 * sequence number and how a packet is split. Other tests use a bare `TcpListener` as a peer that
 * sends partial, invalid or no replies, to exercise the client's reassembly, retries and
 * time-outs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using Ralvotor;
using Ralvotor.NetCom;
using Ralvotor.NetCom.Messages;
using Ralvotor.NetCom.TcpIp;
using Xunit;

namespace Tests.Ralvotor.NetCom
{
    /// <summary>
    /// Serializable because messages cross the socket through `BinaryFormatter` and are rebuilt
    /// from it.
    /// </summary>
    [Serializable]
    public class EchoRequest : NcRequest
    {
        public string Text;
    }

    [Serializable]
    public class EchoResponse : NcResponse
    {
        public string Text;
    }

    /// <summary>The server side a program adds: one custom request, answered from its input.</summary>
    public class EchoFactory : NcMessageFactory
    {
        /// <summary>
        /// Reverses the request's text, so "abc" comes back as "cba"; a request with null text
        /// throws.
        /// </summary>
        protected override NcResponse HandleMessage(NcRequest request)
        {
            char[] text = ((EchoRequest)request).Text.ToCharArray();
            Array.Reverse(text);
            return new EchoResponse { Text = new string(text) };
        }
    }

    public class EchoServer : NcTcpServer
    {
        public EchoServer(int port, NcMessageFactory factory) : base(IPAddress.Loopback, port, factory)
        {
            // Links the factory back to this server before it handles any request.
            factory.Server = this;
        }
    }

    public class EchoClient : NcTcpClient
    {
        /// <summary>
        /// Login and auth events are raised on client threads; these queues let the test block on
        /// them in order.
        /// </summary>
        public BlockingCollection<NcLoginEventArgs> Logins = new BlockingCollection<NcLoginEventArgs>();
        public BlockingCollection<NcAuthEventArgs> Auths = new BlockingCollection<NcAuthEventArgs>();

        public EchoClient(int port) : base(IPAddress.Loopback, port)
        {
            LoggedIn += e => Logins.Add(e);
            Authorized += e => Auths.Add(e);
        }

        public NcTransEventArgs Transact(NcRequest request)
        {
            // A new queue for each call, subscribed before `Send`, so a fast reply cannot arrive
            // before the handler is attached.
            BlockingCollection<NcTransEventArgs> done = new BlockingCollection<NcTransEventArgs>();
            NcTransaction t = new NcTransaction(request);
            t.TransactionResponse += e => done.Add(e);
            Send(t);
            return Next(done);
        }

        public static T Next<T>(BlockingCollection<T> events)
        {
            T e;
            // Waits up to ten seconds and fails with "no event" instead of blocking forever.
            Assert.True(events.TryTake(out e, 10000), "no event");
            return e;
        }
    }

    /// <summary>
    /// xUnit runs tests in the same collection one at a time, so these socket tests don't run in
    /// parallel with each other.
    /// </summary>
    [Collection("NetCom")]
    public class NetComTests
    {
        /// <summary>
        /// Binding port 0 makes the OS pick a free port, which is read back and released for the
        /// test to use.
        /// </summary>
        internal static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Sends one request as the client's own framing does and reads the server's whole reply.</summary>
        static NcResponse RawExchange(int port, NcRequest request, int firstPiece = 0)
        {
            using (TcpClient c = new TcpClient())
            {
                c.Connect(IPAddress.Loopback, port);
                NetworkStream s = c.GetStream();
                byte[] packet = NcTcpServer.MakeOutPacket(request);
                // With `firstPiece` at 0 nothing is written here; otherwise the pause makes the
                // server see the packet as two reads.
                s.Write(packet, 0, firstPiece);
                Thread.Sleep(firstPiece > 0 ? 200 : 0);
                s.Write(packet, firstPiece, packet.Length - firstPiece);
                MemoryStream reply = new MemoryStream();
                // Reads until the server closes the connection, so this returns only after the
                // server has finished its reply.
                s.CopyTo(reply);
                // The first 8 bytes of the reply are skipped; the serialized response starts after
                // them.
                reply.Position = 8;
                return (NcResponse)new BinaryFormatter().Deserialize(reply);
            }
        }

        [Fact]
        public void ClientLogsInGetsItsRequestAnsweredAndLogsOut()
        {
            int port = FreePort();
            EchoServer server = new EchoServer(port, new EchoFactory());
            EchoClient client = new EchoClient(port);
            server.Start();
            client.Start();
            try
            {
                client.Login(new NcLoginRequest { ClientAlias = "bench" });
                Assert.Equal(NcLoginResult.Granted, EchoClient.Next(client.Logins).Result);
                // the event comes before the client takes the token (a handler may still refuse it)
                Assert.True(SpinWait.SpinUntil(() => client.IsLoggedIn, 5000));
                // The server records the client in `connectedClients` on login and removes it on
                // logout, as the check after logout shows.
                Assert.Single(server.connectedClients);

                NcTransEventArgs answer = client.Transact(new EchoRequest { Text = "abc" });
                Assert.Equal(NcTransState.Complete, answer.State);
                Assert.Equal("cba", ((EchoResponse)answer.Response).Text);

                client.Logout(new NcLogoutRequest());
                Assert.Equal(NcLoginResult.LoggedOut, EchoClient.Next(client.Logins).Result);
                Assert.True(SpinWait.SpinUntil(() => !client.IsLoggedIn, 5000));
                Assert.Empty(server.connectedClients);
            }
            finally
            {
                client.Stop();
                server.Stop();
            }
        }

        [Fact]
        public void ServerRefusesUnknownTokensAndSequenceNumbersThatGoBack()
        {
            int port = FreePort();
            EchoServer server = new EchoServer(port, new EchoFactory());
            EchoClient client = new EchoClient(port);
            server.Start();
            client.Start();
            try
            {
                // Before any login the request carries no valid token, so the server answers with
                // a not-logged-in response instead of passing it to the factory.
                Assert.IsType<NcNotLoggedInResponse>(client.Transact(new EchoRequest { Text = "x" }).Response);

                NcClientInfo ci = new NcClientInfo();
                // Registers a client directly on the server, so `ci.Key` is accepted as a token
                // without a login exchange.
                server.TrackLogin(ci);
                Assert.Equal("zy", ((EchoResponse)RawExchange(port, new EchoRequest { Token = ci.Key, SeqNo = 5, Text = "yz" })).Text);
                // Repeating sequence number 5 gets only a sequence ack; the handler does not run
                // again.
                Assert.IsType<NcSeqAck>(RawExchange(port, new EchoRequest { Token = ci.Key, SeqNo = 5, Text = "yz" }));
                // Sequence number 0 is answered even after 5 has been seen.
                Assert.IsType<EchoResponse>(RawExchange(port, new EchoRequest { Token = ci.Key, SeqNo = 0, Text = "yz" }));
                // a request whose first piece is shorter than its size prefix
                Assert.Equal("ih", ((EchoResponse)RawExchange(port, new EchoRequest { Token = ci.Key, SeqNo = 6, Text = "hi" }, 3)).Text);
            }
            finally
            {
                client.Stop();
                server.Stop();
            }
        }

        [Fact]
        public void ClientCompletesOnAShortReplyThatArrivesInPieces()
        {
            TcpListener peer = new TcpListener(IPAddress.Loopback, 0);
            peer.Start();
            EchoClient client = new EchoClient(((IPEndPoint)peer.LocalEndpoint).Port);
            client.Start();
            try
            {
                Guid token = Guid.NewGuid();
                client.Login(new NcLoginRequest());
                // a reply carrying a type that NetCom messages are not made of is not taken; the client tries again
                using (Socket s = peer.AcceptSocket())
                    s.Send(NcTcpServer.MakeOutPacket(new NcLoginResponse { Status = NcLoginStatus.Granted, PassBack = new System.Collections.ArrayList() }));
                // The client reconnects after rejecting the first reply; `Pending` turns true when
                // that second connection is waiting.
                Assert.True(SpinWait.SpinUntil(peer.Pending, 5000));
                using (Socket s = peer.AcceptSocket())
                {
                    byte[] reply = NcTcpServer.MakeOutPacket(new NcLoginResponse { Status = NcLoginStatus.Granted, Token = token });
                    // The pieces are 3 and 5 bytes, which together complete the 8-byte prefix, and
                    // then the body, so the client must put together both a split prefix and a
                    // separate body.
                    s.Send(reply, 0, 3, SocketFlags.None);
                    Thread.Sleep(200);
                    s.Send(reply, 3, 5, SocketFlags.None);
                    Thread.Sleep(200);
                    s.Send(reply, 8, reply.Length - 8, SocketFlags.None);
                    NcLoginEventArgs e = EchoClient.Next(client.Logins);
                    Assert.Equal(NcLoginResult.Granted, e.Result);
                    Assert.Equal(token, ((NcLoginResponse)e.Response).Token);
                }
            }
            finally
            {
                client.Stop();
                peer.Stop();
            }
        }

        [Fact]
        public void ClientGivesUpAfterItsRetries()
        {
            // a peer that accepts the connection but never answers: the client's time-out
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            EchoClient client = new EchoClient(((IPEndPoint)silent.LocalEndpoint).Port);
            // With a 200 ms time-out and three tries, the `Timeout` result cannot come before 600
            // ms.
            client.ConTimeout = 200;
            client.Start();
            try
            {
                Stopwatch watch = Stopwatch.StartNew();
                client.Login(new NcLoginRequest());
                Assert.Equal(NcLoginResult.Timeout, EchoClient.Next(client.Logins).Result);
                Assert.True(watch.ElapsedMilliseconds >= 3 * 200, "three tries of 200 ms");

                // nobody listening: the connection is refused each time, an error
                client.Port = FreePort();
                client.Login(new NcLoginRequest());
                Assert.Equal(NcLoginResult.Error, EchoClient.Next(client.Logins).Result);
                Assert.False(client.IsLoggedIn);
            }
            finally
            {
                client.Stop();
                silent.Stop();
            }
        }

        [Fact]
        public void SwitchPortTellsClientsTheNewPortThenListensThere()
        {
            int port = FreePort(), newPort = FreePort();
            EchoServer server = new EchoServer(port, new EchoFactory());
            EchoClient client = new EchoClient(port);
            server.Start();
            client.Start();
            try
            {
                client.Login(new NcLoginRequest());
                Assert.Equal(NcLoginResult.Granted, EchoClient.Next(client.Logins).Result);
                // Switching to the port already in use returns false; only a different port is
                // accepted.
                Assert.False(server.SwitchPort(port));
                Assert.True(server.SwitchPort(newPort));

                // The switch does not move the client; its next request is answered with the new
                // port number.
                Assert.Equal(newPort, ((NcPortChangingReponse)client.Transact(new EchoRequest { Text = "ab" }).Response).NewPort);

                // The server has to restart to listen on the new port, and the client must be
                // pointed there before its request is answered normally.
                server.Stop();
                server.Start();
                client.Port = newPort;
                Assert.Equal("ba", ((EchoResponse)client.Transact(new EchoRequest { Text = "ab" }).Response).Text);
            }
            finally
            {
                client.Stop();
                server.Stop();
            }
        }

        [Fact]
        public void ClientCheckingDropsAClientSilentTooLong()
        {
            EchoServer server = new EchoServer(FreePort(), new EchoFactory());
            NcClientInfo silent = new NcClientInfo(), busy = new NcClientInfo();
            server.TrackLogin(silent);
            server.TrackLogin(busy);
            // Only `silent` has a last call ten minutes in the past, so it is the only key the
            // check drops and `busy` stays connected.
            silent.LastCall = DateTime.Now.AddMinutes(-10);
            BlockingCollection<List<Guid>> dropped = new BlockingCollection<List<Guid>>();
            server.ClientTimedOut += (sender, keys) => dropped.Add(keys);

            server.StartClientChecking();
            Assert.Equal(new List<Guid> { silent.Key }, EchoClient.Next(dropped));
            Assert.Equal(new[] { busy.Key }, server.connectedClients.Keys);
            // The stop runs on a pool thread, and the test returns without waiting for it.
            ThreadPool.QueueUserWorkItem(s => server.StopClientChecking());
        }

        [Fact]
        public void AuthorisationIsRefusedWithoutAServerKey()
        {
            // The key object is created before the server starts and is stopped in the finally
            // block.
            RalvotorKeylok keylok = new RalvotorKeylok(RalvotorProduct.SiteRunnerServer);
            int port = FreePort();
            EchoServer server = new EchoServer(port, new EchoFactory());
            EchoClient client = new EchoClient(port);
            server.Start();
            client.Start();
            try
            {
                client.Login(new NcAuthRequest { ClientAlias = "bench" });
                NcAuthEventArgs e = EchoClient.Next(client.Auths);
                // Auth events other than `Error` are skipped; the test waits for the final
                // refusal.
                while (e.Result != NcAuthResult.Error)
                    e = EchoClient.Next(client.Auths);
                Assert.Equal("There are no available licenses on the server.", e.StatusText);
                Assert.Null(((NcAuthResponse)e.Response).ServerKey);
                Assert.Equal(NcAuthStatus.Denied, ((NcAuthResponse)e.Response).Status);
                Assert.False(client.IsLoggedIn);
            }
            finally
            {
                client.Stop();
                server.Stop();
                keylok.Stop();
            }
        }
    }
}
