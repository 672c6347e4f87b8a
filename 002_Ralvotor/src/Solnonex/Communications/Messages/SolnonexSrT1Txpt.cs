/*
 * Decodes a T1 throughput record. After the base class parses the shared header,
 * ParseSolnonexBytes reads a record time, a cage/card/channel address, and a transmit count with
 * its measuring interval, all from fixed offsets. MsgDescription reports these values as bytes per
 * seconds.
 */
using System;

using Ralvotor.Solnonex.Data;
using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Solnonex.Communications.Messages {
	
	[Serializable]
	public class SolnonexSrT1Txpt : SrFromSolnonexMsg
	{
		private const int HOURS_POS      = 14;
		private const int MINUTES_POS    = 15;
		private const int SECONDSB_POS   = 16;
		private const int MONTH_POS      = 17;
		private const int DAY_POS        = 18;
		private const int YEAR_POS       = 19;
		private const int CAGE_ADDR      = 21;
		private const int CARD_ADDR      = 21;
		private const int CHNL_ADDR      = 22;
		private const int CHNL_HSID_POS  = 23;
		private const int TX_COUNT_POS   = 25;
		private const int SECONDS_POS    = 29;
		
		private System.DateTime recordTime;
		private SolnonexAddress solnonexAddress = null;
		private double txCount = 0;
		private int seconds = 0;
		
		public DateTime RecordTime {
			get { return recordTime; }
			set { recordTime = value; }
		}
		
		public SolnonexAddress Address {
			get { return solnonexAddress; }
			set { solnonexAddress = value; }
		}
		
		public double TxCount {
			get { return txCount; }
			set { txCount = value; }
		}
		
		public int Seconds {
			get { return seconds; }
			set { seconds = value; }
		}
		
		public override SolnonexMsgCategory Category {
			get { return SolnonexMsgCategory.Rtd; }
		}
		
		/// <summary>
		/// Address is null until it is parsed or set, so this must run only after
		/// ParseSolnonexBytes or an assignment to Address.
		/// </summary>
		public override string MsgDescription() {
			return string.Format("T1 Throughput Record {0}:{1}bytes/{2}seconds",
								 solnonexAddress.ToString(), txCount, seconds);
		}
		
		public override string MsgTitle() {
			return "T1 Throughput Record";
		}
		
		public override void ParseSolnonexBytes(byte[] fromSolnonex) {
			base.ParseSolnonexBytes(fromSolnonex);
			int y = ByteShift.GetUShortFromBuff(fromSolnonex, YEAR_POS, ProcType.BigEndian);
			// The date parts are plain binary values, with a big-endian two-byte year at bytes
			// 19–20. DateTime throws on an impossible value such as month 0.
			recordTime = new DateTime(y, fromSolnonex[MONTH_POS], fromSolnonex[DAY_POS], 
									  fromSolnonex[HOURS_POS], fromSolnonex[MINUTES_POS], 
									  fromSolnonex[SECONDSB_POS]);
			// Byte 21 packs two nibbles, so 0x35 gives cage 3 and card 5; the channel is the next
			// byte.
			int cage = fromSolnonex[CAGE_ADDR] >> 4;
			int card = fromSolnonex[CAGE_ADDR] & 0x0F;
			solnonexAddress = new SolnonexAddress(cage, card, fromSolnonex[CHNL_ADDR]);
			// The count is four big-endian bytes at 25–28, and the seconds are two bytes at 29–30.
			txCount = ByteShift.GetUIntFromBuff(fromSolnonex, TX_COUNT_POS, ProcType.BigEndian);
			seconds = ByteShift.GetUShortFromBuff(fromSolnonex, SECONDS_POS, ProcType.BigEndian);
		}
	}
}
