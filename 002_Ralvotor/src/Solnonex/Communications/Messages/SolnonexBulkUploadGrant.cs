using System;


namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// This message is sent from the voter to a listening controller/requestor in response to
	/// it making a SolnonexBulkUploadRequest. The resulting packets will be returned in the
	/// SolnonexBulkPacket class.
	/// </summary>
	[Serializable]
	public class SolnonexBulkUploadGrant : FromSolnonexMsg
	{

		/// <summary>
		/// The grant carries no fields to decode. Receiving it is the signal, and the packets
		/// arrive as separate SolnonexBulkPacket messages.
		/// </summary>
		public override void ParseSolnonexBytes(byte[] fromSolnonex)
		{
		}
		
		public override SolnonexMsgCategory Category
		{
			get { return SolnonexMsgCategory.Transaction; }
		}
		
		public override string MsgDescription()
		{
			return "Bulk Upload Grant";
		}
		
		public override string MsgTitle()
		{
			return "Bulk Upload Grant";
		}

	}
}
