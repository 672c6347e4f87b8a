using System;

using Ralvotor.Solnonex.Data;
using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// This is a subscribed message to notify a controller that the subs range has changed, 
	/// also a controller can request for a ping/status text that will be returned via this message.
	/// </summary>
	[Serializable]
	public class SubsRangeStatusMssg : FromSolnonexMsg, ITinyBinFormattable
	{
		/// <summary>
		/// Wire layout: big-endian unit at 0, big-endian HSID at 2 and the status flag byte at 4.
		/// </summary>
		private const int STAT_MSG_UNIT = 0;
		private const int STAT_MSG_HSID = 2;
		private const int STAT_MSG_POS = 4;
		private const int FROM_HSID_POS = 5;
		
		private int    unitMin     = 0;
		private int    unitHsid    = 0;
		private int    fromHsid    = 0;
		private byte   statusByte = 0;
		
		public int UnitMin {
			get { return unitMin; }
			set { unitMin = value; }
		}
		
		public int UnitHsid {
			get { return unitHsid; }
			set { unitHsid = value; }
		}
		
		///<summary>
		/// FromHsid is the HSID of the site transmitting the messages. When in range,
		/// the site's HSID equals the 'arriving HSID'. When out of range, the site's HSID
		/// is a neighbor site. FromHsid is a field added in version 1.2.6.15 of the API.
		///</summary>
		public int FromHsid {
			get { return fromHsid; }
			set { fromHsid = value; }
		}
		
		public byte StatusByte {
			get { return statusByte; }
			set { statusByte = value; }
		}
		
		public SubsRangeStatusMssg() : base()
		{
		}
		
		public SubsRangeStatusMssg(byte[] fromSolnonex) : base()
		{
			ParseSolnonexBytes(fromSolnonex);	
		}
		
		/// <summary>
		/// Reads only the first five bytes, so the message must be at least five long. FromHsid is
		/// not set here and keeps its previous value.
		/// </summary>
		public override void ParseSolnonexBytes(byte[] fromMsg)
		{
			unitMin = ByteShift.GetUShortFromBuff(fromMsg, STAT_MSG_UNIT, ProcType.BigEndian);
			unitHsid = ByteShift.GetUShortFromBuff(fromMsg, STAT_MSG_HSID, ProcType.BigEndian);
			statusByte = fromMsg[STAT_MSG_POS];
		}
		
		public override string MsgDescription()
		{
			return string.Format("Range Msg {0}-{1}: In Range {2}", unitHsid, unitMin, IsInRange);
		}
		
		public override string MsgTitle()
		{
			return "In range / out of range status";
		}
		
		public override SolnonexMsgCategory Category
		{
			get { return SolnonexMsgCategory.Rtd; }
		}
		
		public RangeStatus Status {
			get { return (RangeStatus) statusByte; }
			set { statusByte = (byte) value; }
		}
		
		/// <summary>
		/// A clear IN_RANGE bit reads as in range, and a set bit reads as out of range.
		/// </summary>
		public bool IsInRange {
			get { return (((int) Status) & (int) RangeStatus.IN_RANGE) <= 0; }
		}
		
		/// <summary>
		/// Same sense as IsInRange: a clear MTM_IN_RANGE bit reads as in range.
		/// </summary>
		public bool IsMtmInRange {
			get { return (((int) Status) & (int) RangeStatus.MTM_IN_RANGE) <= 0; }
		}
		
		/// <summary>
		/// The request flags are true when their bit is set, which is the opposite sense to the
		/// range flags above.
		/// </summary>
		public bool IsStatusTextRequest {
			get { return (((int) Status) & (int) RangeStatus.STATUS_REQUEST) > 0; }
		}
		
		public bool IsPingRequest {
			get { return (((int) Status) & (int) RangeStatus.PING_REQUEST) > 0; }
		}
		
		#region ITinyBinFormattable Members

		/// <summary>
		/// The field order must match TinyDeseralize: base fields, then unitMin, unitHsid and
		/// FromHsid as 4-byte ints, then the status byte.
		/// </summary>
		public override byte[] TinySeralize() {
		    System.IO.MemoryStream ms = new System.IO.MemoryStream(256);
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms);
			bw.Write(base.TinySeralize());
			bw.Write(unitMin);
			bw.Write(unitHsid);
			bw.Write(FromHsid);
			bw.Write(statusByte);
			return ms.ToArray();
		}

		/// <summary>
		/// The reader wraps the same stream the base class reads, so the base fields must be
		/// consumed first to leave the position at unitMin.
		/// </summary>
		public override void TinyDeseralize(System.IO.Stream s) {
		    System.IO.BinaryReader br = new System.IO.BinaryReader(s);
			base.TinyDeseralize(s);
			unitMin = br.ReadInt32();
			unitHsid = br.ReadInt32();
			fromHsid = br.ReadInt32();
		    statusByte = br.ReadByte();		
		}

		public override void TinyDeseralize(byte[] buf) {
			TinyDeseralize(new System.IO.MemoryStream(buf));
		}

		/// <summary>
		/// Deserializes the bytes from start to the end of buf.
		/// </summary>
		public override void TinyDeseralize(byte[] buf, int start) {
			TinyDeseralize(new System.IO.MemoryStream(buf, start, buf.Length - start));
		}
		#endregion
		
	}
}
