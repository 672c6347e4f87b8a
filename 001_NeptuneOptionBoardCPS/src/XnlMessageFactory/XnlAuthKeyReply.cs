using System.IO;

namespace XnlMessageFactory
{
    /// <summary>
    /// The radio's answer to XnlAuthKeyRequest: the 8-byte clear value that XnlDevConReq sends
    /// back encrypted with Tea.
    /// </summary>
    public class XnlAuthKeyReply : XnlMessage
    {
        public const ushort XNL_OPCODE = 0x0005;

        public byte[] ClearAuthValue = new byte[8];

        public override ushort XnlOpCode
        {
            get { return XNL_OPCODE; }
        }

        public override void Encode(Stream os)
        {
            base.Encode(os);
            os.Write(ClearAuthValue, 0, ClearAuthValue.Length);
        }

        public override void Decode(Stream ios)
        {
            base.Decode(ios);
            ios.Read(ClearAuthValue, 0, ClearAuthValue.Length);
        }
    }
}
