/*
 * Carries a radio status reply: Result and Condition bytes followed by Status as ASCII text.
 * Encode appends a terminating zero byte, and Decode hands every byte left in the stream to
 * ByteShift.GetStringFromBuf.
 */
using System;
using System.IO;
using Ralvotor;

namespace XnlMessageFactory
{
    public class XcmpRadioStatusReply : XcmpMessage
    {
        public const int XCMP_OPCODE = 0x800E;

        public byte Result = 0;
        public byte Condition = 0;
        public string Status = null;

        public override UInt16 XcmpId
        {
            get
            {
                return XCMP_OPCODE;
            }
        }

        public override void Encode(Stream os)
        {
            base.Encode(os);
            os.WriteByte(Result);
            os.WriteByte(Condition);
            // A null Status concatenates as an empty string, so only the zero byte is written;
            // Encoding.ASCII turns any non-ASCII character into '?'.
            byte[] text = System.Text.Encoding.ASCII.GetBytes(Status + "\0");
            os.Write(text, 0, text.Length);
        }

        public override void Decode(Stream ios)
        {
            base.Decode(ios);

            Result = (byte)ios.ReadByte();
            Condition = (byte)ios.ReadByte();
            // Length minus Position needs a seekable stream such as a MemoryStream.
            Status = ByteShift.GetStringFromBuf(ios, 0, (int)(ios.Length - ios.Position), true);
        }
    }
}
