using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
    /// <summary>
    /// This class represents a File Upload Block Request from the SOLNONEX to the Config server.
    /// </summary>
    public class SolnonexFileUploadBlockResponse : FromSolnonexMsg
    {
        #region Fields
        /// <summary>
        /// The block number sits at offset 0 of the body as a big-endian ushort. It counts from
        /// zero.
        /// </summary>
        ushort blockRequested = 0;

        // Constants used to read from the SOLNONEX Buffer.
        private const int BODY_START_POS = 0;

        #endregion

        #region Properties
        /// <summary>
        /// The block beginning at zero a request to this message.
        /// </summary>
        public ushort BlockRequested
        {
            get { return blockRequested; }
            set { blockRequested = value; }
        }
        #endregion

        #region Methods
        #region Constructors
        /// <summary>
        /// Creates a new SolnonexFileUploadBlockResponse instance.
        /// </summary>
        public SolnonexFileUploadBlockResponse()
        { }

        /// <summary>
        /// Creates a SolnonexFileUploadBlockResponse from an file upload block response buffer.
        /// </summary>
        /// <param name="fromSolnonex"></param>
        public SolnonexFileUploadBlockResponse(byte[] fromSolnonex)
        {
            ParseSolnonexBytes(fromSolnonex);
        }
        #endregion
        #endregion

        #region Overrides
        #region Methods
        /// <summary>
        /// Method ParseSolnonexBytes for FromSolnonexMsg
        /// </summary>
        /// <param name="fromSolnonex"></param>
        public override void ParseSolnonexBytes(byte[] fromSolnonex)
        {
            // The buffer must hold at least two bytes from BODY_START_POS.
            blockRequested = ByteShift.GetUShortFromBuff(fromSolnonex, BODY_START_POS, ProcType.BigEndian);
        }
        #endregion Methods
        #region Properties
        /// <summary>
        /// Property Category for FromSolnonexMsg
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
        /// Method MsgTitle for FromSolnonexMsg
        /// </summary>
        public override string MsgTitle()
        {
			return "SOLNONEX File Upload Block Response";
        }

        /// <summary>
        /// Method MsgDescription for FromSolnonexMsg
        /// </summary>
        public override string MsgDescription()
        {
			return "A response from an SOLNONEX File Block Upload. (A new request from the SOLNONEX for another block of upload data.)";

        }
        #endregion Methods
        #endregion

    }
}
