/*
 * Writes and reads the connection reply: the 12-byte XNL header, then one result byte and a 2-byte
 * address in ByteShift.g_procType order, so Encode and Decode must keep this field order.
 */
using System.IO;
using Ralvotor;

namespace XnlMessageFactory
{
    /// <summary>
    /// The radio's answer to XnlDevConReq: a result code and the XNL address given to the device.
    /// </summary>
    public class XnlDevConnReply : XnlMessage
    {
        public const ushort XNL_OPCODE = 0x0007;

        /// <summary>
        /// Unlike the XCMP result codes, 0x00 here means failure and 0x01 success.
        /// </summary>
        public const byte RESULT_FAILURE = 0x00;
        public const byte RESULT_SUCCESS = 0x01;

        public byte ResultCode;
        public ushort XnlAddress;

        public override ushort XnlOpCode
        {
            get { return XNL_OPCODE; }
        }

        public override void Encode(Stream os)
        {
            base.Encode(os);
            os.WriteByte(ResultCode);
            ByteShift.PutUShortInBuff(XnlAddress, os, ByteShift.g_procType);
        }

        public override void Decode(Stream ios)
        {
            base.Decode(ios);
            // Takes the result byte straight after the header.
            ResultCode = (byte)ios.ReadByte();
            XnlAddress = ByteShift.GetUShortFromBuff(ios, ByteShift.g_procType);
        }
    }
}
