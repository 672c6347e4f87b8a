/*
 * Encodes a status query as the common XCMP fields written by the base class followed by one
 * condition byte, and decodes it in that same order.
 */
using System;
using System.IO;

namespace XnlMessageFactory
{
    /// <summary>
    /// Asks the radio for one status item; XcmpRadioStatusReply carries the answer.
    /// </summary>
    public class XcmpRadioStatusRequest : XcmpMessage
    {
        public const int XCMP_OPCODE = 0x000E;

        public const byte MODEL_NUMBER = 0x07;
        public const byte SERIAL_NUMBER = 0x08;

        public byte Condition;

        public override UInt16 XcmpId
        {
            get { return XCMP_OPCODE; }
        }

        public override void Encode(Stream os)
        {
            base.Encode(os);
            // The condition byte must follow the base fields, because Decode reads them back in
            // that order.
            os.WriteByte(Condition);
        }

        public override void Decode(Stream ios)
        {
            base.Decode(ios);
            Condition = (byte)ios.ReadByte();
        }
    }
}
