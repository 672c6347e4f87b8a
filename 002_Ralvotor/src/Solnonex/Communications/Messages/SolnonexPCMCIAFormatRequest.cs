/*
 * Builds the request body naming which PCMCIA card to format. The body is the card number, 1
 * unless set otherwise, written as a two-byte big-endian value.
 */
namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// Summary description for SolnonexPCMCIAFormatRequest.
	/// </summary>
	public class SolnonexPCMCIAFormatRequest:ToSolnonexMsg
	{
		private const int BODY_START_POS = 0;
		private const ushort MSG_LEN  = 12;
		private const ushort BODY_LEN = 2;

		private int cardNo = 1;

		public SolnonexPCMCIAFormatRequest()
		{}

		public SolnonexPCMCIAFormatRequest(int card)
		{
			cardNo = card;
		}

		public int Card
		{
			get{ return cardNo;}
			set{cardNo = value;}
		}

		#region ToSolnonexMsg implementation
		public override byte[] ToSolnonexBytes()
		{
			// The body is only the card number; card 2 becomes bytes 0x00 0x02. The ushort cast
			// keeps the low 16 bits, so 65537 is sent as 1.
			byte[] toSolnonexBuf = new byte[2];  
			ByteShift.PutUShortInBuff(toSolnonexBuf, BODY_START_POS, (ushort) cardNo, ProcType.BigEndian);
		    
			return toSolnonexBuf;
		}

		public override SolnonexMsgCategory Category
		{
			get
			{
				return SolnonexMsgCategory.Transaction;
			}
		}	

		public override string MsgDescription()
		{
			return "Requesting format of PCMCIA card " + cardNo;
		}

		public override string MsgTitle()
		{
			return "PCMCIA Format Request";
		}
		#endregion
	}
}
