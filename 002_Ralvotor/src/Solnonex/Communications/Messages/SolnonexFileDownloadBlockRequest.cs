using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
    /// <summary>
    /// This class represents a File Download Block Request from the SOLNONEX to the Config server.
    /// </summary>
    public class SolnonexFileDownloadBlockRequest : ToSolnonexMsg
    {
        #region Field Members

        // Constants used to write to the Parameter buffer.
        private const int BODY_START_POS = 0;

        // Constants to the SolnonexMsg to be writen to the Solnonex.
        private const int MSG_LEN = 2;	// Length of the Message

        private const int REQUESTED_BLOCK_POS = 0;

        ushort requestedBlock = 0;

        #endregion

        #region Properties
        /// <summary>
        /// The block beginning at zero a request to this message.
        /// </summary>
        public ushort RequestedBlock
        {
            get { return requestedBlock; }
            set { requestedBlock = value; }
        }
        #endregion

        #region Methods
        #region Constructors
        /// <summary>
        /// Creates a new SolnonexFileDownloadBlockRequest instance.
        /// </summary>
        public SolnonexFileDownloadBlockRequest()
            : base()
        { }

        /// <summary>
        /// Creates a new SolnonexFileDownloadBlockRequest instance specifying a block number.
        /// </summary>
        /// <param name="blockToRequest"></param>
        public SolnonexFileDownloadBlockRequest(ushort blockToRequest)
        {
            RequestedBlock = blockToRequest;
        }
        #endregion
        #endregion

        #region Overrides
        #region Methods
        /// <summary>
        /// Method ToSolnonexBytes for ToSolnonexMsg
        /// </summary>
        /// <returns></returns>
        public override byte[] ToSolnonexBytes()
        {
            // The body is two bytes: the block number in big-endian order. For example, block 258
            // is sent as 0x01 0x02.
            byte[] retBuf = new byte[MSG_LEN];

            // Write the requested block number.
            ByteShift.PutUShortInBuff(retBuf, REQUESTED_BLOCK_POS, requestedBlock, ProcType.BigEndian);
            return retBuf;
        }
        #endregion Methods
        #region Properties
        /// <summary>
        /// Property Category for ToSolnonexMsg
        /// </summary>
        public override SolnonexMsgCategory Category
        {
            get
            {
                return SolnonexMsgCategory.Transaction;
            }
        }

        #endregion Properties
        #region Methods
        /// <summary>
        /// Method MsgTitle for ToSolnonexMsg
        /// </summary>
        public override string MsgTitle()
        {
            return "SOLNONEX File Download Block Request";
        }

        /// <summary>
        /// Method MsgDescription for ToSolnonexMsg
        /// </summary>
        public override string MsgDescription()
        {
            return "A request to download a specified block of a file from the SOLNONEX.";
        }
        #endregion Methods
        #endregion
    }
}
