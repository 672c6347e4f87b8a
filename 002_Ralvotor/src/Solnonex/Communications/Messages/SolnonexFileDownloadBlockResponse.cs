/*
 * Parses a file download block reply. The first two bytes hold the big-endian block index, and the
 * remaining bytes are the block payload. An instance can be created empty and parsed later, or
 * parsed directly by the byte-array constructor.
 */
using Ralvotor.Solnonex.Communications;

namespace Ralvotor.Solnonex.Communications.Messages
{
    public class SolnonexFileDownloadBlockResponse: FromSolnonexMsg 
    {
        const int BODY_START_POS = 0;
        const ushort BLOCK_NUM_POS = 0;
        const ushort BLOCK_DATA_POS = 2;
        ushort blockIndex = 0;
        byte[] blockData;

        public ushort BlockIndex
        {
            get { return this.blockIndex; }
        }

        public byte[] BlockData
        {
            get { return this.blockData; }
        }

        public SolnonexFileDownloadBlockResponse()
            : base()
        {
        }

        public SolnonexFileDownloadBlockResponse(byte[] fromSolnonex)
        {
            this.ParseSolnonexBytes(fromSolnonex);
        }

        public override void ParseSolnonexBytes(byte[] fromSolnonex)
        {
            // Example: a reply starting 00 05 gives block index 5.
            this.blockIndex = ByteShift.GetUShortFromBuff(fromSolnonex, BLOCK_NUM_POS, ProcType.BigEndian); 
            // The payload starts at offset 2, and the length passed is the buffer length minus the
            // two index bytes; a 10-byte reply gives 8 payload bytes.
            this.blockData  = ByteShift.CopyBytesFromArray(fromSolnonex, BLOCK_DATA_POS, fromSolnonex.Length - 2);
        }

        #region SolnonexMessage Members

        public override SolnonexMsgCategory Category
        {
            get { return SolnonexMsgCategory.Transaction; }
        }

        public override string MsgTitle()
        {
            return "SOLNONEX Block Download Response";
        }

        public override string MsgDescription()
        {
            return "A response containing the requested download block.";
        }

        #endregion
    }
}
