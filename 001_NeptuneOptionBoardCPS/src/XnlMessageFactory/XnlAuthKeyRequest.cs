/*
 * Header-only XNL message: the constructor zeroes the addresses and transaction ID and sets
 * payload length 0, so nothing follows the header.
 */
namespace XnlMessageFactory
{
    public class XnlAuthKeyRequest : XnlMessage
    {
        public const int XNL_OPCODE = 0x4;

        public override ushort XnlOpCode
        {
            get { return XNL_OPCODE; }
        }

        public XnlAuthKeyRequest()
        {
            DestinationAddress = 0;
            SourceAddress = 0;
            TransactionId = 0;

            /* No Payload */
            PayloadLength = 0;
        }
    }
}
