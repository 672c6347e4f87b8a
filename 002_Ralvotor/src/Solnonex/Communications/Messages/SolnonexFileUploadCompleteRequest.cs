using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// Summary description for FileUploadComplete.
	/// </summary>
	public class SolnonexFileUploadCompleteRequest : ToSolnonexMsg
	{

		/// <summary>
		/// The ID associated with the message
		/// </summary>
		public const ushort ID = 0x0026;
		
		//Constants
		
		/// <summary>
		/// The defined length of the message
		/// </summary>
		private const int MSG_LEN = 0;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public SolnonexFileUploadCompleteRequest()
		{

		}

		/// <summary>
		/// see <see cref="Ralvotor.Solnonex.Communications.Messages.ToSolnonexMsg"/>
		/// </summary>
		/// <returns nullable="true">byte[]</returns>
		public override byte[] ToSolnonexBytes() 
		{		
			// The message has no payload (MSG_LEN is 0), so null is returned, not an empty array.
			return null;
		}	
		

		/// <summary>
		/// see <see cref="Ralvotor.Solnonex.Communications.Messages.ToSolnonexMsg"/>
		/// </summary>
		public override SolnonexMsgCategory Category
		{
			// Categorised as a transaction, so it is handled as a request expecting a reply.
			get{return SolnonexMsgCategory.Transaction;}
		}

		/// <summary>
		/// see <see cref="Ralvotor.Solnonex.Communications.Messages.ToSolnonexMsg"/>
		/// </summary>
		/// <returns>string</returns>
		public override string MsgTitle()
		{
			return "SOLNONEX File Upload Complete Request";
		}
		/// <summary>
		/// see <see cref="Ralvotor.Solnonex.Communications.Messages.ToSolnonexMsg"/>
		/// </summary>
		/// <returns>string</returns>
		public override string MsgDescription()
		{
			return "A request to indicate a file upload has completed.";
		}
		
	}
}
