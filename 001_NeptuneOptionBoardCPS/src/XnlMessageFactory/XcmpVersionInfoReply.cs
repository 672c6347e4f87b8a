/*
 * Writes and reads an XCMP reply: base message fields, then a result byte, then a text value, in
 * the same order in both directions.
 */
using System.IO;
using Ralvotor;

namespace XnlMessageFactory
{
    public class XcmpVersionInfoReply : XcmpMessage
    {
        public const int XCMP_OPCODE = 0x800F;

        public byte Result;
        public string Value;

        //
        // Constructors...
        //
        public XcmpVersionInfoReply()
        {
        }

        public override ushort XcmpId
        {
            get { return XCMP_OPCODE; }
        }

        public override void Encode(Stream os)
        {
            base.Encode(os);
            os.WriteByte(Result);
            // A null Value concatenates as an empty string, so only the zero terminator byte is
            // written.
            byte[] text = System.Text.Encoding.ASCII.GetBytes(Value + "\0");
            os.Write(text, 0, text.Length);
        }

        public override void Decode(Stream ios)
        {
            base.Decode(ios);
            Result = (byte)ios.ReadByte();
            // The length is every byte left after the result byte, so the string runs to the end
            // of the stream.
            Value = ByteShift.GetStringFromBuf(ios, 0, (int) (ios.Length - ios.Position), true);
        }
    }
}
