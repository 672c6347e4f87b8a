using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications
{
    /// <summary>
    /// This class represents the Transpond Request Message
    /// </summary>
    public class TranspondRequest : ToSolnonexMsg
    {
        #region Fields
        // NO BODY - NO FIELDS

        // Constants used to index buffers to write and read from.
        private const int MSG_LEN = 0;	// There is no body.
        /// <summary>
        /// This message has no body, so only the base message framing is sent.
        /// </summary>
        private const int CRC_POS = 8;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a TranspondRequest instance.
        /// </summary>
        public TranspondRequest()
            : base()
        { }

        #endregion

        #region Properties

        /// <summary>
        /// Property Category for SolnonexMsg
        /// </summary>
        public override SolnonexMsgCategory Category
        {
            get
            {
                // Grouped with the other transaction messages, such as the file block requests.
                return SolnonexMsgCategory.Transaction;
            }
        }

        #endregion

        #region Public Methods
        #region SolnonexMsg
        /// <summary>
        /// Method MsgDescription for SolnonexMsg
        /// </summary>
        public override string MsgDescription()
        {
            return "Request Transpond parameters from the SOLNONEX.";

        }

        /// <summary>
        /// Method MsgTitle for SolnonexMsg
        /// </summary>
        public override string MsgTitle()
        {
            return "Request Transpond Parameters";
        }

        /// <summary>
        /// Method ToSolnonexBytes for SolnonexMsg
        /// </summary>
        public override byte[] ToSolnonexBytes()
        {
            return null;
        }
        #endregion
        #endregion
    }
}
