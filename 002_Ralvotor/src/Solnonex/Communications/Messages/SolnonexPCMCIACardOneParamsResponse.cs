/*
 * Parses the parameter response for PCMCIA card one. The whole body, from offset 0, goes to a new
 * PCMCIAParser, and the returned SolnonexPCMCIACardParams is kept. The byte-array constructor or a
 * later ParseSolnonexBytes call fills CardOneParams; the parameterless constructor leaves it null.
 */
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// Summary description for SolnonexPCMCIACardOneParamsResponse.
	/// </summary>
	public class SolnonexPCMCIACardOneParamsResponse : FromSolnonexMsg
	{
        
		private SolnonexPCMCIACardParams cardOneParams;

		private const int BODY_START_POS = 0;

		public SolnonexPCMCIACardOneParamsResponse()
		{}

		public SolnonexPCMCIACardOneParamsResponse(byte[] fromSolnonex)
		{
			ParseSolnonexBytes(fromSolnonex);
		}

		public override void ParseSolnonexBytes(byte[] fromSolnonex)
		{
			// A fresh parser is created per call, so no parser state carries over between
			// messages.
			PCMCIAParser pcmciaParser = new PCMCIAParser();

			cardOneParams = pcmciaParser.ParseStatusBytes(fromSolnonex, BODY_START_POS);
		}

		public SolnonexPCMCIACardParams CardOneParams
		{
			get
			{
				return cardOneParams;
			}
		}

		public override SolnonexMsgCategory Category
		{
			get
			{
				return SolnonexMsgCategory.Transaction;
			}
		}	

		public override string MsgTitle()
		{
			return "SOLNONEX PCMCIA Card One Params Response";
		}

		public override string MsgDescription()
		{
			return "Parameters for SOLNONEX PCMCIA Card one.";
		}
	}
}
