/*
 * Transaction request for a site's ALink table, whose payload is just the site number as two
 * big-endian bytes.
 */
namespace Ralvotor.Solnonex.Communications.Messages
{
	public class ALinkTabReq : ToSolnonexMsg
	{
		private ushort siteNo = 0;

		public ALinkTabReq()
		{
		}

		public ALinkTabReq(ushort siteNo)
		{
			this.siteNo = siteNo;
		}

		public ushort SiteNo
		{
			get{return siteNo;}
			set{siteNo = value;}
		}
	
		public override SolnonexMsgCategory Category
		{
			get{return SolnonexMsgCategory.Transaction;}
		}

		public override string MsgDescription()
		{
			return "Request the alink table.";
		}

		public override string MsgTitle()
		{
			return "Request ALink Table";
		}

		/// <summary>
		/// The result is always two bytes; site 258 would give 0x01 then 0x02.
		/// </summary>
		public override byte[] ToSolnonexBytes()
		{
			byte[] buf = new byte[2];
			ByteShift.PutUShortInBuff(buf, 0, siteNo, ProcType.BigEndian);
			return buf;
		}
	}

}
