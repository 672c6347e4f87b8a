/*
 * Parses an error entry sent by the Rtd. After the base header, a big-endian error number is read
 * at offset 14 and 60 ASCII bytes of text from offset 16.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
    /// <summary>
    /// Error returned from the Rtd
    /// </summary>
    [Serializable]
	public class SolnonexError : SrFromSolnonexMsg
	{
        public const int ERROR_NO_POS = 14;
        public const int ERROR_TEXT_POS = 16;
        private UInt16 errorNo = 0;
        public UInt16 ErrorNo
        {
            get { return this.errorNo; }
            set { this.errorNo = value; }
        }

        private String errorText = "";
        public String ErrorText
        {
            get { return this.errorText; }
            set { this.errorText = value; }
        }

        public override void ParseSolnonexBytes(byte[] fromSolnonex)
        {
            base.ParseSolnonexBytes(fromSolnonex);

            this.errorNo = ByteShift.GetUShortFromBuff(fromSolnonex, ERROR_NO_POS, ProcType.BigEndian);
            // The buffer must hold at least 76 bytes (16 + 60), or GetString throws; the text is
            // taken as-is, with any padding left in.
            this.errorText = System.Text.Encoding.ASCII.GetString(fromSolnonex, ERROR_TEXT_POS, 60);
        }

        public override SolnonexMsgCategory Category
        {
            get { return SolnonexMsgCategory.Rtd; }
        }

        public override string MsgDescription()
        {
            return "Error entry";
        }

        public override string MsgTitle()
        {
            return "Error Entry";
        }
    }
}
