/*
 * Converts between a T1 card's settings and its byte layout of seven big-endian ushort fields at
 * offsets 0 to 12. ParseBytes reads them from offset 0 into a new SolnonexT1, treating any nonzero
 * value in the three flag fields as true. ParseCard does the reverse into a caller's buffer. It
 * first calls PlaceSolnonexAddress at start, then writes the same fields four bytes further on.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// Summary description for t1MsgParser.
	/// </summary>
	class T1MsgParser:CardParser
	{
		private const int T1_TYPE_POS		= 0;
		private const int PCM_BUS_POS		= 2;
		private const int T1_RUN_POS		= 4;
		private const int T1_DATA_POS		= 6;
		private const int B8_POS	= 8;
		private const int ERR_POS	= 10;
		private const int T1_MASTER_POS = 12;

		#region CardParser Members

		public override SolnonexCard ParseBytes(byte[] cardBytes)
		{
			SolnonexT1 t1Card = new SolnonexT1();

			// T1Type is cast straight from the raw ushort, so an undefined value still becomes a
			// T1Type without error.
			t1Card.T1Type       = (T1Type) ByteShift.GetUShortFromBuff(cardBytes, T1_TYPE_POS,  ProcType.BigEndian);
			t1Card.PcmBus		= ByteShift.GetUShortFromBuff(cardBytes, PCM_BUS_POS,  ProcType.BigEndian);
			t1Card.T1RunLength  = ByteShift.GetUShortFromBuff(cardBytes, T1_RUN_POS,   ProcType.BigEndian);
			t1Card.T1DataSlots  = ByteShift.GetUShortFromBuff(cardBytes, T1_DATA_POS,  ProcType.BigEndian);
			// Flags occupy whole ushorts. 0 is false and any other value, such as 1 or 0x0100, is
			// true.
			t1Card.IsB8ZS		= (ByteShift.GetUShortFromBuff(cardBytes, B8_POS,  ProcType.BigEndian) == 0? false:true);
			t1Card.IsErrorChecking  = (ByteShift.GetUShortFromBuff(cardBytes, ERR_POS,   ProcType.BigEndian) == 0? false:true);
			t1Card.IsT1Master		    = (ByteShift.GetUShortFromBuff(cardBytes, T1_MASTER_POS,  ProcType.BigEndian) == 0? false:true);

			return t1Card;
		}

		public override void ParseCard(SolnonexCard card, byte[] buf, int start)
		{
			//check cast type
			SolnonexT1 t1Card = card as SolnonexT1;
			// Only an SolnonexT1 can be written; any other card type throws ArgumentException.
			if(null != t1Card)
			{
				//put parent class information into buffer first
				PlaceSolnonexAddress(card.Address, buf, start, 5);

				//parse
				ByteShift.PutUShortInBuff(buf, start+4 /*SolnonexTdmaCard Pos Length*/ + T1_TYPE_POS,  (ushort) t1Card.T1Type,       ProcType.BigEndian);
				// Each field lands at start+4 plus its offset. With start 10, PcmBus goes to bytes
				// 16–17 and T1Master to 26–27, so buf must hold at least start+18 bytes.
				ByteShift.PutUShortInBuff(buf, start+4 /*SolnonexTdmaCard Pos Length*/ + PCM_BUS_POS,  (ushort) t1Card.PcmBus,	   ProcType.BigEndian);
				ByteShift.PutUShortInBuff(buf, start+4 /*SolnonexTdmaCard Pos Length*/ + T1_RUN_POS,   (ushort) t1Card.T1RunLength,  ProcType.BigEndian);
				ByteShift.PutUShortInBuff(buf, start+4 /*SolnonexTdmaCard Pos Length*/ + T1_DATA_POS,  (ushort) t1Card.T1DataSlots,  ProcType.BigEndian);
				// Booleans are written back as 1 or 0, so a flag read as 0x0100 is written back as
				// 1.
				ushort x = (ushort)(t1Card.IsB8ZS?1:0);
				ByteShift.PutUShortInBuff(buf, start+4 /*SolnonexTdmaCard Pos Length*/ + B8_POS,  x,  ProcType.BigEndian);
				x = (ushort)(t1Card.IsErrorChecking?1:0);
				ByteShift.PutUShortInBuff(buf, start+4 /*SolnonexTdmaCard Pos Length*/ + ERR_POS,   x,  ProcType.BigEndian);
				x = (ushort)(t1Card.IsT1Master?1:0);
				ByteShift.PutUShortInBuff(buf, start+4 /*SolnonexTdmaCard Pos Length*/ + T1_MASTER_POS,   x,  ProcType.BigEndian);

                       
			}
			else
			{
				// A null card also reaches this branch, where card.GetType() throws
				// NullReferenceException before this exception is built.
				throw new ArgumentException("Incorrect card parser to parse: " + card.GetType().ToString());
			}
		}
        
		#endregion
	}
}
