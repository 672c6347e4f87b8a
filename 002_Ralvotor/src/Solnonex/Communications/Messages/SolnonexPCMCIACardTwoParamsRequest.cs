using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
    /// <summary>
    /// This class represents a request for the parameters of a PCMCIA card.
    /// </summary>
    public class SolnonexPCMCIACardTwoParamsRequest : ToSolnonexMsg
    {
        #region Fields

        // NO FIELD MEMBERS - NO BODY;

        // Constants used to write to the Parameter buffer.
        private const int MSG_LEN = 0;

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a SolnonexPCMCIACardTwoParamsRequest instance.
        /// </summary>
        public SolnonexPCMCIACardTwoParamsRequest()
            : base()
        { }

        #endregion
        #region SolnonexMsg

        /// <summary>
        /// There is no body, so null is returned in place of body bytes.
        /// </summary>
        public override byte[] ToSolnonexBytes()
        {
            byte[] retBuf = null;
            return retBuf;
        }

        #endregion

        #region Overrides
        #region Methods
        #endregion Methods
        #region Properties
        /// <summary>
        /// Property Category for SolnonexMsg
        /// </summary>
        public override SolnonexMsgCategory Category
        {
            get
            {
				// Grouped with the other transaction messages.
				return SolnonexMsgCategory.Transaction;
            }
        }

        #endregion Properties
        #region Methods
        /// <summary>
        /// Method MsgTitle for SolnonexMsg
        /// </summary>
        public override string MsgTitle()
        {
            return "SOLNONEX PCMCIA Card One Params Request";
        }

        /// <summary>
        /// Method MsgDescription for SolnonexMsg
        /// </summary>
        public override string MsgDescription()
        {
            return "A request to retrieve the params of PCMCIA Card One.";

        }
        #endregion Methods
        #endregion
    }
}
