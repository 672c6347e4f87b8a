/*
 * Represents the reply to an End of Table macro message. It carries no payload, so
 * ParseSolnonexBytes reads nothing. It is filed under the Transaction category, with a fixed title
 * and description.
 */
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Dalbenia.Communications.Messages
{
	/// <summary>
	/// Response message upon an End of Table message from client.
	/// </summary>
	public class DalbeniaMacroEOTResponse : Ralvotor.Solnonex.Communications.FromSolnonexMsg
	{
		public DalbeniaMacroEOTResponse()
		{}	
		
		public override void ParseSolnonexBytes(byte[] fromSolnonex)
		{}

		public override SolnonexMsgCategory Category
		{
			get{ return SolnonexMsgCategory.Transaction; }
		}
        
		public override string MsgDescription()
		{
			return "Macro End of Table Response from CPU Card.";
		}

		public override string MsgTitle()
		{
			return "Macro EOT Response";
		}
	}
}
