/*
 * Defines an outgoing transaction-category request with no payload. Its title is "Reboot" and its
 * description is a user registry rebuild.
 */
using Ralvotor.Solnonex;
using Ralvotor.Solnonex.Communications;

namespace Ralvotor.Dalbenia.Communications.Messages
{
	/// <summary>
	/// Summary description for DalbeniaRebuildURRequest.
	/// </summary>
	public class DalbeniaRebuildURRequest : ToSolnonexMsg
	{

        public DalbeniaRebuildURRequest()
        {
        }

        #region SolnonexMessage Methods

        public override byte[] ToSolnonexBytes()
        {
            // No bytes are produced. Callers get null, not an empty array.
            return null;
        }

        public override SolnonexMsgCategory Category
        {
            get { return SolnonexMsgCategory.Transaction; }
        }

        public override string MsgDescription()
        {
            return ("Request User Registry Rebuild.");
        }

        public override string MsgTitle()
        {
            return ("Reboot");
        }

        #endregion
    }
}
