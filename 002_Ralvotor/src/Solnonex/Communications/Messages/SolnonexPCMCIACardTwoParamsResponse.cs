/*
 * Wraps the response that carries PCMCIA card two parameters. Parsing is handed entirely to
 * PCMCIAParser, which reads from offset 0 of the buffer it is given.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
    /// <summary>
    /// Response to SolnonexPCMCIAParamsRequest
    /// </summary>
    public class SolnonexPCMCIACardTwoParamsResponse : FromSolnonexMsg
    {
        private const Int32 BODY_START_POS = 0;

        /// <summary>
        /// Stays null until ParseSolnonexBytes runs, so the parameterless constructor leaves
        /// CardTwoParams null.
        /// </summary>
        private SolnonexPCMCIACardParams cardTwoParams = null;
        public SolnonexPCMCIACardParams CardTwoParams
        {
            get { return cardTwoParams; }
        }

        public SolnonexPCMCIACardTwoParamsResponse()
        {
        }

        public SolnonexPCMCIACardTwoParamsResponse(Byte[] fromSolnonex)
        {
            this.ParseSolnonexBytes(fromSolnonex);
        }

        /// <summary>
        /// The base ParseSolnonexBytes is not called, so only cardTwoParams is filled from the
        /// bytes.
        /// </summary>
        public override void ParseSolnonexBytes(byte[] fromSolnonex)
        {
            PCMCIAParser parser = new PCMCIAParser();
            this.cardTwoParams = parser.ParseStatusBytes(fromSolnonex, BODY_START_POS);
        }

        public override SolnonexMsgCategory Category
        {
            get { return SolnonexMsgCategory.Transaction; }
        }

        public override string MsgTitle()
        {
            return "SOLNONEX PCMCIA Card Two Params Response";
        }

        public override string MsgDescription()
        {
            return "Parameters for SOLNONEX PCMCIA Card Two.";
        }
    }
}
