/*
 * Carries a shutdown reply as the base XCMP fields followed by a result byte and an operation
 * byte.
 */
using System.IO;

namespace XnlMessageFactory
{
    public class XcmpShutdownReply : XcmpMessage
    {
        public const int XCMP_OPCODE = 0x840a; // 33802, u16 in decimal notation

        public byte Result;
        public byte Operation;

        public XcmpShutdownReply()
        {
        }

        public override ushort XcmpId
        {
            get { return XCMP_OPCODE; }
        }

        public override void Encode(Stream os)
        {
            base.Encode(os);
            // Result must precede Operation, the same order Decode reads them.
            os.WriteByte((byte)Result);
            os.WriteByte((byte)Operation);
        }

        public override void Decode(Stream ios)
        {
            base.Decode(ios);
            // At end of stream ReadByte returns -1, which the cast turns into 0xFF.
            Result = (byte)ios.ReadByte();
            Operation = (byte)ios.ReadByte();
        }
    }
}
