/*
 * Converts an ACon card's parameter block between bytes and a SolnonexACon object. ParseBytes
 * reads big-endian 16-bit words at the *_POS offsets, counted from index 0 of cardBytes. ParseCard
 * writes the same words into buf at start + 4 plus the same offsets, which it spells out as
 * literals, after placing the card's address. Flags are stored as whole words holding 0 or 1.
 * ParseCard accepts only SolnonexACon cards and throws ArgumentException for any other card type.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// This class parses an ACon Card which is similar to an ICOM Card
	/// </summary>
	public class AConParser : CardParser	
	{
		
		#region ACon (ICOM) Card Definition
		
		/// <summary>
		/// Constants
		/// </summary>
		private const ushort CONSOLE_HSID_POS = 0x00;
		/// <summary>
		/// Both names share offset 0x02, so one word serves as both the console port number and the
		/// LTR home repeater.
		/// </summary>
		private const ushort CONSOLE_PORT_POS = 0x02;
		private const ushort LTR_HOME_REPEATER_POS = 0x02;
		private const ushort PROTOCOL_POS = 0x04;
		private const ushort MOBILE_HSID_POS = 0x06;
		private const ushort PASSPORT_PRIMARY_GID_POS = 0x08;
		private const ushort CONSOLE_MIN_POS = 0x0A;
		/// <summary>
		/// The bytes from 0x0E through 0x17, after this field, are neither read nor written by this
		/// parser.
		/// </summary>
		private const ushort CONSOLE_SECONDARY_GID_POS = 0x0C;
		/// <summary>
		/// Flag positions mark the start of a 16-bit word, and ParseBytes reads only the second,
		/// low-order byte of it.
		/// </summary>
		private const ushort FOUR_WIRE_HARDWARE_TYPE_ENABLED_POS = 0x18;
		private const ushort ELEAD_ENABLE_POS = 0x1A;
		private const ushort MOBILE_TO_CONSOLE_LVL_POS = 0x1C;
		private const ushort CONSOLE_TO_MOBILE_LVL_POS = 0x1E;
		private const ushort VOX_THRESHOLD_POS = 0x20;
		private const ushort VOX_TIMER_POS = 0x22;
		private const ushort TX_TIMEOUT_POS = 0x24;
		private const ushort SUPERVISORY_TONE_LVL_POS = 0x26;
		private const ushort DECODE_LVL_POS = 0x28;
		private const ushort ERROR_REPORTING_ENABLE_POS = 0x2A;
		private const ushort MC_TITLE_BLOCK_POS = 0x2C;
		/// <summary>
		/// MC_TITLE_BLOCK_POS and LTR_GROUP_POS are read as ordinary words; only the flag positions
		/// are read one byte at a time.
		/// </summary>
		private const ushort LTR_GROUP_POS = 0x2E;
		private const ushort SIDE_TONE_ENABLE_POS = 0x30;
		private const ushort MLEAD_SUPERVISORY_TO_CONSOLE_ENABLE_POS = 0x32;
		private const ushort REQUIRE_FT_TONE_POS = 0x34;
		private const ushort ELEAD_DENIAL_ENABLE_POS = 0x36;
		private const ushort GROUPING_TONES_ENABLE_POS = 0x38;
		private const ushort EOT_TONE_POS = 0x3A;
		private const ushort AUDIO_DELAY_TIME_POS = 0x3C;
		
		
		#endregion

		public AConParser()
		{
			
		}
		
		#region Overriden

		#region ParseBytes Procedures
		
		/// <summary>
		/// ParseBytes
		/// </summary>
		/// <param name="cardBytes">byte[]</param>
		/// <returns>SolnonexCard</returns>
		public override SolnonexCard ParseBytes(byte[] cardBytes)
		{
			// cardBytes must hold at least 62 bytes, since the last word read starts at 0x3C.
			SolnonexACon returnObj = new SolnonexACon();
			returnObj.ConsoleHSID = ByteShift.GetUShortFromBuff(cardBytes, CONSOLE_HSID_POS, ProcType.BigEndian);
			returnObj.ConsolePortNumber = ByteShift.GetUShortFromBuff(cardBytes, CONSOLE_PORT_POS, ProcType.BigEndian);
			// The home repeater takes its value from the port number's word rather than from a
			// separate read.
			returnObj.LTRHomeRepeater = returnObj.ConsolePortNumber;
			returnObj.Protocol = ByteShift.GetUShortFromBuff(cardBytes, PROTOCOL_POS, ProcType.BigEndian);
			returnObj.MobileHSID = ByteShift.GetUShortFromBuff(cardBytes, MOBILE_HSID_POS, ProcType.BigEndian);
			returnObj.PassPortPrimaryGID = ByteShift.GetUShortFromBuff(cardBytes, PASSPORT_PRIMARY_GID_POS, ProcType.BigEndian);
			returnObj.ConsoleMIN = ByteShift.GetUShortFromBuff(cardBytes, CONSOLE_MIN_POS, ProcType.BigEndian);
			returnObj.PassPortGID = ByteShift.GetUShortFromBuff(cardBytes, CONSOLE_SECONDARY_GID_POS, ProcType.BigEndian);
			
			// Convert.ToBoolean on a byte gives true for any nonzero value, so a stored 1 reads
			// back as true and 0 as false. The high byte at 0x18 is ignored.
			returnObj.IsFourWireHardwareType = Convert.ToBoolean(cardBytes[FOUR_WIRE_HARDWARE_TYPE_ENABLED_POS+1]);
			returnObj.IsELeadEnabled = Convert.ToBoolean(cardBytes[ELEAD_ENABLE_POS+1]);
			returnObj.MobileToConsoleLvl = ByteShift.GetUShortFromBuff(cardBytes, MOBILE_TO_CONSOLE_LVL_POS, ProcType.BigEndian);
			returnObj.ConsoleToMobileLvl = ByteShift.GetUShortFromBuff(cardBytes, CONSOLE_TO_MOBILE_LVL_POS, ProcType.BigEndian);
			returnObj.VOXThreshold = ByteShift.GetUShortFromBuff(cardBytes, VOX_THRESHOLD_POS, ProcType.BigEndian);
			returnObj.VOXTimer = ByteShift.GetUShortFromBuff(cardBytes, VOX_TIMER_POS, ProcType.BigEndian);
			returnObj.TXTimeout = ByteShift.GetUShortFromBuff(cardBytes, TX_TIMEOUT_POS, ProcType.BigEndian);
			returnObj.SupervisoryToneLvl = ByteShift.GetUShortFromBuff(cardBytes, SUPERVISORY_TONE_LVL_POS, ProcType.BigEndian);
			returnObj.DecodeLvl  = ByteShift.GetUShortFromBuff(cardBytes, DECODE_LVL_POS, ProcType.BigEndian);
			returnObj.IsErrorReportingEnabled = Convert.ToBoolean(cardBytes[ERROR_REPORTING_ENABLE_POS+1]);
			returnObj.MCTitleBlock = ByteShift.GetUShortFromBuff(cardBytes, MC_TITLE_BLOCK_POS, ProcType.BigEndian);
			returnObj.LTRGroup = ByteShift.GetUShortFromBuff(cardBytes, LTR_GROUP_POS, ProcType.BigEndian);
			returnObj.IsSideToneEnabled = Convert.ToBoolean(cardBytes[SIDE_TONE_ENABLE_POS+1]);
			returnObj.IsMLeadSupervisoryEnabled = Convert.ToBoolean(cardBytes[MLEAD_SUPERVISORY_TO_CONSOLE_ENABLE_POS+1]);
			returnObj.IsRequireFTTone = Convert.ToBoolean(cardBytes[REQUIRE_FT_TONE_POS+1]);
			returnObj.IsELeadDenialEnabled = Convert.ToBoolean(cardBytes[ELEAD_DENIAL_ENABLE_POS+1]);
			returnObj.IsGroupingTonesEnabled = Convert.ToBoolean(cardBytes[GROUPING_TONES_ENABLE_POS+1]);
			returnObj.EOTTones = ByteShift.GetUShortFromBuff(cardBytes, EOT_TONE_POS, ProcType.BigEndian);
			returnObj.AudioDelay = ByteShift.GetUShortFromBuff(cardBytes, AUDIO_DELAY_TIME_POS, ProcType.BigEndian);
			return returnObj;
		}

		#endregion
		
	
		#region PlaceBytes Procedures
		
		/// <summary>
		/// ParseCard
		/// </summary>
		/// <param name="card">SolnonexCard</param>
		/// <param name="buf">byte[]</param>
		/// <param name="start">int</param>
		public override void ParseCard(SolnonexCard card, byte[] buf, int start)
		{
			// Any card that is not an SolnonexACon falls through to the ArgumentException below, and
			// buf is left untouched.
			SolnonexACon port = card as SolnonexACon;
			if(port != null)
			{	
				//SOLNONEX Address.
				PlaceSolnonexAddress(card.Address, buf, start, 6);
				
				//CardParameters.
				ByteShift.PutUShortInBuff(buf, start+4, port.ConsoleHSID, ProcType.BigEndian); 
				// The parameter block begins at start + 4, and the literal offsets mirror the
				// *_POS constants (2 is CONSOLE_PORT_POS, up through 60, which is
				// AUDIO_DELAY_TIME_POS). A change to a constant must be made here too.
				// LTRHomeRepeater is not written because its offset is the port number's.
				ByteShift.PutUShortInBuff(buf, start+4+2, port.ConsolePortNumber, ProcType.BigEndian); 
				ByteShift.PutUShortInBuff(buf, start+4+4, port.Protocol, ProcType.BigEndian); 
				ByteShift.PutUShortInBuff(buf, start+4+6, port.MobileHSID, ProcType.BigEndian); 
				ByteShift.PutUShortInBuff(buf, start+4+8, port.PassPortPrimaryGID, ProcType.BigEndian); 
				ByteShift.PutUShortInBuff(buf, start+4+10, port.ConsoleMIN, ProcType.BigEndian); 
				// Offsets start + 4 + 14 through start + 4 + 23 are skipped, matching the gap that
				// ParseBytes ignores, so whatever buf already held there stays.
				ByteShift.PutUShortInBuff(buf, start+4+12, port.PassPortGID, ProcType.BigEndian); 
				
				ushort boolVal = (ushort) (port.IsFourWireHardwareType ? 1 : 0);
				// Flags are written as whole big-endian words of 0 or 1, so the 1 lands in the
				// second byte, where ParseBytes looks for it.
				ByteShift.PutUShortInBuff(buf, start+4+24, boolVal, ProcType.BigEndian); 
				boolVal = (ushort) (port.IsELeadEnabled ? 1 : 0);
				ByteShift.PutUShortInBuff(buf, start+4+26, boolVal, ProcType.BigEndian); 
				ByteShift.PutUShortInBuff(buf, start+4+28, port.MobileToConsoleLvl, ProcType.BigEndian); 
				ByteShift.PutUShortInBuff(buf, start+4+30, port.ConsoleToMobileLvl, ProcType.BigEndian); 
				ByteShift.PutUShortInBuff(buf, start+4+32, port.VOXThreshold, ProcType.BigEndian); 
				ByteShift.PutUShortInBuff(buf, start+4+34, port.VOXTimer, ProcType.BigEndian); 
				ByteShift.PutUShortInBuff(buf, start+4+36, port.TXTimeout, ProcType.BigEndian); 
				ByteShift.PutUShortInBuff(buf, start+4+38, port.SupervisoryToneLvl, ProcType.BigEndian); 
				ByteShift.PutUShortInBuff(buf, start+4+40, port.DecodeLvl, ProcType.BigEndian); 
				
				// The same 0/1 word encoding is used for error reporting and for the five flags
				// from 0x30 to 0x38.
				boolVal = (ushort) (port.IsErrorReportingEnabled ? 1 : 0);
				ByteShift.PutUShortInBuff(buf, start+4+42, boolVal, ProcType.BigEndian); 
				ByteShift.PutUShortInBuff(buf, start+4+44, port.MCTitleBlock, ProcType.BigEndian); 
				ByteShift.PutUShortInBuff(buf, start+4+46, port.LTRGroup, ProcType.BigEndian); 
				
				boolVal = (ushort) (port.IsSideToneEnabled ? 1 : 0);
				ByteShift.PutUShortInBuff(buf, start+4+48, boolVal, ProcType.BigEndian); 
				boolVal = (ushort) (port.IsMLeadSupervisoryEnabled ? 1 : 0);
				ByteShift.PutUShortInBuff(buf, start+4+50, boolVal, ProcType.BigEndian); 
				boolVal = (ushort) (port.IsRequireFTTone ? 1 : 0);
				ByteShift.PutUShortInBuff(buf, start+4+52, boolVal, ProcType.BigEndian); 
				boolVal = (ushort) (port.IsELeadDenialEnabled ? 1 : 0);
				ByteShift.PutUShortInBuff(buf, start+4+54, boolVal, ProcType.BigEndian); 
				boolVal = (ushort) (port.IsGroupingTonesEnabled ? 1 : 0);
				ByteShift.PutUShortInBuff(buf, start+4+56, boolVal, ProcType.BigEndian); 
				
				ByteShift.PutUShortInBuff(buf, start+4+58, port.EOTTones, ProcType.BigEndian); 
				// Example: with start 10 the last word goes to bytes 74 and 75, so buf must be at
				// least start + 66 bytes long.
				ByteShift.PutUShortInBuff(buf, start+4+60, port.AudioDelay, ProcType.BigEndian); 
				
			}else
				throw new ArgumentException("Incorrect card parser to parse: "+card.GetType().ToString() );
		}

		#endregion
		
		#endregion
	}
}
