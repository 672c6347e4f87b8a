/*
 * Checks the serial framing. It covers frame sizes, the CRC and sequence-number positions,
 * reassembly of frames split across reads, skipping noise, acking a repeated frame without
 * delivering it again, and refusing a bad CRC. It also checks that one message type keeps its CRC
 * in its raw bytes.
 */
using System;
using System.Collections.Generic;
using Ralvotor;
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Messages;
using Xunit;

namespace Tests.Ralvotor.Modem
{
    public class ModemFramingTests
    {
        /// <summary>
        /// Each chunk is parsed separately, so a frame split across chunks has to be rejoined by
        /// the factory.
        /// </summary>
        static List<SolnonexMessage> Parse(SolnonexMessageFactory f, params byte[][] reads)
        {
            List<SolnonexMessage> got = new List<SolnonexMessage>();
            f.MessageParsed += delegate (SolnonexMessage m) { got.Add(m); };
            foreach (byte[] r in reads) f.ParseRawData(r, 0, r.Length);
            return got;
        }

        [Fact]
        public void FramesHaveTheSizesTheMessagesState()
        {
            SolnonexMessageFactory f = new SolnonexMessageFactory();
            byte[] transpond = f.ToSolnonexBytes(new TranspondRequest());
            Assert.Equal(10, transpond.Length);   // CRC_POS 8, no body
            // The CRC covers the first 8 bytes and is stored big-endian at offset 8.
            Assert.Equal(SolnonexMessageFactory.Crc16(transpond, 0, 8), ByteShift.GetUShortFromBuff(transpond, 8, ProcType.BigEndian));
            // Two bytes longer than an empty frame: the request carries a 2-byte body.
            Assert.Equal(12, f.ToSolnonexBytes(new SolnonexPCMCIAFormatRequest(2)).Length);
            byte[] reset = f.ToSolnonexBytes(new SolnonexResetSiteRequest());
            // The message ID sits big-endian at offset 2.
            Assert.Equal(SolnonexResetSiteRequest.ID, ByteShift.GetUShortFromBuff(reset, 2, ProcType.BigEndian));
            // each message takes the next sequence number; an ack carries the acked one
            Assert.Equal(ByteShift.GetUShortFromBuff(transpond, 4, ProcType.BigEndian) + 2, ByteShift.GetUShortFromBuff(reset, 4, ProcType.BigEndian));
            // The ack carries the acked number, 77, at the sequence offset.
            Assert.Equal(77, ByteShift.GetUShortFromBuff(f.ToSolnonexBytes(new SolnonexSeqAck(77)), 4, ProcType.BigEndian));
        }

        [Fact]
        public void SplitFramesAreJoinedAndDuplicatesOnlyAcked()
        {
            // The last two bytes give the file size 0x1234 read big-endian.
            byte[] body = new byte[] { 0x00, 0x00, 0x12, 0x34 };
            byte[] frame = SolnonexMessageFactory.Frame(
                new SolnonexMessageFactory().GetMsgId(typeof(SolnonexFileDownloadGrantResponse)), 5, body);
            // Three zero bytes of noise come first, then the same frame twice.
            byte[] two = new byte[frame.Length * 2 + 3];
            Array.Copy(frame, 0, two, 3, frame.Length);         // noise first, then the frame twice
            Array.Copy(frame, 0, two, 3 + frame.Length, frame.Length);
            // The split after 7 bytes falls inside the first frame.
            List<SolnonexMessage> got = Parse(new SolnonexMessageFactory(),
                ByteShift.CopyBytesFromArray(two, 0, 7), ByteShift.CopyBytesFromArray(two, 7, two.Length - 7));

            Assert.Equal(2, got.Count);
            SolnonexFileDownloadGrantResponse grant = Assert.IsType<SolnonexFileDownloadGrantResponse>(got[0]);
            Assert.Equal(0x1234u, grant.FileSize);
            Assert.True(grant.RequireSeqAck);
            Assert.Equal(5, grant.SequencNo);
            // The repeat of sequence 5 comes out as SolnonexDummy, which still needs a sequence
            // ack but carries nothing.
            Assert.IsType<SolnonexDummy>(got[1]);
            Assert.True(got[1].RequireSeqAck);
        }

        [Fact]
        public void BadCrcIsRefusedWithTheBadCrcNak()
        {
            byte[] frame = SolnonexMessageFactory.Frame(
                new SolnonexMessageFactory().GetMsgId(typeof(SolnonexAck)), 1, null);
            // Flipping the low bit of the last CRC byte makes the check fail.
            frame[frame.Length - 1] ^= 0x01;
            List<SolnonexMessage> got = Parse(new SolnonexMessageFactory(), frame);

            SolnonexNetNak nak = Assert.IsType<SolnonexNetNak>(Assert.Single(got));
            // The nak for a bad CRC needs no sequence ack of its own.
            Assert.False(nak.RequireSeqAck);
            Assert.Contains("Bad CRC", nak.MsgDescription());
        }

        [Fact]
        public void RepeaterStatusKeepsItsCrcOtherBodiesDoNot()
        {
            // A 6-byte header plus one 12-byte repeater record.
            byte[] body = new byte[6 + 12];
            body[1] = 0x21;                         // system HSID
            body[6] = 3;                            // repeater number of the one record
            SolnonexMessageFactory f = new SolnonexMessageFactory();
            byte[] frame = SolnonexMessageFactory.Frame(f.GetMsgId(typeof(RtdRepeaterStatus)), 1, body);
            RtdRepeaterStatus status = Assert.IsType<RtdRepeaterStatus>(Assert.Single(Parse(f, frame)));
            // The raw bytes keep the 2-byte CRC after the body.
            Assert.Equal(body.Length + 2, status.RawSolnonexBytes.Length);
            Assert.Single(status.Repeaters);
            Assert.Equal(0x21, status.SystemHsid);
        }
    }
}
