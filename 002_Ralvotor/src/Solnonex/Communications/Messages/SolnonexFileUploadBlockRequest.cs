using System.IO;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{    
    /// <summary>
    /// A block of data sent to the SOLNONEX when uploading a file.
    /// </summary>
    public class SolnonexFileUploadBlockRequest : ToSolnonexMsg
    {
        const int BODY_START_POS = 0;

        public byte[] blockData;

        public byte[] BlockData
        {
            get { return blockData; }
            set { blockData = value; }
        }


        public SolnonexFileUploadBlockRequest()
        {
        }

        public SolnonexFileUploadBlockRequest(byte[] data)
        {
            blockData = data;
        }

        public override byte[] ToSolnonexBytes()
        {
            // The message body is the block data alone, copied byte for byte with no header, so an
            // empty block gives an empty body and a null block throws.
            byte[] msgBytes = new byte[blockData.Length];
            ByteShift.PutBytesInBuff(msgBytes, BODY_START_POS, blockData, blockData.Length);
            return msgBytes;
        }

        /// <summary>
        /// Get the SOLNONEX message type
        /// </summary>
        public override SolnonexMsgCategory Category
        {
            get { return SolnonexMsgCategory.Transaction; }
        }

        /// <summary>
        /// Gets the title of the message
        /// </summary>
        /// <returns></returns>
        public override string MsgTitle()
        {
            return "SOLNONEX File Upload Block";
        }

        public override string MsgDescription()
        {
            return "A block of data to upload to the SOLNONEX.";
        }
    }
}
