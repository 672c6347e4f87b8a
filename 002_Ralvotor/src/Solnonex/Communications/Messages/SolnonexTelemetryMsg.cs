/*
 * Carries one 40-byte telemetry block with its unit ID, HSID, timestamp and source HSID.
 * ParseSolnonexBytes chooses between two wire layouts based on buffer length. ParseShortBytes
 * fills the same fields from parts that are already split apart. The Tiny serialization methods
 * write and read the fields in one fixed order after the base class's own bytes.
 */
using System;
using System.Text;

using Ralvotor.Solnonex.Data;
using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Solnonex.Communications.Messages {
	
	[Serializable]
	public class SolnonexTelemetryMsg : FromSolnonexMsg, ITinyBinFormattable
	{
		private const int ID_POS   = 0;
		private const int HSID_POS = 2;
		
		private const int    TS_H    = 4;
		private const int    TS_MM   = 5;
		private const int    TS_S    = 6;
		private const int    TS_M    = 7;
		private const int    TS_D    = 8;
		private const int    TS_Y    = 9;
		
		private const int    TELEMETRY_DATA_POS      = 10;
		private const int    TELEMETRY_DATA_OLD_POS  = 4;
		private const int    FROM_HSID_POS           = 50;
		
		/// <summary>
		/// Buffers of 44 bytes or fewer use the old layout, which has no timestamp or source HSID.
		/// Longer buffers must reach byte 51 for the source HSID.
		/// </summary>
		private const int    OLD_TELEMETRY_MSG_LEN = 44;
		private const int    TELEMETRY_LEN = 40;
	
		private ushort id = 0;
		/// <summary>
		/// Parsing copies into this array rather than replacing it, so the array must hold at least
		/// 40 bytes.
		/// </summary>
		private byte[] telemetryData = new byte[TELEMETRY_LEN];		
		private ushort hsid = 0;
		private ushort fromHsid = 0;
		
		public ushort Id {
			get { return this.id; }
			set { this.id = value; }
		}
	
		public ushort Hsid {
			get { return hsid; }
			set { hsid = value; }
		}
		
		public byte[] TelemetryData {
			get { return telemetryData; }
			set { telemetryData = value; }
		}
		
		public ushort FromHsid {
			get { return fromHsid; }
			set { fromHsid = value; }
		}
		
		public SolnonexTelemetryMsg() : base() {
		}
		
		public SolnonexTelemetryMsg(byte[] fromSolnonex) : base() {
			ParseSolnonexBytes(fromSolnonex);
		}
		

		public override SolnonexMsgCategory Category {
			get { return  SolnonexMsgCategory.Rtd; }
		}
				
		public override string MsgDescription() {
			StringBuilder sb = new StringBuilder();
			for (int lpx = 0; lpx < TELEMETRY_LEN; lpx++) {
				sb.Append("[" + telemetryData[lpx] + "]");
			}
			return string.Format("SOLNONEX Telemetry Message = {0}.", sb.ToString());
		}
		
		public override string MsgTitle() {
			return "SOLNONEX Telemetry Message.";
		}
		
		public void ParseShortBytes(byte[] idBytes, DateTime timeStamp, byte[] telemetryBytes) {
			id = ByteShift.GetUShortFromBuff(idBytes, ID_POS, ProcType.BigEndian);
			hsid = ByteShift.GetUShortFromBuff(idBytes, HSID_POS, ProcType.BigEndian);
			this.Timestamp = timeStamp;
			for (int i = 0; i < TELEMETRY_LEN; i++) {
				telemetryData[i] = telemetryBytes[i];
			}
		}
		
		public override void ParseSolnonexBytes(byte[] fromSolnonex) {
			id = ByteShift.GetUShortFromBuff(fromSolnonex, ID_POS, ProcType.BigEndian);
			hsid = ByteShift.GetUShortFromBuff(fromSolnonex, HSID_POS, ProcType.BigEndian);
			
			int dataStart;
			int y1,mo,d,h,mi,s;
			
			// In the newer layout the six BCD time fields sit at bytes 4–9 and the data at bytes
			// 10–49. The year is two digits, so a decoded 24 becomes 2024.
			if (fromSolnonex.Length > OLD_TELEMETRY_MSG_LEN) {
			  dataStart = TELEMETRY_DATA_POS;
			  y1 = ByteShift.BcdToDec(fromSolnonex[TS_Y]);
			  mo = ByteShift.BcdToDec(fromSolnonex[TS_M]);
			  d  = ByteShift.BcdToDec(fromSolnonex[TS_D]);
			  h  = ByteShift.BcdToDec(fromSolnonex[TS_H]);
			  mi = ByteShift.BcdToDec(fromSolnonex[TS_MM]);
			  s  = ByteShift.BcdToDec(fromSolnonex[TS_S]);
		 	  // No part can be negative, so a zero sum means every field is zero. That case is
		 	  // treated as no time given, and the current time in UTC is used.
		 	  if (y1 + mo + d + h + mi + s != 0) {
				this.Timestamp = new DateTime(y1+2000,mo,d,h,mi,s);
				this.Timestamp = DateTime.SpecifyKind(Timestamp, DateTimeKind.Utc);
			  } else {
				this.Timestamp = DateTime.Now.ToUniversalTime();
			  }
			  fromHsid = ByteShift.GetUShortFromBuff(fromSolnonex, FROM_HSID_POS, ProcType.BigEndian);
			} else {
			  // The old layout leaves Timestamp and FromHsid as they were.
			  dataStart = TELEMETRY_DATA_OLD_POS;
			}
			
			for (int i = 0; i < TELEMETRY_LEN; i++) {
				telemetryData[i] = fromSolnonex[dataStart+i];
			}
		}
		#region ITinyBinFormattable Members

		/// <summary>
		/// The data array is written raw with no length prefix, and TinyDeseralize reads back
		/// exactly 40 bytes, so the array length and the field order here must match it.
		/// </summary>
		public override byte[] TinySeralize() {
			System.IO.MemoryStream ms = new System.IO.MemoryStream(256);
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms);
			bw.Write(base.TinySeralize());
			bw.Write(id);
			bw.Write(telemetryData);
			bw.Write(hsid);
			bw.Write(Timestamp.Ticks);
			bw.Write(fromHsid);

			return ms.ToArray();
		}

		public override void TinyDeseralize(System.IO.Stream s) {
            System.IO.BinaryReader br = new System.IO.BinaryReader(s);
			base.TinyDeseralize(s);
			id = br.ReadUInt16();
			telemetryData = br.ReadBytes(TELEMETRY_LEN);
			hsid = br.ReadUInt16();
			// The rebuilt DateTime has Unspecified kind, so the UTC kind set during parsing does
			// not survive a round trip.
			this.Timestamp = new DateTime(br.ReadInt64());
			fromHsid = br.ReadUInt16();
		}

		public override void TinyDeseralize(byte[] buf) {
			TinyDeseralize(new System.IO.MemoryStream(buf));
	
		}

		public override void TinyDeseralize(byte[] buf, int start) {
			// Reads from start to the end of the buffer.
			TinyDeseralize(new System.IO.MemoryStream(buf, start, buf.Length - start));
		}

		#endregion
		
	}
}
