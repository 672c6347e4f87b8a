/*
 * Tests the serial link classes without opening a port. A subclass hands received bytes straight
 * to the link's factory through ParseRawData, and a factory that treats each byte as one message
 * counts what the writer thread serializes. The first test checks that a portal ack frame still
 * reaches a waiting engine transaction after a ping was queued on the closed port. The second
 * checks that a generic transaction resends and times out, then completes on an answer. The writer
 * works on its own thread, so the tests poll counters against a deadline instead of asserting
 * right after a call.
 */
using System;
using System.Threading;
using Ralvotor.BaseComm;
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Messages;
using Xunit;

namespace Tests.Ralvotor.Comm
{
    /// <summary>
    /// The serial links without a serial port (none can be opened here): bytes are handed to the
    /// link's own factory, and what the writer sends to the closed port is dropped.
    /// </summary>
    [Collection("Solnonex link")]
    public class SerialLinkTests
    {
        /// <summary>
        /// Gives the test access to the inherited factory, so bytes enter the same parsing path a
        /// port read would use.
        /// </summary>
        class PortalSerial : SolnonexSerialComm
        {
            public PortalSerial() : base(SolnonexSerialConTarget.SolnonexPortalCard) { }
            /// <summary>
            /// Always parses the whole array, from offset 0 for b.Length bytes.
            /// </summary>
            public void FromPort(byte[] b) { factory.ParseRawData(b, 0, b.Length); }
        }

        /// <summary>A byte-per-message device: each received byte is a message, each sent message counted.</summary>
        class ByteMsg : CommMsgBase
        {
            /// <summary>
            /// The single byte a message is built from and written as.
            /// </summary>
            public byte Value;
        }

        /// <summary>
        /// Build reads only msgBytes[0], and ToBytes writes one byte. So a message survives a round
        /// trip only as its first byte.
        /// </summary>
        class ByteFactory : MsgFactoryBase
        {
            public int Written;
            public override CommMsgBase Build(byte[] msgBytes) { ByteMsg m = new ByteMsg(); m.Value = msgBytes[0]; return m; }
            /// <summary>
            /// ToBytes is called on the writer thread while the test thread reads Written, hence
            /// the atomic increment. The cast throws for any message that is not a ByteMsg.
            /// </summary>
            public override byte[] ToBytes(CommMsgBase msg) { Interlocked.Increment(ref Written); return new byte[] { ((ByteMsg)msg).Value }; }
            public override void ParseRawData(byte[] fromDevice, int startIndex, int len)
            {
                // Covers indexes startIndex up to startIndex + len - 1, raising one message per
                // byte. For example, ({ 42 }, 0, 1) raises a single ByteMsg with Value 42.
                for (int i = startIndex; i < startIndex + len; i++)
                    MessageParsed(Build(new byte[] { fromDevice[i] }));
            }
        }

        /// <summary>The writer thread writes (and drops) the queued messages on its own time.</summary>
        static void WaitWritten(ByteFactory factory, int count)
        {
            // Polls every 10 ms for up to 3 s and returns quietly on timeout, so the caller's
            // assertion reports the count that was reached.
            DateTime end = DateTime.Now.AddSeconds(3);
            while (factory.Written < count && DateTime.Now < end)
                Thread.Sleep(10);
        }

        [Fact]
        public void SerialPortalLinkDeliversFramesToTheEngineAndSurvivesAClosedPort()
        {
            PortalSerial comm = new PortalSerial();
            SolnonexMsgEngine engine = new SolnonexMsgEngine(comm);
            try
            {
                // queued while the port is closed: the writer drops it and goes on
                comm.Send(new SolnonexPortalPing());
                ManualResetEvent done = new ManualResetEvent(false);
                SolnonexTransaction t = engine.CreateTransaction(SolnonexMsgCategory.Transaction);
                t.ExpectMessageTypes.Add(typeof(SolnonexAck));
                t.TransactionComplete += delegate { done.Set(); };
                // Starts listening for the expected ack without sending anything, so the frame fed
                // in below is the only thing that can complete the transaction.
                t.WaitForExpMsgs();
                byte[] ack = { 0xEB, 0x23, 0x32, 0xBE, 0x01, 0x01, 0x02, 0xFE, 0x00, 0x00 };
                // The last byte is replaced with the checksum ChecksumMessage computes over the
                // frame, so the frame is accepted and reaches the engine.
                ack[9] = SolnonexPortalMessageFactory.ChecksumMessage(ack);
                comm.FromPort(ack);
                Assert.True(done.WaitOne(2000));
                Assert.True(t.IsSuccess);
                Assert.IsType<SolnonexAck>(t.ReceivedMessage);
                // Leaves the writer thread time to take up the ping queued on the closed port
                // before everything is disposed.
                Thread.Sleep(600);
            }
            finally
            {
                // The engine is disposed before the comm it was built on.
                engine.Dispose();
                comm.Dispose();
            }
        }

        [Fact]
        public void GenericTransactionResendsThenTimesOutOrCompletesOnTheAnswer()
        {
            ByteFactory factory = new ByteFactory();
            SerialCommBase comm = new SerialCommBase(factory);
            CommEngineBase engine = new CommEngineBase(comm);
            try
            {
                // A 100 ms timeout with nothing ever answering drives the transaction through all
                // its resends within the 3 s wait below.
                engine.TransTimeout = 100;
                ManualResetEvent done = new ManualResetEvent(false);
                CommTransactionBase t = engine.CreateTransaction();
                t.MessageToSend = new ByteMsg();
                t.ExpectMessageTypes.Add(typeof(ByteMsg));
                t.TransactionComplete += delegate { done.Set(); };
                t.SyncronousTransact();
                Assert.True(done.WaitOne(3000));
                Assert.True(t.IsTimeout);
                WaitWritten(factory, 4);
                Assert.Equal(4, factory.Written);	// first send and 3 resends

                // A 3000 ms timeout leaves room for the answer before any resend, so the count
                // moves from 4 to 5 for the single send.
                engine.TransTimeout = 3000;
                ManualResetEvent answered = new ManualResetEvent(false);
                t = engine.CreateTransaction();
                t.MessageToSend = new ByteMsg();
                t.ExpectMessageTypes.Add(typeof(ByteMsg));
                t.TransactionComplete += delegate { answered.Set(); };
                t.SyncronousTransact();
                WaitWritten(factory, 5);	// sent, so listening: the device answers
                // Stands in for the device's reply by raising a ByteMsg with Value 42 through the
                // same factory.
                factory.ParseRawData(new byte[] { 42 }, 0, 1);
                Assert.True(answered.WaitOne(3000));
                Assert.True(t.IsSuccess);
                Assert.Equal(42, ((ByteMsg)t.ReceivedMessage).Value);
            }
            finally
            {
                engine.Dispose();
                comm.Dispose();
            }
        }
    }
}
