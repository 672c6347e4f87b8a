/*
 * Builds the outgoing body of the message that switches a real time display on or off.
 * ToSolnonexBytes packs the fields into a 4-byte body: HSID in bytes 0 and 1, card type in byte 2,
 * and an enable flag in byte 3. The framing code sends that body after the message id. MsgTitle,
 * MsgDescription and ToString supply text for the same fields.
 */
using System;
using System.Text;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// Notes:
	/// Yiou can send an RTD toggle message to the portal and turn on or off a
	/// real time display on the DSC side.
	/// </summary>
	public class RtdToggle : ToSolnonexMsg
	{
		public const ushort		ID = 0x0A;
		private const int		BODY_START_POS = 0;
		private const ushort	MSG_BODY_LEN = 4;

		private const int		HSID_POS = 0;
		private const int		DEV_TYPE_POS = 2;
		private const int		ENABLE_POS = 3;

		private bool			enable;
		private int				hsid = 0;
		private CardTypes		cardType = CardTypes.Any;

		public RtdToggle()
		{}

		public RtdToggle(int hsid, CardTypes cardType, bool enable)
		{
			this.hsid		= hsid;
			this.cardType	= cardType;
			this.enable		= enable;
		}

		public int Hsid
		{
			get{return(hsid);}
			set{hsid = value;}
		}
		public bool Enable
		{
			get{return(enable);}
			set{enable = value;}
		}
		public CardTypes CardType
		{
			get{return(cardType);}
			set{cardType = value;}
		}
		#region Implementation of SolnonexMessage
		public override byte[] ToSolnonexBytes()
		{
			byte []buf = new byte[MSG_BODY_LEN];
			// hsid is cut to 16 bits and written high byte first, so hsid 0x1234 puts 0x12 at
			// index 0 and 0x34 at index 1.
			ByteShift.PutUShortInBuff(buf, HSID_POS, (ushort)hsid, ProcType.BigEndian);
			// Only the low byte of the card type value fits in this single byte.
			buf[DEV_TYPE_POS] = (byte)this.cardType;
			// The enable flag goes out as 0x01 for on and 0x00 for off.
			buf[ENABLE_POS]	   = (byte)(enable ? 0x01 : 0x00);
			return buf;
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
			return("Real Time Display set to:" + (enable ? "on" : "off"));
		}

		public override string MsgTitle()
		{
			return("RTD");
		}

		public override string ToString()
		{
			StringBuilder b = new StringBuilder();
			b.Append("Requesting Real Time Display for HSID:");
			b.Append(hsid);
			b.Append(" Device Type:");
			b.Append(cardType);
			b.Append(" Enable:");
			b.Append(enable ? "on" : "off");
			return(b.ToString());
		}
		#endregion
	}
}
