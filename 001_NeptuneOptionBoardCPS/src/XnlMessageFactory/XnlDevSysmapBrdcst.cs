using System.Collections.Generic;
using System.IO;
using Ralvotor;

namespace XnlMessageFactory
{
    /// <summary>
    /// The radio's answer to XnlDevSysmapReq: a 2-byte count, then device type and device number
    /// of each device on the link.
    /// </summary>
    public class XnlDevSysmapBrdcst : XnlMessage
    {
        public const ushort XNL_OPCODE = 0x0009;

        public List<ObXnlId> Devices = new List<ObXnlId>();

        public override ushort XnlOpCode
        {
            get { return XNL_OPCODE; }
        }

        public override void Encode(Stream os)
        {
            base.Encode(os);
            ByteShift.PutUShortInBuff((ushort)Devices.Count, os, ByteShift.g_procType);
            foreach (ObXnlId id in Devices)
            {
                os.WriteByte(id.DevType);
                os.WriteByte(id.DevNumber);
            }
        }
    }
}
