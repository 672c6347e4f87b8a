using Ralvotor.Solnonex.Communications;

namespace Ralvotor.Solnonex.Communications.Messages
{
    /// <summary>
    /// Summary description for SrSolnonexDummy.
    /// </summary>
    public class SrSolnonexDummy : SolnonexDummy, ISrAckable
    {
        /// <summary>
        /// Every property reads through to this message, so constructing with null makes them
        /// throw.
        /// </summary>
        SrFromSolnonexMsg msg = null;

        /// <summary>
        /// Create a dummy message from an incoming message.
        /// </summary>
        /// <param name="msg">Incoming msg.</param>
        public SrSolnonexDummy(SrFromSolnonexMsg msg)
            : base()
        {
            this.msg = msg;
        }

        /// <summary>
        /// Gets the message stamp of the inbound message the dummy was built from.
        /// </summary>
        public byte[] MessageStamp
        {
            get
            {
                return msg.MessageStamp;
            }
        }

        /// <summary>
        /// Gets the site the SOLNONEX/SR message came from.
        /// </summary>
        public ushort FromSite
        {
            get
            {
                return msg.FromSite;
            }
        }

    }
}
