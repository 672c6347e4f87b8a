using Ralvotor.Solnonex.Data;
using SolnonexTable = Ralvotor.Solnonex.Data.SolnonexTable;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// A logical table record consists of several physical 
	/// link records. This holds a list of physical link records.
	/// </summary>
	public class SolnonexAlinkTabResp : FromSolnonexMsg
	{
		/// <summary>
		/// Up to 8 records of 8 bytes follow a 2-byte site number. Record i starts at ALINK_TAB_POS
		/// + 8i; for example, the third record starts at 2 + 16 = 18.
		/// </summary>
		const int ALINK_REC_LEN = 8;
		const int ALINK_REC_COUNT = 8;
		const int ALINK_TYPE_POS = 0;
		const int ALINK_CAGE_POS = 1;
		const int ALINK_CARD_POS = 2;
		const int ALINK_CHNL_POS = 3;
		const int ALINK_FAR_SITE_POS = 4;

		protected int SITE_NO_POS;
		protected int ALINK_TAB_POS;

		ushort siteNo = 0;
		System.Collections.ArrayList aLinks = new System.Collections.ArrayList();

		public SolnonexAlinkTabResp() : base()
		{
			SetUpPositions();
		}

		public SolnonexTable.LinkRecord this[int i]
		{
			get {return (SolnonexTable.LinkRecord)aLinks[i];}
			set {aLinks[i] = value;}
		}

		public ushort SiteNo
		{
			get {return siteNo;}
			set {siteNo = value;}
		}

		public override SolnonexMsgCategory Category 
		{
			get {return SolnonexMsgCategory.TableEntry;}
		}

		public override string  MsgDescription()
		{
			return "A package of ALink records.";
		}

		public override string  MsgTitle()
		{
			return "ALink Table";
		}

		/// <summary>
		/// Returns how many ALink records are contained in this message..
		/// </summary>
		public int Count
		{
			get {return aLinks.Count;}
		}

		/// <summary>
		/// Virtual so subclasses can shift the layout. The base constructor calls it, which
		/// dispatches to the override.
		/// </summary>
		virtual protected void SetUpPositions()
		{
			SITE_NO_POS = 0;
			ALINK_TAB_POS = SITE_NO_POS + 2;
		}

		override public void ParseSolnonexBytes(byte[] fromSolnonex)
		{
			siteNo = ByteShift.GetUShortFromBuff(fromSolnonex, SITE_NO_POS, ProcType.BigEndian);
			SolnonexTable.LinkRecord lr_;
			for (int i = 0; i < ALINK_REC_COUNT; ++i)
			{
				lr_ = new SolnonexTable.LinkRecord();
				int pos_ = ALINK_TAB_POS + i*ALINK_REC_LEN;
				lr_.SiteNo = ByteShift.GetUShortFromBuff(fromSolnonex, pos_ + ALINK_FAR_SITE_POS, ProcType.BigEndian);
				// A far site of 0 ends the table, and the remaining slots are not read.
				if (lr_.SiteNo != 0)
				{
					lr_.Address.Cage = fromSolnonex[pos_ + ALINK_CAGE_POS];
					lr_.Address.Card = fromSolnonex[pos_ + ALINK_CARD_POS];
					lr_.Address.Channel = fromSolnonex[pos_ + ALINK_CHNL_POS];
					aLinks.Add(lr_);
				}
				else
				{
					return;
				}
			}
		}
	}
}
