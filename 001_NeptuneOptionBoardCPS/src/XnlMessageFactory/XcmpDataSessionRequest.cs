using System;
using System.IO;
using Ralvotor;

namespace XnlMessageFactory
{
    /// <summary>
    /// Wire order: Function, Protocol, DestAddrType, DestAddrSize, 2-byte DestPort, SessionId,
    /// 2-byte DataLength, then DataLength payload bytes.
    /// </summary>
    public class XcmpDataSessionRequest : XcmpMessage
    {
        // This is an XCMP data message

        // Function values
        public const byte DATA_SES_FUNC_START = 0x01;    // begin writing a session, the payload is its header
        public const byte DATA_SES_FUNC_DATA = 0x02;     // one block of the session
        public const byte DATA_SES_FUNC_END = 0x03;      // the session is complete, the radio keeps it
        public const byte DATA_SES_FUNC_READ = 0x04;     // send the kept session back in DATA blocks

        // Session ids, one per file the radio keeps
        public const byte DATA_SES_ID_CODEPLUG = 0x01;
        public const byte DATA_SES_ID_FREQUENCY_FILE = 0x02;
        public const byte DATA_SES_ID_OB_HEX = 0x03;
        public const byte DATA_SES_ID_OB_FIRMWARE = 0x04;
        public const byte DATA_SES_ID_OB_BOOT = 0x05;

        public const int MAX_DATA_LENGTH = 256;

        // Protocol values
        private const byte DATA_SES_PROTO_RAW_DATA = 0x50;           // defined values are 0x50-0x5F 80-95 (decimal)

        //  Destination Address Type
        private const byte DATA_SES_ADDR_TYPE_LOCAL = 0x00;

        public const int XCMP_OPCODE = 0x041D;

        public byte Function;
        public byte Protocol;
        public byte DestAddrType;
        public byte DestAddrSize;
        public UInt16 DestPort;
        public byte SessionId;
        public UInt16 DataLength;    // variable legth data, max 256

        public byte[] DataPayload;

        public override UInt16 XcmpId    //XCMP_OPCODE
        {
            get
            {
                return XCMP_OPCODE;
            }
        }

        // Constructor
        public XcmpDataSessionRequest()
        {
            // Function and SessionId get no default here and stay 0 until the caller sets them.
            Protocol = DATA_SES_PROTO_RAW_DATA;
            DestAddrType = DATA_SES_ADDR_TYPE_LOCAL;    // default, send to the option board
            DestAddrSize = 0x00;                        // default. no address length needed, we are using the local address
            DestPort = 0x0000;
        }

        public override void Encode(Stream ios)
        {
            base.Encode(ios);

            ios.WriteByte(Function);
            ios.WriteByte(Protocol);
            ios.WriteByte(DestAddrType);
            ios.WriteByte(DestAddrSize);
            ByteShift.PutUShortInBuff(DestPort, ios, ByteShift.g_procType);
            ios.WriteByte(SessionId);
            ByteShift.PutUShortInBuff(DataLength, ios, ByteShift.g_procType);

            // DataLength, not DataPayload.Length, sets how many bytes go out. The array must hold
            // at least DataLength bytes, or indexing throws IndexOutOfRangeException.
            for (int i = 0; i < DataLength; i++)
            {
                ios.WriteByte(DataPayload[i]);
            }
        }

        public override void Decode(Stream ios)
        {
            base.Decode(ios);

            Function = (byte)ios.ReadByte();
            Protocol = (byte)ios.ReadByte();
            DestAddrType = (byte)ios.ReadByte();
            DestAddrSize = (byte)ios.ReadByte();
            DestPort = ByteShift.GetUShortFromBuff(ios, ByteShift.g_procType);
            SessionId = (byte)ios.ReadByte();
            DataLength = ByteShift.GetUShortFromBuff(ios, ByteShift.g_procType);

            // A buffer that is already big enough is reused, so bytes past DataLength may be left
            // over from an earlier message.
            if (DataPayload == null || DataPayload.Length < DataLength)
                DataPayload = new byte[DataLength];

            for (int i = 0; i < DataLength; i++)
            {
                DataPayload[i] = (byte)ios.ReadByte();
            }

        }
    }  // end class XcmpDataSessionRequest
}
