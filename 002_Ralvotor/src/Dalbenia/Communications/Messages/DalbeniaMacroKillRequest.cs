/*
 * Holds a request to remove one macro, named by a ushort ID, and encodes that ID as a two-byte
 * big-endian payload. The ID is set through the constructor or MacroID and is read only when
 * ToSolnonexBytes runs, so its value at that moment is what gets encoded.
 */
using Ralvotor.Solnonex.Communications;
using Data = Ralvotor.Dalbenia.Data;

namespace Ralvotor.Dalbenia.Communications.Messages
{
    /// <summary>
    /// Payload is only the macro ID; any framing is left to ToSolnonexMsg.
    /// </summary>
    public class DalbeniaMacroKillRequest : ToSolnonexMsg
    {
        #region Constants
        /// <summary>
        /// Message length in bytes
        /// </summary>
        private const int MESSAGE_LEN = 2;

        private const int MACRO_ID_POS = 0;

        #endregion Constants

        #region fields

        /// <summary>
        /// Stays 0 when the parameterless constructor is used and MacroID is never set.
        /// </summary>
        private ushort macroID;

        #endregion fields

        #region Properties

        public ushort MacroID
        {
            get
            {
                return macroID;
            }
            set
            {
                macroID = value;
            }
        }

        #endregion Properties

        #region Constructors

        public DalbeniaMacroKillRequest() : base() { }

        public DalbeniaMacroKillRequest(ushort inMacroID) : base()
        {
            macroID = inMacroID;
        }
        #endregion Constructors

        #region Overrides

        public override byte[] ToSolnonexBytes()
        {
            // Each call builds a fresh two-byte array. ID 0x1234 gives bytes 12 34, and ID 5 gives
            // 00 05.
            byte[] retVal = new byte [MESSAGE_LEN];

            ByteShift.PutUShortInBuff(retVal, MACRO_ID_POS, macroID,
                ProcType.BigEndian);

            return retVal;
        }

        #endregion Overrides

        #region Abstract Overrides

        public override SolnonexMsgCategory Category
        {
            get
            {
                return SolnonexMsgCategory.Transaction;
            }
        }

        public override string MsgDescription()
        {
            return "Requests to delete a macro from the CPU Card.";
        }

        public override string MsgTitle()
        {
            return "Kill Macro Request";
        }

        #endregion Abstract Overrides
    }
}
