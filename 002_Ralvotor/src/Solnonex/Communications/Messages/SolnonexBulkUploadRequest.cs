using System;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// Sent from a controller/requestor to the voter to ask for a bulk upload. The voter answers
	/// with a SolnonexBulkUploadGrant. The request carries no body.
	/// </summary>
	[Serializable]
	public class SolnonexBulkUploadRequest : ToSolnonexMsg
	{
		public override byte[] ToSolnonexBytes()
		{
			return null;
		}

		public override SolnonexMsgCategory Category
		{
			get { return SolnonexMsgCategory.Transaction; }
		}

		public override string MsgDescription()
		{
			return "Bulk Upload Request";
		}

		public override string MsgTitle()
		{
			return "Bulk Upload Request";
		}
	}
}
