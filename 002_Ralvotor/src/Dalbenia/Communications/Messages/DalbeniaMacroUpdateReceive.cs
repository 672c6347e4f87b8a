/*
 * Decodes a macro update message from the CPU card. The layout is a big-endian macro ID at offset
 * 0, a resource address parsed from offset 2 and a flags byte at offset 4. An error code at offset
 * 5 is read only when the flags mark an error. ParseSolnonexBytes fills the fields, the read-only
 * properties expose them, and Category files the message as MacroUpdate.
 */
using System;
using Ralvotor.Solnonex.Data;
using Ralvotor.Solnonex.Communications;

namespace Ralvotor.Dalbenia.Communications.Messages
{
	/// <summary>
	/// Summary description for DalbeniaMacroUpdateReceive.
	/// </summary>
	public class DalbeniaMacroUpdateReceive : FromSolnonexMsg
	{
		public enum ERROR_TYPE : int
		{
			NO_ERROR=0, MACRO_IN_USE, NO_RESOURCE	
		}
		private const int ID_POS	= 0;
		private const int ADDRESS_POS = 2;
		private const int FLAGS_POS = 4;
		private const int ERROR_POS = 5;
		private const byte IS_GROUPING_FLAG = 0x01;
		private const byte IS_ERROR_FLAG = 0x02;

		private ushort macroID;
		private SolnonexAddress address;
		private bool bIsGrouping = false;
		private bool bIsError = false;
		/// <summary>
		/// Starts as MACRO_IN_USE, not NO_ERROR, and is overwritten only when the error flag is
		/// set. A message without that flag therefore reports MACRO_IN_USE, so the value is
		/// meaningful only when IsError is true.
		/// </summary>
		private ERROR_TYPE errorType = ERROR_TYPE.MACRO_IN_USE;


		public DalbeniaMacroUpdateReceive()
		{
		}

		public ushort MacroID
		{
			get{return macroID;}
		}

		public SolnonexAddress Address
		{
			get{return address;}
		}

		public bool IsGrouping
		{
			get{return bIsGrouping;}
		}

		public bool IsError
		{
			get{return bIsError;}
		}

		public ERROR_TYPE ErrorType
		{
			get{return errorType;}
		}


		public override void ParseSolnonexBytes(byte[] fromSolnonex)
		{
			macroID = ByteShift.GetUShortFromBuff(fromSolnonex, 0, ProcType.BigEndian);
			address = DalbeniaMacroParser.ParseMacroAddress(fromSolnonex, 2);
			byte flags = fromSolnonex[FLAGS_POS];
			// Each flag is isolated by masking. Flags 0x03 give IsGrouping and IsError both true;
			// 0x02 gives only IsError; 0x00 gives neither.
			bIsGrouping = Convert.ToBoolean(flags & IS_GROUPING_FLAG);
			bIsError = Convert.ToBoolean(flags & IS_ERROR_FLAG);
			if(bIsError)
			{
				// Reads two big-endian bytes at offsets 5–6 and casts them to ERROR_TYPE. For
				// example, bytes 00 01 give MACRO_IN_USE and 00 02 give NO_RESOURCE.
				errorType = (ERROR_TYPE) ByteShift.GetUShortFromBuff(fromSolnonex, ERROR_POS, ProcType.BigEndian);
			}
		}

		public override SolnonexMsgCategory Category
		{
			get
			{
				return SolnonexMsgCategory.MacroUpdate;
			}
		}

		public override string MsgDescription()
		{ 
			return "Macro update from the CPU card.  This means either a resource has been grouped or ungrouped by the CPU Card.";
		}

		public override string MsgTitle()
		{
			return "Macro Update Receive";
		}
	}
}
