/*
 * Parses a reply from the CPU card into a fixed three-character digit string, which DTMFPrefixDigs
 * exposes read-only. Until ParseSolnonexBytes runs, the property returns the empty default.
 */
using Ralvotor.Solnonex.Communications;

namespace Ralvotor.Dalbenia.Communications.Messages
{
	/// <summary>
	/// Summary description for DalbeniaMacroDTMFDigResponse.
	/// </summary>
	public class DalbeniaMacroDTMFDigResponse : FromSolnonexMsg
	{
		private const int DIGS_POS = 0;
		private const int DIGS_LEN = 3;

		private string dtmfPrefixDigs = "";

		public DalbeniaMacroDTMFDigResponse()
		{
		}

		public string DTMFPrefixDigs
		{
			get{return dtmfPrefixDigs;}
		}

		public override void ParseSolnonexBytes(byte[] fromSolnonex)
		{
			// Reads DIGS_LEN (3) characters starting at body offset 0. The final true argument is
			// passed to ByteShift as is.
			dtmfPrefixDigs = ByteShift.GetStringFromBuf(fromSolnonex, DIGS_POS, DIGS_LEN, true);
		}

		public override SolnonexMsgCategory Category
		{
			get
			{
				return SolnonexMsgCategory.Transaction;
			}
		}

		public override string MsgDescription()
		{
			return "Macro DTMF Prefix Digits Response from CPU Card";
		}

		public override string MsgTitle()
		{
			return "Macro DTMF Prefix Digits Response";
		}
	}
}
