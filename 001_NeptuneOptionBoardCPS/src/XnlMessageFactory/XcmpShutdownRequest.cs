/*
 * Shutdown or reset request: after the base XCMP header it carries an operation byte and a reason
 * byte. Encode and Decode handle them in that order.
 */
using System.IO;

namespace XnlMessageFactory
{
    public class XcmpShutdownRequest: XcmpMessage
    {
        public const int XCMP_OPCODE = 0x40A;
        public const byte SHUTDOWN = 0x01;
        public const byte RESET = 0x02;
        /// <summary>
        /// Defaults to a shutdown; Reason stays 0 unless set.
        /// </summary>
        public byte Operation = SHUTDOWN;
        public byte Reason;

        public override ushort XcmpId
        {
            get { return XCMP_OPCODE; }
        }

        public override void Encode(System.IO.Stream os)
        {
            base.Encode(os);
            os.WriteByte(Operation);
            os.WriteByte(Reason);
        }

        public override void Decode(System.IO.Stream ios)
        {
            base.Decode(ios);
            Operation = (byte)ios.ReadByte();
            Reason = (byte)ios.ReadByte();
        }
    }
}
