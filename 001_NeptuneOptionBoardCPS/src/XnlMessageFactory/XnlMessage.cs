using System.IO;
using Ralvotor;

namespace XnlMessageFactory
{
    /// <summary>
    /// Base of all XNL messages. The 12-byte header is written in the order of the fields:
    /// 2-byte opcode, 1-byte protocol id, 1-byte flags, 2-byte destination, 2-byte source,
    /// 2-byte transaction id, 2-byte payload length, in ByteShift.g_procType order.
    /// </summary>
    public class XnlMessage
    {
        public const int HEADER_SIZE = 12;

        public byte ProtocolId;
        public XnlFlags xnlFlags = new XnlFlags();
        public ushort DestinationAddress;
        public ushort SourceAddress;
        public ushort TransactionId;
        public ushort PayloadLength;

        public virtual ushort XnlOpCode
        {
            get { return 0; }
        }

        public virtual void Encode(Stream os)
        {
            ByteShift.PutUShortInBuff(XnlOpCode, os, ByteShift.g_procType);
            os.WriteByte(ProtocolId);
            os.WriteByte(xnlFlags.Counter);
            ByteShift.PutUShortInBuff(DestinationAddress, os, ByteShift.g_procType);
            ByteShift.PutUShortInBuff(SourceAddress, os, ByteShift.g_procType);
            ByteShift.PutUShortInBuff(TransactionId, os, ByteShift.g_procType);
            ByteShift.PutUShortInBuff(PayloadLength, os, ByteShift.g_procType);
        }

        public virtual void Decode(Stream ios)
        {
            ByteShift.GetUShortFromBuff(ios, ByteShift.g_procType);     // the opcode, already known from the class
            ProtocolId = (byte)ios.ReadByte();
            xnlFlags.Counter = (byte)ios.ReadByte();
            DestinationAddress = ByteShift.GetUShortFromBuff(ios, ByteShift.g_procType);
            SourceAddress = ByteShift.GetUShortFromBuff(ios, ByteShift.g_procType);
            TransactionId = ByteShift.GetUShortFromBuff(ios, ByteShift.g_procType);
            PayloadLength = ByteShift.GetUShortFromBuff(ios, ByteShift.g_procType);
        }

        /// <summary>
        /// The whole message, its payload length counted from what Encode wrote (messages such as
        /// XcmpDataSessionRequest do not set it themselves).
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            Encode(ms);
            PayloadLength = (ushort)(ms.Length - HEADER_SIZE);
            ms.Position = HEADER_SIZE - 2;
            ByteShift.PutUShortInBuff(PayloadLength, ms, ByteShift.g_procType);
            return ms.ToArray();
        }

        /// <summary>
        /// The opcode of an encoded message, read without moving the stream.
        /// </summary>
        public static ushort PeekOpCode(Stream ios, long offset)
        {
            long pos = ios.Position;
            ios.Position = offset;
            ushort opCode = ByteShift.GetUShortFromBuff(ios, ByteShift.g_procType);
            ios.Position = pos;
            return opCode;
        }
    }
}
