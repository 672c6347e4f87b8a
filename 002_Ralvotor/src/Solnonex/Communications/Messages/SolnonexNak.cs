using System;

namespace Ralvotor.Solnonex.Communications.Messages
{
    /// <remarks>
    /// Negative acknowledge: the site refused the request it answers. Ends a transaction as a NAK.
    /// </remarks>
    [Serializable]
    public class SolnonexNak : FromSolnonexMsg
    {
        public SolnonexNak()
        {}

        public override SolnonexMsgCategory Category
        {
            get { return SolnonexMsgCategory.Confirm; }
        }

        public override void ParseSolnonexBytes(byte[] fromSolnonex)
        {}

        public override string MsgDescription()
        {
            return "NAK!";
        }

        public override string MsgTitle()
        {
            return "NAK!";
        }

        public override string ToString()
        {
            return "NAK!";
        }
    }
}
