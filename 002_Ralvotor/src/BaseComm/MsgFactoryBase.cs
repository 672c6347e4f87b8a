namespace Ralvotor.BaseComm
{
	/// <summary>
	/// This factory should be inherited to specifically build specialized messages.  The ParseRawData
	/// implementation should be written to handle any raw data bytes delivered from the remote
	/// console.  Once a message is completely parsed, it is added to the message queue to 
	/// be retrieved as needed.
	/// 
	/// </summary>
	abstract public class MsgFactoryBase
	{
		public abstract CommMsgBase Build(byte[] msgBytes);

		public abstract byte[] ToBytes(CommMsgBase msg);

		/// <summary>
		/// Only Len bytes from startIndex are handled. Completed messages are reported through
		/// MessageParsed.
		/// </summary>
		public abstract void ParseRawData(byte[] fromDevice, int startIndex, int Len);

		public MessageParsedHandler MessageParsed;  
	}
}
