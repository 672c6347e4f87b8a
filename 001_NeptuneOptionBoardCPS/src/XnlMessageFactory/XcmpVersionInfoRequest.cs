/*
 * Builds the version-information request, whose single payload byte chooses what the radio is
 * asked to report, such as RF_BAND or OPTION_BOARD_FIRMWARE_VERSION.
 */
using System;
using System.IO;
using Ralvotor;

namespace XnlMessageFactory
{
    /// <summary>
    /// Encode writes only Type, taken from the constants below, and Decode reads it back.
    /// </summary>
    public class XcmpVersionInfoRequest : XcmpMessage
    {
        public const int XCMP_OPCODE = 0x000F;

        public const byte HOST_SOFTWARE = 0x00;
        public const byte RF_BAND = 0x63;
        public const byte POWER_LEVEL = 0x65;
        public const byte OPTION_BOARD_FIRMWARE_VERSION = 0x80;
        public const byte OPTION_BOARD_HARDWARE_VERSION = 0x81;

        public byte Type;
        /// <summary>
        /// Neither Encode nor Decode touches Value, so it keeps whatever the caller assigned.
        /// </summary>
        public byte Value;

        public override UInt16 XcmpId
        {
            get { return XCMP_OPCODE; }
        }

        public XcmpVersionInfoRequest()
        {
            // 3 is Type's one byte plus two, matching the device-management request's 5 for its
            // three bytes.
            PayloadLength = 3;
        }

        public override void Encode(Stream os)
        {
            base.Encode(os);
            os.WriteByte(Type);
        }

        public override void Decode(Stream ios)
        {
            base.Decode(ios);
            Type = (byte)ios.ReadByte();
        }
    }
}
