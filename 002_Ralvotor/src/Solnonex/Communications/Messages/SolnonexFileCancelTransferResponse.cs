using System;

namespace Ralvotor.Solnonex.Communications.Messages
{
    /// <summary>
    /// Signals that a File Cancel Transfer request has been successfully accepted
    /// by the SOLNONEX.
    /// </summary>
    public class SolnonexFileCancelTransferResponse : FromSolnonexMsg
    {
        /// <summary>	
        /// Message Type ID
        /// </summary>
        public const ushort ID = 38;

        /// <summary>
        /// Response to see if command has been accepted.
        /// </summary>
        private bool isValid;

        /// <summary>
        /// Gets if the command has been accepted.
        /// </summary>
        public bool IsValid
        {
            // Only the constructors set this value; parsing never changes it.
            get { return this.isValid; } 
        }

        /// <summary>
        /// Initializes a new instance of the SolnonexFileCancelTransferResponse class.
        /// </summary>
        public SolnonexFileCancelTransferResponse()
        {
            // A response built without bytes is marked accepted, because this message type is only
            // sent once the cancel request has been accepted.
            this.isValid = true;
        }

        /// <summary>
        /// Initializes a new instance of the SolnonexFileCancelTransferResponse class from the bytes read from the SOLNONEX.
        /// </summary>
        /// <param name="fromSolnonex">An array of bytes containing the message sent from the SOLNONEX.</param>
        public SolnonexFileCancelTransferResponse(byte[] fromSolnonex)
        {
            // The message has no fields to read, so parsing leaves every member as the constructor
            // found it.
            this.isValid = true;
            this.ParseSolnonexBytes(fromSolnonex);
        }

        /// <summary>
        /// Parses the message bytes that were read from the SOLNONEX.
        /// </summary>
        /// <param name="fromSolnonex">An array of bytes containing the message sent from the SOLNONEX.</param>
        public override void ParseSolnonexBytes(byte[] fromSolnonex)
        {
        }

        /// <summary>
        /// Gets the type of message this is.
        /// </summary>
        public override SolnonexMsgCategory Category
        {
            // Returning Transaction makes this response sort with the transaction messages in
            // output lists.
            get { return SolnonexMsgCategory.Transaction; }
        }

        /// <summary>
        /// Gets a title for this message meant to be descriptive enough to be placed in an output list.
        /// </summary>
        /// <returns>A short description of the information in this message.</returns>
        public override string MsgTitle()
        {
            // Kept short because the title is shown as one entry in an output list.
            return "SOLNONEX Block File Transfer Cancel Response";
        }


        /// <summary>
        /// Gets a description of this message meant to be descriptive enough to be placed on a status label.
        /// </summary>
        /// <returns>A medium length description of the contents of this message.</returns>
        public override string MsgDescription()
        {
            return "A File Transfer Cancel response from the SOLNONEX>";
        }
    }
}
