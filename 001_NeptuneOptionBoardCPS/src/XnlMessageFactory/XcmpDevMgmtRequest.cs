/*
 * Carries a device-management request of three one-byte fields, Function, DeviceType and DeviceId,
 * which Encode writes after the base message fields and Decode reads back in the same order.
 */
using System;
using System.IO;
using Ralvotor;

namespace XnlMessageFactory
{
    public class XcmpDevMgmtRequest : XcmpMessage
    {
        public const int XCMP_OPCODE = 0x0428;

        public byte Function;
        public byte DeviceType;
        public byte DeviceId;

        public override UInt16 XcmpId
        {
            get
            {
                return XCMP_OPCODE;
            }
        }

        public XcmpDevMgmtRequest()
        {
            // 5 is the three field bytes plus two, the same pattern as the version request, which
            // sets 3 for its single byte.
            PayloadLength = 5;
        }

        public override void Encode(Stream os)
        {
            base.Encode(os);

            os.WriteByte(Function);
            os.WriteByte(DeviceType);
            os.WriteByte(DeviceId);
        }

        public override void Decode(Stream ios)
        {
            base.Decode(ios);

            Function = (byte)ios.ReadByte();
            DeviceType = (byte)ios.ReadByte();
            DeviceId = (byte)ios.ReadByte();
        }
    }
}
