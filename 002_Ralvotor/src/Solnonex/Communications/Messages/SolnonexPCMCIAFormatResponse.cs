/*
 * Decodes the reply to a PCMCIA format request from a fixed layout: byte 0 is a NAK code and the
 * next 80 bytes are ASCII status text.
 */
using System.Text;


namespace Ralvotor.Solnonex.Communications.Messages
{
	public class SolnonexPCMCIAFormatResponse : FromSolnonexMsg
	{
		private const int BODY_START_POS = 0;
		Encoding ascii = Encoding.ASCII;

		private const int NAK_CODE_POS = 0;
		private const int STATUS_TEXT_POS = 1;
		private const int STATUS_TEXT_LEN = 80;

		//Return Fields
		private int nakCode = 0;
		private string statusText = "";

		public SolnonexPCMCIAFormatResponse()
		{
		}

		/// <summary>
		/// Parses at once; the parameterless constructor instead leaves NakCode 0 and StatusText
		/// empty until ParseSolnonexBytes is called.
		/// </summary>
		public SolnonexPCMCIAFormatResponse(byte[] msg)
		{
			ParseSolnonexBytes(msg);
		}

		#region Class Properties

		public int NakCode
		{
			get {return nakCode;}
			set {nakCode = value;}
		}
		public string StatusText
		{
			get { return statusText; }
			set { statusText = value;}
		}
		#endregion Class Properties

		public override void ParseSolnonexBytes(byte[] fromSolnonex)
		{
			// The single byte widens to int, so NakCode is always 0 to 255.
			nakCode = fromSolnonex[NAK_CODE_POS];
			// Always reads exactly 80 bytes from offset 1, so input shorter than 81 bytes throws;
			// padding is kept, and bytes above 127 decode as '?'.
			statusText = ascii.GetString(fromSolnonex, STATUS_TEXT_POS, STATUS_TEXT_LEN);
		}


		public override SolnonexMsgCategory Category
		{
			get { return SolnonexMsgCategory.Transaction; }
		}

		public override string MsgDescription()
		{
			return "Format PCMCIA Return Status.";
		}

		public override string MsgTitle()
		{
			return "Format PCMCIA Response";
		}
	}
}
