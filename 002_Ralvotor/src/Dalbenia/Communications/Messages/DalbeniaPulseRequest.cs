/*
 * Builds a pulse request with no body, filed under the Transaction category. Each call to
 * ToSolnonexBytes returns a new empty array.
 */
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Dalbenia.Communications.Messages
{
	/// <summary>
	/// Instances of this class are used to send pulse requests to the Master Card
	/// </summary>
	public class DalbeniaPulseRequest : ToSolnonexMsg
	{
        public DalbeniaPulseRequest()
        {
        }

        public override byte[] ToSolnonexBytes()
        {
            const int MESSAGE_LEN = 0;
            
            // The result is a zero-length array, not null, so callers that read Length get 0.
            byte[] outBuff = new byte[MESSAGE_LEN];

            return outBuff;
        }

        public override SolnonexMsgCategory Category
        {
            get { return SolnonexMsgCategory.Transaction; }
        }

        public override string MsgDescription()
        {
            return "Requests a pulse response from the CPU Card.";
        }

        public override string MsgTitle()
        {
            return "CPU Card Pulse Request";
        }
	}
}
