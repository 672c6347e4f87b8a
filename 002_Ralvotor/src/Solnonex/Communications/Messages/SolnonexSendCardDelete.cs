using System;
using System.Text;

using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// This is the message that is sent to the portal when you are pushing
	/// down an application (Channel Bank or SOLNONEX) and want to delete a preexisting
	/// addition.
    /// 
    /// REMARKS from SOLNONEX People:
    ///  FC 0002 Send U_INFORM_APP_CARD_DELETE, Informs the SOLNONEX that the portal has deleted an application card.
    /// </summary>
	public class SolnonexSendCardDelete : ToSolnonexMsg
	{
		private const int			BODY_START_POS = 0;
		private const ushort		MSG_LEN = 4;

		private const ushort CAGE_POS	= 0;
		private const ushort CARD_POS	= 2;

		SolnonexCard cardToDelete;

		public SolnonexCard Card
		{
			get{return(cardToDelete);}
			set{cardToDelete = value;}
		}

		public SolnonexSendCardDelete(SolnonexCard card)
		{
			cardToDelete = card;
		}

		/// <summary>
		/// The body is 4 bytes: the cage, then the card, each as a big-endian ushort. Cage and card
		/// are cast to 16 bits, so larger values lose their high bits.
		/// </summary>
		public override byte[] ToSolnonexBytes()
		{
			Encoding asc = Encoding.ASCII;
            byte[] buf = new byte[MSG_LEN];

            // With no card set, the body is sent as four zero bytes.
            if (cardToDelete != null)
            {
                ByteShift.PutUShortInBuff(buf, CAGE_POS, (UInt16)cardToDelete.Address.Cage, ProcType.BigEndian);
                ByteShift.PutUShortInBuff(buf, CARD_POS, (UInt16)cardToDelete.Address.Card, ProcType.BigEndian);
            }
            return (buf);
		}

		public override SolnonexMsgCategory Category
		{
			get{return(SolnonexMsgCategory.Transaction);}
		}
		public override string MsgTitle()
		{
			return("Solnonex Send App Card Delete Command");
		}
		public override string MsgDescription()
		{
			return ("Solnonex Send App Card Delete");
		}
	}
}
