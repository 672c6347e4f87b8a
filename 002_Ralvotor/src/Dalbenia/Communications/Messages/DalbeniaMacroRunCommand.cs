/*
 * Builds the request that asks for a macro to be run or broken. The body is two bytes holding only
 * the macro ID, written big-endian at offset 0. The message reports itself as a Transaction.
 */
using System;
using Ralvotor.Solnonex.Data;
using Ralvotor.Solnonex.Communications;

namespace Ralvotor.Dalbenia.Communications.Messages
{
    using Ralvotor.Solnonex.Communications;

    /// <summary>
    /// Request to run or break a macro.
    /// </summary>
    public class DalbeniaMacroRunCommand : Ralvotor.Solnonex.Communications.ToSolnonexMsg
    {
        private const Int32 MESSAGE_LEN = 2;
        private const Int32 MACRO_ID_POS = 0;

        private UInt16 macroID;

        public UInt16 MacroID
        {
            get{return macroID;}
            set{macroID = value;}
        }

        public DalbeniaMacroRunCommand()
        {
        }

        public DalbeniaMacroRunCommand(UInt16 inMacroID)
        {
            macroID = inMacroID;
        }

        /// <summary>
        /// The buffer is exactly MESSAGE_LEN bytes, with the ID as a big-endian ushort at
        /// MACRO_ID_POS. For example, macro 300 (0x012C) is written as 0x01, 0x2C.
        /// </summary>
        public override byte[] ToSolnonexBytes()
        {
            Byte[] buff = new Byte[MESSAGE_LEN];
            ByteShift.PutUShortInBuff(buff, MACRO_ID_POS, macroID, ProcType.BigEndian);
            return buff;
        }

        public override Ralvotor.Solnonex.Communications.SolnonexMsgCategory Category
        {
            get { return SolnonexMsgCategory.Transaction; }
        }

        public override string MsgDescription()
        {
            return "Requests to run/break a macro.";
        }

        public override string MsgTitle()
        {
            return "Run/Break Macro Request";
        }
    }
}
