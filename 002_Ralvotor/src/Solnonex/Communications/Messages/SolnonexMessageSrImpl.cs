using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// This is a send/receive link record response from the SOLNONEX.
	/// It has message stamp information in it.
	/// </summary>
	public class SrAlinkTabResp : SolnonexAlinkTabResp, ISrAckable
	{
		const int FROM_SITE_POS = 0;
		const int TIME_STAMP_POS = 2;

		// example of a time stamp
		// 26 09 13 04 1d 0b 02 07d9 95ba0000 0000
		// Hr Min Sec Mon Day Year   Ticks
		// Timestamp is byte positions 2-8
		// ticks 9-12 apparently always zero
		// total 14 bytes
		const int TIME_HR = 2;
		const int TIME_MIN = 3;
		const int TIME_SEC = 4;
		const int TIME_MON = 5;
		const int TIME_DAY = 6;
		const int TIME_YEAR = 7;
		const int TIME_TICKS = 9;

		// This is the number of bytes in the following data
		const int DATA_LEN_POS = TIME_STAMP_POS + 11;
		/// <summary>
		/// DATA_POS works out to 2 + 11 + 1 = 14.
		/// </summary>
		protected const int DATA_POS = DATA_LEN_POS + 1;
		
		byte messageId = 0;
		ushort fromSite = 0;
		byte[] msgStamp = new byte[11];
		DateTime timeSent;
		uint ticks;

		/// <summary>
		/// The base constructor already dispatched to this override; the second call sets the same
		/// values.
		/// </summary>
		public SrAlinkTabResp() : base()
		{
			SetUpPositions();
		}

        /// <summary>
        /// The site number sits at byte 14 and link records start at byte 16.
        /// </summary>
        protected override void SetUpPositions()
        {
            SITE_NO_POS = DATA_POS;
            ALINK_TAB_POS = SITE_NO_POS + 2;
        }

        public ushort FromSite
		{
			get {return fromSite;}
			set {fromSite = value;}
		}

		/// <summary>
		/// The time the message was sent. Approximately..
		/// </summary>
		public DateTime TimeSent
		{
			get { return timeSent; }
			set { timeSent = value; }
		}

		public byte[] MessageStamp
		{
			get {return msgStamp;}
		}

		public override void ParseSolnonexBytes(byte[] fromSolnonex)
		{
			fromSite = ByteShift.GetUShortFromBuff(fromSolnonex, FROM_SITE_POS, ProcType.BigEndian);
			// The year is a 16-bit big-endian value at bytes 7-8.
			int year_ = ByteShift.GetUShortFromBuff(fromSolnonex, TIME_YEAR, ProcType.BigEndian);
			int month_ = (int)fromSolnonex[TIME_MON];
			int day_ =   (int)fromSolnonex[TIME_DAY];
			int hour_ =  (int)fromSolnonex[TIME_HR];
			int minute_ = (int)fromSolnonex[TIME_MIN];
			int second_ = (int)fromSolnonex[TIME_SEC];
			// DateTime throws when any of these fields is out of range.
			timeSent = new DateTime(year_,month_,day_,hour_,minute_,second_);
			ticks = ByteShift.GetUIntFromBuff(fromSolnonex,TIME_TICKS,ProcType.BigEndian);

			// Copies the 11 stamp bytes starting at offset 2.
			for (int i = 0; i < msgStamp.Length; ++i)
			{
				msgStamp[i] = fromSolnonex[TIME_STAMP_POS + i];
			}

			// The base parse runs last and uses the shifted positions set up above.
			base.ParseSolnonexBytes (fromSolnonex);
		}
	}

	/// <summary>
	/// This is can be returned to handle suppressed acknowledgments. It is meant
	/// to be returned unserialized to the sending client using an empty message stamp.
	/// </summary>
	public class SrAckDummy : SrFromSolnonexMsg
	{
		/// <summary>
		/// Keeps the given stamp array itself, not a copy.
		/// </summary>
		public SrAckDummy(byte[] msgStamp)
		{
			this.msgStamp = msgStamp;
		}

		public override SolnonexMsgCategory Category
		{
			get {return SolnonexMsgCategory.Rtd;}
		}
				
		public override string  MsgDescription() 
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override string  MsgTitle()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override void ParseSolnonexBytes(byte[] fromSolnonex)
		{}
	}
}
