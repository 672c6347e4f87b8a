/*
 * Describes a transaction request to cancel a file transfer, identified by message ID 34; it
 * builds no byte payload, in line with its zero message length.
 */
namespace Ralvotor.Solnonex.Communications.Messages
{
	public class SolnonexFileCancelTransferRequest : ToSolnonexMsg
	{
		public const ushort ID=34;
		private const int MSG_LEN = 0;

		public SolnonexFileCancelTransferRequest()
		{
		}

		public override byte[] ToSolnonexBytes()
		{
			return null;
		}

		public override SolnonexMsgCategory Category
		{
			get { return SolnonexMsgCategory.Transaction; }
		}

		public override string MsgTitle()
		{
			return "SOLNONEX File Transfer Cancel Request";
		}

		public override string MsgDescription()
		{
			return "A request to cancel a file transfer with the SOLNONEX.";
		}
	}
}
