/*
 * Builds the acknowledgement for a Site Runner message. The frame is the big-endian target site
 * followed by the original message stamp, taken either from an ISrAckable message or from explicit
 * values.
 */
namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// Summary description for SrMsgAck.
	/// </summary>
	public class SrMsgAck : ToSolnonexMsg
	{
		private const int TO_SITE_POS = 0;
		private const int SIG_POS = 2;
	
		private ushort toSite;
		private byte[] msgSignature;
		public SrMsgAck(ISrAckable msg)
		{
			// The ack is addressed back to the site the message came from, and it carries that
			// message's stamp.
			this.toSite = msg.FromSite;
			this.msgSignature = msg.MessageStamp;
		}

		public SrMsgAck(ushort toSite, byte[] msgSignature)
		{
			this.toSite = toSite;
			this.msgSignature = msgSignature;
		}

		public override SolnonexMsgCategory Category
		{
			get { return SolnonexMsgCategory.Confirm; }
		}

		public override string MsgDescription()
		{
			return "Site Runner Message Ack.";
		}
	
		public override string MsgTitle()
		{
			return "Site Runner Message Ack";
		}
		
		public override byte[] ToSolnonexBytes()
		{
			// For example, a 4-byte stamp gives a 6-byte frame, with the site in bytes 0 and 1 and
			// the stamp in bytes 2 to 5. msgSignature must not be null.
			int length = 2 + msgSignature.Length; // toSite len + stamp len.
			byte[] buf = new byte[length];

			ByteShift.PutUShortInBuff(buf, TO_SITE_POS, toSite, ProcType.BigEndian);
			ByteShift.PutBytesInBuff(buf, SIG_POS, msgSignature, msgSignature.Length );
			return buf;
		}	
	}
}
