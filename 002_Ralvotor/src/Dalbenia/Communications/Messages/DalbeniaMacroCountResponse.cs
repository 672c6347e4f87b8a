/*
 * Reads a macro count from a response body and exposes it through a read-only property, filed
 * under the Transaction category. MacroCount stays 0 until ParseSolnonexBytes has run.
 */
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Dalbenia.Communications.Messages
{
	/// <summary>
	/// The Macro Count response gets the number of macros supported from the master card
	/// </summary>
	public class DalbeniaMacroCountResponse : FromSolnonexMsg
	{
        private const ushort MACRO_COUNT_POS = 0;

        private ushort macroCount;
        public ushort MacroCount
        {
            get { return macroCount; }
        }

        public override void ParseSolnonexBytes(byte[] fromSolnonex)
        {
            // The count is the first two bytes, read big-endian, and any later bytes are ignored.
            // For example, a body starting 0x00 0x10 gives a count of 16.
            macroCount = ByteShift.GetUShortFromBuff(fromSolnonex, MACRO_COUNT_POS, ProcType.BigEndian);
        }

        public override SolnonexMsgCategory Category
        {
            get { return SolnonexMsgCategory.Transaction; }
        }

        public override string MsgDescription()
        {
            return "Macro Count response from CPU Card.";
        }

        public override string MsgTitle()
        {
            return "Macro Count Response";
        }

	}
}
