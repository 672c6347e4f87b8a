using System;

namespace Ralvotor.NetCom.Messages
{
	/// <summary>
	/// Sequential acknowledgement message
	/// </summary>
    [Serializable()]
	public class NcSeqAck : NcResponse
	{
		//member data
		public byte ack = 0x01;

		/// <summary>
		/// Initializes a new instance of the NcSeqAck class.
		/// </summary>
		public NcSeqAck(){}

		/// <summary>
		/// Initializes a new instance of the NcSeqAck class with supplied sequence number.
		/// </summary>
		public NcSeqAck(int seqNo) : base (seqNo)
		{
			// Sets the same value as the field initializer, keeping the flag consistent on this
			// constructor path.
			ack = 0x01;
		}
	}
}
