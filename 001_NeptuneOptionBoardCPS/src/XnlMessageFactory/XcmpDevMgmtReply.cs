/*
 * Writes and reads the five one-byte fields of the device-management reply after the base
 * XcmpMessage fields, in the order Result, Function, DeviceType, DeviceId, DeviceState. Encode and
 * Decode must keep that same order. If the stream runs short, ReadByte returns -1, which the byte
 * cast stores as 255.
 */
using System;
using System.IO;
using Ralvotor;

namespace XnlMessageFactory
{
    public class XcmpDevMgmtReply : XcmpMessage
    {
        /// <summary>
        /// This is the request opcode 0x0428 with bit 0x8000 added.
        /// </summary>
        public const int XCMP_OPCODE = 0x8428;

        public byte Result;
        public byte Function;
        public byte DeviceType;
        public byte DeviceId;
        public byte DeviceState;

        public override UInt16 XcmpId
        {
            get
            {
                return XCMP_OPCODE;
            }
        }

        public override void Encode(Stream ios)
        {
            base.Encode(ios);

            ios.WriteByte(Result);
            ios.WriteByte(Function);
            ios.WriteByte(DeviceType);
            ios.WriteByte(DeviceId);
            ios.WriteByte(DeviceState);
        }

        public override void Decode(Stream ios)
        {
            base.Decode(ios);

            Result = (byte)ios.ReadByte();
            Function = (byte)ios.ReadByte();
            DeviceType = (byte)ios.ReadByte();
            DeviceId = (byte)ios.ReadByte();
            DeviceState = (byte)ios.ReadByte();
        }
    }
}
