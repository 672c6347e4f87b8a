/*
 * Decodes a reply holding one network table row. The base class reads a row type byte and a
 * big-endian row number at BODY_START_POS, then one of four private parsers reads fixed offsets
 * from that same position and stores the result in Record. The SR variant first reads a 14-byte
 * header holding the source site, send time, tick count and length. It then moves BODY_START_POS
 * to 14 so the same parsers read its body.
 */
using System;
using System.Text;

using Ralvotor.Solnonex.Data;
using Ralvotor.Solnonex.Data.SolnonexTable;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// Decodes one network table row. The first body byte selects the row type and the next two
	/// give a big-endian row number. Record then holds an AhsRecord, LinkRecord, NeighborRecord or
	/// SolnonexSystem.
	/// </summary>
	public class SolnonexNetTableResponse : FromSolnonexMsg
	{
		/// <summary>
		/// This is an instance field, not a constant, so the subclass constructor can move every
		/// body offset at once.
		/// </summary>
		protected int BODY_START_POS = 0;
		
		private object          record     = null;
		private int             row        = 0;
		
		public object Record {
			get { return this.record; }
		}
		
		public int Row {
			get { return row; }
		}
		
		public SolnonexNetTableResponse() : base()
		{
		}
		
		public SolnonexNetTableResponse(byte [] mb) : base()
		{
			ParseSolnonexBytes(mb);
		}
		
		public override void ParseSolnonexBytes(byte[] fromSolnonex)
		{
			// First byte of the body is the row type.
			NetRowType rt = (NetRowType) fromSolnonex[BODY_START_POS];
			row = ByteShift.GetUShortFromBuff(fromSolnonex, BODY_START_POS+1, ProcType.BigEndian);
			// An unknown row type leaves Record as it was (null on a fresh instance), while Row is
			// still updated.
			switch (rt) {
				case NetRowType.Ahs:
					ParseAhsRecord(fromSolnonex);
					break;
				case NetRowType.Link :
					ParseLinkRecord(fromSolnonex);
					break;
				case NetRowType.Neighbor :
					ParsNeighborRecord(fromSolnonex);
					break;
				case NetRowType.System :
					ParseSystemRecord(fromSolnonex);
					break;
			}
		}
		
		private void ParseAhsRecord(byte[] buf)
		{
			AhsRecord ahsr = new AhsRecord();
			ahsr.Asid = buf[BODY_START_POS + 3];
			ahsr.Hsid = ByteShift.GetUShortFromBuff(buf, BODY_START_POS + 4, ProcType.BigEndian);
			// Body bytes 6 to 9 are skipped, and the site number is read from 10–11.
			ahsr.SiteNo = ByteShift.GetUShortFromBuff(buf, BODY_START_POS + 10, ProcType.BigEndian);		
			this.record = ahsr;
		}
		
		private void ParseLinkRecord(byte[] buf)
		{
			LinkRecord lr = new LinkRecord();
			// The address comes from three single bytes at body offsets 4, 5 and 6; byte 3 is not
			// read.
			lr.Address = new SolnonexAddress( buf[BODY_START_POS +4], buf[BODY_START_POS +5], buf[BODY_START_POS +6] );
			lr.SiteNo = ByteShift.GetUShortFromBuff(buf, BODY_START_POS + 7, ProcType.BigEndian);
			this.record = lr;
		}
		
		private void ParsNeighborRecord(byte[] buf)
		{
			NeighborRecord nr = new NeighborRecord();
			nr.NearSite = ByteShift.GetUShortFromBuff(buf, BODY_START_POS + 3, ProcType.BigEndian);
			nr.FarSite = ByteShift.GetUShortFromBuff(buf, BODY_START_POS + 5, ProcType.BigEndian);
			this.record = nr;
		}
		
		private void ParseSystemRecord(byte[] buf)
		{
			ASCIIEncoding ae		= new ASCIIEncoding();
			SolnonexSystem sysRecord		= new SolnonexSystem();
			sysRecord.CollectChannel= buf[BODY_START_POS + 3];
			sysRecord.GroupChannel	= buf[BODY_START_POS + 4];
			sysRecord.Hsid			= ByteShift.GetUShortFromBuff(buf, BODY_START_POS + 5, ProcType.BigEndian);
			sysRecord.GidStart		= ByteShift.GetUShortFromBuff(buf, BODY_START_POS + 7, ProcType.BigEndian);
			// The name is 20 ASCII bytes at body offsets 9–28 and is kept as is, so any padding
			// bytes stay in the string. Each of the five flags after it is true for any nonzero
			// byte.
			sysRecord.SystemName	= ae.GetString(buf, BODY_START_POS + 9, 20) ;
			sysRecord.IsZeroLenCall = buf[BODY_START_POS + 29] != 0;
			sysRecord.IsOpen		= buf[BODY_START_POS + 30] != 0;
			sysRecord.IsRoaming		= buf[BODY_START_POS + 31] != 0;
			sysRecord.IsBusyQ		= buf[BODY_START_POS + 32] != 0;
			sysRecord.IsVhf			= buf[BODY_START_POS + 33] != 0;
			this.record = sysRecord;
		}
		
		public override SolnonexMsgCategory Category
		{
			get { return SolnonexMsgCategory.TableEntry; }
		}
		
		public override string MsgDescription()
		{
			return "Returned table element.";
		}
		
		public override string MsgTitle()
		{
			return "Table Response";
		}
	}
	
	
	/// <summary>
	/// This class represents the SR short version (v1.2.6.17) of the same
	/// SolnonexNetTableResponse
	/// </summary>
	public class SrSolnonexNetTableResponse : SolnonexNetTableResponse, ISrAckable
	{
		private const int FROM_SITE_POS = 0;
		private const int TIME_STAMP_POS = 2;
		private const int TIME_HR = 2;
		private const int TIME_MIN = 3;
		private const int TIME_SEC = 4;
		private const int TIME_MON = 5;
		private const int TIME_DAY = 6;
		private const int TIME_YEAR = 7;
		private const int TIME_TICKS = 9;
		private const int DATA_LEN_POS = 13;
		protected const int DATA_POS = 14;
		
		private ushort fromSite = 0;
		/// <summary>
		/// Holds 11 bytes, a copy of header bytes 2–12, from the hour field through the tick count.
		/// </summary>
		protected byte[] msgStamp = new byte[DATA_LEN_POS - TIME_STAMP_POS];
		
		private DateTime timeSent;
		private uint ticks;
		
		public ushort FromSite {
			get { return fromSite; }
		}
		
		public DateTime TimeSent {
			get { return timeSent; }
		}
		
		public byte[] MessageStamp {
			get { return msgStamp; }
		}
		
		public SrSolnonexNetTableResponse() : base() {
			// Every body offset in the base parsers now counts from byte 14, so the system name,
			// for example, is read from bytes 23–42.
			BODY_START_POS = DATA_POS;
		}
		
		public override void ParseSolnonexBytes(byte[] fromSolnonex)
		{
			fromSite = ByteShift.GetUShortFromBuff(fromSolnonex, FROM_SITE_POS, ProcType.BigEndian);
			int year = ByteShift.GetUShortFromBuff(fromSolnonex, TIME_YEAR, ProcType.BigEndian);
			int month = fromSolnonex[TIME_MON];
			int day = fromSolnonex[TIME_DAY];
			int hour = fromSolnonex[TIME_HR];
			int min = fromSolnonex[TIME_MIN];
			int sec = fromSolnonex[TIME_SEC];
			// Throws on an impossible date before any table row is parsed.
			timeSent = new DateTime(year, month, day, hour, min, sec);
			ticks = ByteShift.GetUIntFromBuff(fromSolnonex, TIME_TICKS, ProcType.BigEndian);
			// The same array is overwritten on each parse.
			for (int lpx = 0; lpx < msgStamp.Length; lpx++) {
				msgStamp[lpx] = fromSolnonex[TIME_STAMP_POS+lpx];
			}
			// This runs last, after the header is read. Byte 13, the data length, is not read.
			base.ParseSolnonexBytes(fromSolnonex);
		}		
	}
}
