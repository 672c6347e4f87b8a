using System;

namespace Ralvotor.BaseComm
{
	/// <summary>
	/// Wraps the received message. Handlers can replace it through Msg.
	/// </summary>
	public class CommMessageReceivedArgs : EventArgs
	{
		protected CommMsgBase msg = null;
		public CommMsgBase Msg
		{
			get {return msg;}
			set {msg = value;}
		}

		public CommMessageReceivedArgs(CommMsgBase msg)
		{
			this.msg = msg;
		}
	}
}
