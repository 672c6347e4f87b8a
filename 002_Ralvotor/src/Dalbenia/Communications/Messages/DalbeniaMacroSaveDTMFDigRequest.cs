/*
 * Builds a fixed three-byte request body that holds DTMF prefix digits as ASCII text. The digits
 * come from the constructor or the write-only setter and are encoded only when ToSolnonexBytes
 * runs, so the last value set before that call is the one sent.
 */
using System.Text;

using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Dalbenia.Communications.Messages
{
	/// <summary>
	/// The DalbeniaMacroSaveDTMFDigRequest is used to request that the Macro peer site's DTMF prefix digits be saved in the DCC.
	/// </summary>
	public class DalbeniaMacroSaveDTMFDigRequest : ToSolnonexMsg
	{
		private const int MSG_LEN = 3;
		
		private const int DIGS_POS = 0;
		private const int DIGS_LEN = 3;

		/// <summary>
		/// Starts empty, so an instance made with the parameterless constructor and never given
		/// digits still encodes.
		/// </summary>
		private string dtmfPrefixDigs = "";	
		public string DTMFPrefixDigs
		{
			set {	dtmfPrefixDigs = value; }
		}
		
		public DalbeniaMacroSaveDTMFDigRequest()
		{
		}
		
		public DalbeniaMacroSaveDTMFDigRequest(string inDTMFPrefixDigs)
		{
			dtmfPrefixDigs = inDTMFPrefixDigs;
		}
		
		public override byte[] ToSolnonexBytes()
		{
			Encoding encoding = Encoding.ASCII;
			// The buffer is always MSG_LEN bytes whatever the string length. New arrays are
			// zero-filled, so any byte the copy does not reach is sent as 0.
			byte[] buff = new byte[MSG_LEN];
			ByteShift.PutBytesInBuff(buff, DIGS_POS, encoding.GetBytes(dtmfPrefixDigs), DIGS_LEN);
			return buff;
		}

		public override SolnonexMsgCategory Category
		{
			get { return SolnonexMsgCategory.Transaction; }
		}

		public override string MsgDescription()
		{
			return "Requests Macro DTMF Prefix Digits save.";
		}

		public override string MsgTitle()
		{
			return "Macro DTMF Prefix Digits Save Request";
		}

	}
}
