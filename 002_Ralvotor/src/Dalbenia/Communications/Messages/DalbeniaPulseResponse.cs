/*
 * Heartbeat message from the dalbeNia whose arrival alone shows the link is alive. Its parse step
 * reads nothing, and it reports the HeartbeatMessage category.
 */
using Ralvotor.Solnonex.Communications;

namespace Ralvotor.Dalbenia.Communications.Messages
{
	public class DalbeniaPulseResponse : FromSolnonexMsg
	{
		public DalbeniaPulseResponse()
		{
		}

		public override void		ParseSolnonexBytes(byte[] fromSolnonex)
		{
		}

		public override SolnonexMsgCategory Category
		{
			get { return SolnonexMsgCategory.HeartbeatMessage; }
		}

		public override string		MsgDescription()
		{
			return "Heartbeat message received from the dalbeNia showing that communications are still alive.";
		}

		public override string		MsgTitle()
		{
			return "dalbeNia Pulse Message Received";
		}
	}
}
