namespace XnlMessageFactory
{
    /// <summary>
    /// The radio's answer to XnlMasterQuery. Its source address is the XNL address of the master.
    /// </summary>
    public class XnlMasterStatusBrdcst : XnlMessage
    {
        public const ushort XNL_OPCODE = 0x0002;

        public override ushort XnlOpCode
        {
            get { return XNL_OPCODE; }
        }
    }
}
