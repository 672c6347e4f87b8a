using System;

namespace Ralvotor.Solnonex.Communications.Messages
{
    /// <remarks>
    /// Ack client message which occurs after a series of exchange messages that had no
    /// setting to return or verify. (ie. Delete a macro.)
    /// </remarks>
    [Serializable]
    public class SolnonexAck : FromSolnonexMsg
    {
        public SolnonexAck()
        {}

        public SolnonexAck(byte[] fromSolnonex)
        {
            ParseSolnonexBytes( fromSolnonex ); 
        }

        public override SolnonexMsgCategory Category
        {
            get { return SolnonexMsgCategory.Confirm; }
        }

        public override void ParseSolnonexBytes(byte[] fromSolnonex)
        {}

        public override string MsgDescription()
        {
            // Description, title and text are all the same fixed string.
            return "ACK!";
        }

        public override string MsgTitle()
        {
            return "ACK!";
        }

        public override string ToString()
        {
            return "ACK!";
        }
    }
}
