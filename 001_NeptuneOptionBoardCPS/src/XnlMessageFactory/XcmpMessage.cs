using System.IO;
using Ralvotor;

namespace XnlMessageFactory
{
    /// <summary>
    /// Base of all XCMP messages. They travel inside an XNL data message (protocol id 1) and start
    /// with the 2-byte XCMP id, which PayloadLength counts.
    /// </summary>
    public class XcmpMessage : XnlDataMsg
    {
        public const int XCMP_ID_OFFSET = HEADER_SIZE;

        // Result codes of the replies
        public const byte RESULT_SUCCESS = 0x00;
        public const byte RESULT_FAILURE = 0x01;

        public virtual ushort XcmpId
        {
            get { return 0; }
        }

        public XcmpMessage()
        {
            ProtocolId = 1;
        }

        public override void Encode(Stream os)
        {
            base.Encode(os);
            ByteShift.PutUShortInBuff(XcmpId, os, ByteShift.g_procType);
        }

        public override void Decode(Stream ios)
        {
            base.Decode(ios);
            ByteShift.GetUShortFromBuff(ios, ByteShift.g_procType);     // the XCMP id, already known from the class
        }
    }
}
