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

        public override void Decode(Stream ios)
        {
            base.Decode(ios);
            Devices.Clear();
            int count = ByteShift.GetUShortFromBuff(ios, ByteShift.g_procType);
            for (int i = 0; i < count; i++)
            {
                ObXnlId id = new ObXnlId();
                id.DevType = (byte)ios.ReadByte();
                id.DevNumber = (byte)ios.ReadByte();
                Devices.Add(id);
            }
        }
    }
}
