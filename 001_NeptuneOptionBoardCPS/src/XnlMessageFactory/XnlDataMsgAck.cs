/*
 * Builds an XNL acknowledgment with no payload for a data message, echoing the message's counter
 * and transaction id.
 */
namespace XnlMessageFactory
{
    public class XnlDataMsgAck : XnlMessage
    {
        public const ushort XNL_OPCODE = 12;

        public override ushort XnlOpCode
        {
            get { return XNL_OPCODE; }
        }

        public XnlDataMsgAck()
        {
        }

        /// <summary>
        /// The ack goes back to whoever sent dm, because dm's source address becomes the
        /// destination here.
        /// </summary>
        public XnlDataMsgAck(XnlDataMsg dm)
        {
            ProtocolId = 1;
            xnlFlags.Counter = dm.xnlFlags.Counter;
            DestinationAddress = dm.SourceAddress;
            TransactionId = dm.TransactionId;
            PayloadLength = 0;
        }
        /// <summary>
        /// Sets the same fields as the message-based constructor, but from values passed in
        /// separately.
        /// </summary>
        public XnlDataMsgAck(XnlFlags flags, ushort destAddr, ushort transId)
        {
            ProtocolId = 1;
            xnlFlags.Counter = flags.Counter;
            DestinationAddress = destAddr;
            TransactionId = transId;
            PayloadLength = 0;
        }
    }
}
