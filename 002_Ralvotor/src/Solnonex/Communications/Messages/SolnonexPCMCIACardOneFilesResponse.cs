/*
 * Holds the file list from a PCMCIA card one response and hands the parsing to PCMCIAParser, which
 * reads the message bytes from offset 0.
 */
using System.Collections;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// Descirbes PCMCIA card one files.  See SolnonexPCMCIACardFileList.cs.
	/// </summary>
	public class SolnonexPCMCIACardOneFilesResponse : FromSolnonexMsg
	{
		/// <summary>
		/// Starts empty so FileArrList can be read before any parse; each parse replaces this list
		/// with the parser's result instead of adding to it.
		/// </summary>
		private ArrayList fileArrList = new ArrayList();
		public ArrayList FileArrList
		{
			get { return fileArrList; }
		}
	
		private const int BODY_START_POS = 0;

		public SolnonexPCMCIACardOneFilesResponse()
		{
		}
	
		public SolnonexPCMCIACardOneFilesResponse( byte[] fromSolnonex )
		{
			ParseSolnonexBytes( fromSolnonex );
		}
		public override void ParseSolnonexBytes( byte[] fromSolnonex )
		{
			PCMCIAParser pp = new PCMCIAParser();
			fileArrList = pp.ParseFileBytesToList( fromSolnonex, BODY_START_POS );
		}

		public override SolnonexMsgCategory Category
		{
			get { return SolnonexMsgCategory.Transaction; }
		}

		public override string MsgTitle()
		{
			return "SOLNONEX PCMCIA Card One File List Response";
		}

		public override string MsgDescription()
		{
			return "A list of files stored on PCMCIA card one of the SOLNONEX.";
		}
	}
}
