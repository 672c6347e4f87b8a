/*
 * Decodes a real-time repeater status message into a system HSID and a list of fixed-size repeater
 * records. ParseSolnonexBytes reads the two-byte system HSID, then walks the body in 12-byte steps
 * from offset 6, stopping before the two trailing CRC bytes. It hands each offset to
 * ParseFromBytes, which fills a new RtdRepeater and appends it to Repeaters. RtdRepeater only
 * holds the fields of one decoded record.
 */
using System.Text;

using Ralvotor.Solnonex.Data;
using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Solnonex.Communications.Messages
{
	public class RtdRepeaterStatus : FromSolnonexMsg
	{
		public const int BODY_START_POS = 0;
		
		private const int SYS_HSID_POS = 0;		
		
		/// <summary>
		/// Records begin at byte 6, and bytes 2 to 5, between the system HSID and the first record,
		/// are not read.
		/// </summary>
		private const int RECORD_START_POS = 6;
		private const int RECORD_LEN = 12;
		/// <summary>
		/// The offsets from here to STATUS_POS are relative to the start of each record: number,
		/// HSID (2 bytes), protocol, user ID (2 bytes), state, ESN (4 bytes), status.
		/// </summary>
		private const int RPTR_NO_POS = 0;
		private const int HSID_POS = 1;
		private const int PROTO_POS = 3;
		private const int USER_ID_POS = 4;
		private const int STATE_POS = 6;
		private const int ESN_POS = 7;
		private const int STATUS_POS = 11;
		
		private const int CRC_LEN = 2;
		
		private byte[] rawSolnonexBytes = null;
		
		private ushort systemHsid = 0;

		public                ushort                 SystemHsid          { get { return systemHsid; } set { systemHsid = value; } }
		
		/// <summary>
		/// Only ParseFromBytes adds to this list and nothing here clears it, so parsing a second
		/// buffer into the same instance appends to the records already held.
		/// </summary>
		public System.Collections.Generic.List<RtdRepeater> Repeaters = new System.Collections.Generic.List<RtdRepeater>();
		
		 public byte[] RawSolnonexBytes {
			get { return rawSolnonexBytes; }
		}
		
		public RtdRepeaterStatus() : base()
 		{
		}
		
		public RtdRepeaterStatus(byte[] fromSolnonex) : base()
		{
			ParseSolnonexBytes(fromSolnonex);
		}
		
		/// <summary>
		/// Keeps a reference to the buffer passed in, not a copy, so later changes to that array
		/// show through RawSolnonexBytes.
		/// </summary>
		public override void ParseSolnonexBytes(byte[] fromSolnonex)
		{
			rawSolnonexBytes = fromSolnonex;
			systemHsid = ByteShift.GetUShortFromBuff(fromSolnonex, SYS_HSID_POS, ProcType.BigEndian);
			// A buffer must be longer than the 6 header bytes plus the CRC to hold any record. For
			// a 32-byte buffer the loop visits offsets 6 and 18 and stops at 30, where the CRC
			// begins, which gives two records.
			if (fromSolnonex.Length > RECORD_START_POS + CRC_LEN) {
				if (fromSolnonex.Length >= (RECORD_START_POS)) {	// CAD version 1.2.5.18
					for (int lpx = RECORD_START_POS; lpx < (fromSolnonex.Length-CRC_LEN); lpx = lpx + RECORD_LEN) {
						ParseFromBytes(fromSolnonex, lpx);
					}
				}
			}
		}
		
		public virtual void ParseFromBytes(byte[] buf, int start) 
		{
			RtdRepeater rr = new RtdRepeater();
			ParseFromBytes(rr, buf, start);
		}
		
		/// <summary>
		/// All multi-byte fields are big-endian. The record is added to Repeaters only after every
		/// field is read, so a caller passing its own RtdRepeater gets it both filled and listed.
		/// </summary>
		public virtual void ParseFromBytes(RtdRepeater rr, byte[] buf, int start)
		{
			rr.RepeaterNo = buf[start];
			rr.UserId.Hsid = ByteShift.GetUShortFromBuff(buf, start+HSID_POS, ProcType.BigEndian);
			rr.UserId.Id = ByteShift.GetUShortFromBuff(buf, start+USER_ID_POS, ProcType.BigEndian);
			rr.UserId.ProtocolType = (ProtocolTypes) buf[start+PROTO_POS];
			rr.State = buf[start+STATE_POS];
			rr.Esn = ByteShift.GetUIntFromBuff(buf, start+ESN_POS, ProcType.BigEndian);
			rr.ChannelStat = (ChannelStatus) buf[start+STATUS_POS];
			Repeaters.Add(rr);
		}
		
		public override SolnonexMsgCategory Category
		{
			get { return SolnonexMsgCategory.Rtd; }
		}
		
		public override string MsgDescription()
		{
			return "Real Time Display message.";
		}
		
		public override string MsgTitle()
		{
			return "RTD";
		}
		
		/// <summary>
		/// Writes one tab-indented block per record in list order, and returns an empty string when
		/// there are no records.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			foreach (RtdRepeater rr in Repeaters) {
				sb.Append("RTD:");
				sb.Append("\tRepeater No:");
				sb.Append(rr.RepeaterNo);
				sb.Append("\n\tHSID:");
				sb.Append(rr.UserId.Hsid);
				sb.Append("\n\tID:");
				sb.Append(rr.UserId.Id);
				sb.Append("\n\tState:");
				sb.Append(rr.State);
				sb.Append("\n\tESN:");
				sb.Append(rr.Esn);
				sb.Append("\n\tStatus:");
				sb.Append(rr.ChannelStat.ToString());
				sb.Append("\n");
			}
			return sb.ToString();
		}
		
	}
	
	/// <summary>
	/// One record in the RtdRepeaterStatus message.
	/// </summary>
	public class RtdRepeater {
		
		private int repeaterNo = 0;
		/// <summary>
		/// This is created up front so parsing can assign Hsid, Id and ProtocolType on it directly.
		/// </summary>
		private SolnonexUserId userId = new SolnonexUserId();
		private int state = 0;
		private uint esn = 0;
		private ChannelStatus channelStat = 0;
		
		public int RepeaterNo
		{
			get { return repeaterNo;  }
			set { repeaterNo = value; }
		}
		
		public SolnonexUserId UserId
		{
			get { return userId;  }
			set { userId = value; }
		}

		public int State
		{
			get { return this.state;  }
			set { this.state = value; }
		}
		
		public uint Esn
		{
			get { return this.esn;  }
			set { this.esn = value; }
		}
		
		public ChannelStatus ChannelStat
		{
			get { return this.channelStat;  }
			set { this.channelStat = value; }
		}
	}
}
