using Ralvotor.Solnonex.Communications;

namespace Ralvotor.Dalbenia.Communications.Messages
{
    /// <summary>
    /// Requests that all macros stored in the CPU card be deleted.
    /// </summary>
    public class DalbeniaMacroKillAllRequest : ToSolnonexMsg
    {

        /// <summary>
        /// Create an DalbeniaMacroKillAllRequest from scratch.
        /// </summary>
        public DalbeniaMacroKillAllRequest() : base()
        {
        }

        /// <summary>
        /// Parses this message's internals into a byte array so that it may be transmitted
        /// </summary>
        /// <returns>byte[]</returns>
        public override byte[] ToSolnonexBytes(){
            // The request carries no payload; the message type alone says what is asked.
            byte[] msgBytes = new byte[0];
            return msgBytes;
        }
        /// <summary>
        /// Provides an SolnonexMsgCategory back so that the SolnonexMsgEngine knows where to send this.
        /// </summary>
        public override SolnonexMsgCategory Category
        {
            get
            {
                // Sent as a transaction category, so a reply is expected in the same way as for
                // the other macro requests.
                return (SolnonexMsgCategory.Transaction);
            }
        }
        /// <summary>
        /// This method is used to provide a descriptive string that is useful for identifying an output message.
        /// </summary>
        public override string MsgDescription()
        {
            return ("Requests to delete all macros stored in the dalbeNia CPU Card.");
        }
        /// <summary>
        /// This method is used to provide a simple string that is useful for identifying an output message.
        /// </summary>
        public override string MsgTitle()
        {
            return ("Kill All Macros Request");
        }
    }
}
