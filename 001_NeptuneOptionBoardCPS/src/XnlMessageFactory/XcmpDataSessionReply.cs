/*
 * Reply to a data session request: after the base XCMP header it carries three single bytes,
 * Result, Function and SessionId. Encode and Decode use the same field order.
 */
using System.IO;

namespace XnlMessageFactory
{
    public class XcmpDataSessionReply: XcmpMessage
    {
        public const int XCMP_OPCODE = 0x841d;
        public byte Result;
        public byte Function;
        public byte SessionId;

        public override ushort XcmpId
        {
            get { return XCMP_OPCODE; }
        }

        public override void Encode(System.IO.Stream ios)
        {   
            base.Encode(ios);
            ios.WriteByte(Result);
            ios.WriteByte(Function);
            ios.WriteByte(SessionId);
        }

        public override void Decode(System.IO.Stream ios)
        {   
            base.Decode(ios);
            // At end of stream ReadByte returns -1, which this cast turns into 0xFF.
            this.Result = (byte)ios.ReadByte();
            this.Function = (byte)ios.ReadByte();
            this.SessionId = (byte)ios.ReadByte();
        }
    }
}
