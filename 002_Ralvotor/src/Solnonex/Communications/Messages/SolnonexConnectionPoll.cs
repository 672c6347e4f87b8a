/*
 * Declares a confirm-category connection poll message that adds no fields. It only supplies its
 * category, description and title.
 */
namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// Represents a SOLNONEX connetion poll message.
	/// </summary>
	public class SolnonexConnectionPoll : SolnonexMessage
	{	
		public override SolnonexMsgCategory Category
		{
			get {return SolnonexMsgCategory.Confirm;}
		}

        public override string MsgDescription()
        {
            return ("Ping! To SOLNONEX connection.");
        }
        public override string MsgTitle()
        {
            return ("SOLNONEX Connection Poll.");
        }
    }
}
