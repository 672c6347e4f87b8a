/*
 * Stands for a message with no body; MessageHandler in SolnonexSerialComm still queues a sequence
 * ack if it asks for one, but keeps it out of inMsgQ and raises no events for it.
 */
using System;

namespace Ralvotor.Solnonex.Communications.Messages
{
    [Serializable]
    public class SolnonexDummy : FromSolnonexMsg
    {
        #region SolnonexMessage required methods
        public override SolnonexMsgCategory Category
        {
            get 
            {
                return SolnonexMsgCategory.Confirm;
            }
        }

        public override string MsgDescription()
        {
            return "DUMMY MESSAGE!";
        }

        public override string MsgTitle()
        {
            return "DUMMY MESSAGE!";
        }
        #endregion

        /// <summary>
        /// Any bytes handed in are ignored.
        /// </summary>
        public override void ParseSolnonexBytes(byte[] fromSolnonex)
        {
            //no message to parse
        }
    }
}
