using System.IO;
using System.Windows.Forms;

using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// A request to retrieve the files stored on PCMCIA Card One.
	/// </summary>
	public class SolnonexPCMCIACardOneFilesRequest : ToSolnonexMsg
	{
		private const int MSG_LEN = 0;
		
		public SolnonexPCMCIACardOneFilesRequest() : base()
		{
		}

		/// <summary>
		/// This request has no body, and ToSolnonexBytes returns null rather than an empty array, so any
		/// caller sending it must handle a null payload.
		/// </summary>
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
			return "SOLNONEX PCMCIA Card One File List Request";
		}
		
		public override string MsgDescription()
		{
			return "A request to retrieve the files stored on PCMCIA Card One.";
		}
	}
}
