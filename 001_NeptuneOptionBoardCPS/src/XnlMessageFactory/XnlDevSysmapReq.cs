namespace XnlMessageFactory
{
    /// <summary>
    /// Header-only XNL message that supplies only its opcode and adds no fields.
    /// </summary>
    public class XnlDevSysmapReq: XnlMessage 
    {
        public const ushort XNL_OPCODE = 0x08;
        public override ushort XnlOpCode
        {
            get { return XNL_OPCODE; }
        }
    }
}
