using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// SolnonexSeqAck
	/// </summary>
	[Serializable]
	public class SolnonexSeqAck : ToSolnonexMsg
	{
		public int outSeqNo = 0;

		public SolnonexSeqAck() : base()
		{}

		public SolnonexSeqAck(int seqNo) : base()
		{
			outSeqNo = seqNo;
		}

		public override SolnonexMsgCategory Category {get {return SolnonexMsgCategory.Confirm;}}
		public override string MsgDescription() {return string.Format("Sequence ack {0}",outSeqNo);}
		public override string MsgTitle() {return "Sequence Ack";}

		/// <summary>
		/// Gives null, so this message has no byte form.
		/// </summary>
		public override byte[] ToSolnonexBytes()
		{
			return null;
		}
	}
}
