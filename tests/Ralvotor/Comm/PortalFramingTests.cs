/*
 * Tests for SolnonexPortalMessageFactory's framing rules. Raw bytes are fed to ParseRawData, and
 * every message it raises through MessageParsed is collected in order; ToSolnonexBytes is checked
 * for frames sent from the host. xUnit creates a new instance for each test, so every test starts
 * with its own factory and an empty list. The "Solnonex link" collection keeps these tests from
 * running in parallel with the others in it.
 */
using System.Collections.Generic;
using Ralvotor;
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Messages;
using Xunit;

namespace Tests.Ralvotor.Comm
{
    /// <summary>
    /// The portal framing rules of SolnonexPortalMessageFactory, without a link.
    /// </summary>
    [Collection("Solnonex link")]
    public class PortalFramingTests
    {
        List<SolnonexMessage> parsed = new List<SolnonexMessage>();
        SolnonexPortalMessageFactory factory = new SolnonexPortalMessageFactory();

        public PortalFramingTests()
        {
            factory.MessageParsed += delegate(SolnonexMessage m) { parsed.Add(m); };
        }

        /// <summary>A site frame: seq, type 1, L = id + body + pad, checksum.</summary>
        static byte[] Frame(byte seq, byte id, params byte[] body)
        {
            // Site frames open with the factory's portalSync bytes. Their L counts the id, the
            // body and one pad byte, so Frame(1, 0xFE) has L = 2.
            List<byte> f = new List<byte>(SolnonexPortalMessageFactory.portalSync);
            f.Add(seq); f.Add(1); f.Add((byte)(body.Length + 2)); f.Add(id);
            f.AddRange(body);
            f.Add(0);
            // The checksum covers every byte before it, sync bytes included.
            f.Add(SolnonexPortalMessageFactory.ChecksumMessage(f.ToArray()));
            return f.ToArray();
        }

        void Feed(params byte[][] chunks)
        {
            foreach (byte[] c in chunks)
                factory.ParseRawData(c, 0, c.Length);
        }

        [Fact]
        public void HostFramesCarryLengthIdBodyAndChecksum()
        {
            // Host frames carry no pad byte. The alarm request for site 258 has seq 0, type 1, L =
            // 3 and id 0x0F, and its body 01 02 is 258 big-endian. SeqAck(5) goes out as type 2
            // with L = 1 and id 0xFF.
            Assert.Equal(new byte[] { 0xEB, 0x23, 0x32, 0xBE, 0x00, 0x01, 0x03, 0x0F, 0x01, 0x02, 0xE9 },
                factory.ToSolnonexBytes(new SolnonexRequestAlarmStatus(258)));
            Assert.Equal(new byte[] { 0xEB, 0x23, 0x32, 0xBE, 0x05, 0x02, 0x01, 0xFF, 0xF8 },
                factory.ToSolnonexBytes(new SolnonexSeqAck(5)));
            // a body-less message has L = 1
            Assert.Equal(new byte[] { 0xEB, 0x23, 0x32, 0xBE, 0x00, 0x01, 0x01, 0x60, 0x9D },
                factory.ToSolnonexBytes(new SolnonexBulkUploadRequest()));
        }

        [Fact]
        public void BadChecksumIsDroppedWithoutAck()
        {
            byte[] bad = Frame(1, 0x10, new byte[16]);
            // Flipping the checksum byte makes the frame invalid; it is dropped without raising
            // anything.
            bad[bad.Length - 1] ^= 0xFF;
            Feed(bad);
            Assert.Empty(parsed);
            // its resend under the same sequence number is delivered, not acked as a repeat
            Feed(Frame(1, 0xFE));
            Assert.IsType<SolnonexAck>(Assert.Single(parsed));
        }

        [Fact]
        public void ParserResyncsAfterNoiseFalseSyncAndForeignFrameType()
        {
            byte[] ackFromSite = Frame(3, 0xFE);
            ackFromSite[5] = 2;		// frame type 2 is not taken from the site
            byte[] range = Frame(4, 0x06, 0x04, 0xB1, 0x01, 0xF5, 0x03);
            // Fed in order: a noise byte, a false sync EB 23 00, a whole frame of type 2, a second
            // false sync EB 23 32 00, and the range frame split after its sync, sequence and type
            // bytes. Only the range frame survives.
            Feed(new byte[] { 0x00, 0xEB, 0x23, 0x00 }, ackFromSite,
                new byte[] { 0xEB, 0x23, 0x32, 0x00 }, ByteShift.CopyBytesFromArray(range, 0, 6), ByteShift.CopyBytesFromArray(range, 6, range.Length - 6));
            SubsRangeStatusMssg m = Assert.IsType<SubsRangeStatusMssg>(Assert.Single(parsed));
            // The body gives 0x04B1 = 1201 for UnitMin, 0x01F5 = 501 for UnitHsid and 03 for the
            // status byte.
            Assert.Equal(1201, m.UnitMin);
            Assert.Equal(501, m.UnitHsid);
            Assert.Equal(3, m.StatusByte);
            Assert.True(m.RequireSeqAck);
            Assert.Equal(4, m.SequencNo);
        }

        [Fact]
        public void RepeatedSequenceNumberIsAckedButNotDelivered()
        {
            byte[] ack = Frame(9, 0xFE);
            // The repeated frame becomes a SolnonexDummy that still asks for a sequence ack of 9,
            // so the repeat is acked but not delivered twice. The frame with sequence 10 is taken
            // normally.
            Feed(ack, ack, Frame(10, 0xFE));
            Assert.Equal(3, parsed.Count);
            Assert.IsType<SolnonexAck>(parsed[0]);
            Assert.IsType<SolnonexDummy>(parsed[1]);
            Assert.True(parsed[1].RequireSeqAck);
            Assert.Equal(9, parsed[1].SequencNo);
            Assert.IsType<SolnonexAck>(parsed[2]);
        }

        [Fact]
        public void OutboundOnlyAndUnknownIdsBecomeDummies()
        {
            // Id 0x0F (the host's alarm request), id 0xFC with a 13-byte body and the unknown id
            // 0x77 all become dummies, while 0xFF from the site becomes a Nak.
            Feed(Frame(1, 0x0F, 0x00, 0x07), Frame(2, 0xFC, new byte[13]), Frame(3, 0x77));
            Assert.Equal(3, parsed.Count);
            Assert.All(parsed, m => Assert.IsType<SolnonexDummy>(m));
            Feed(Frame(4, 0xFF));
            Assert.IsType<SolnonexNak>(parsed[3]);
        }
    }
}
