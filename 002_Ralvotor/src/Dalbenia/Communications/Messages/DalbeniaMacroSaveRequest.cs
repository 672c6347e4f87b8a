using Ralvotor.Solnonex.Communications;

namespace Ralvotor.Dalbenia.Communications.Messages
{
    /// <summary>
    /// Requests that a macro be saved to the CPU card.
    /// </summary>
    public class DalbeniaMacroSaveRequest : ToSolnonexMsg
    {
        Ralvotor.Dalbenia.Data.DalbeniaMacro macro;

        /// <summary>
        /// Gets or sets the Semantic IopMacro that will be translated into a message.
        /// </summary>
        public Ralvotor.Dalbenia.Data.DalbeniaMacro Macro {
            get { return macro; }
            set { macro = value; }
        }

        /// <summary>
        /// Create an DalbeniaMacroSaveRequest from scratch.
        /// </summary>
        public DalbeniaMacroSaveRequest() : base()
        {
        }

        /// <summary>
        /// Create an DalbeniaMacroSaveRequest from a known macro object.
        /// </summary>
        /// <param name="inMacro">Known macro</param>
        public DalbeniaMacroSaveRequest(Ralvotor.Dalbenia.Data.DalbeniaMacro inMacro) : base()
        {
            this.macro = inMacro;
        }
        /// <summary>
        /// Parses this message's internals into a byte array so that it may be transmitted
        /// </summary>
        /// <returns>byte[]</returns>
        public override byte[] ToSolnonexBytes(){
            // The buffer size comes from the macro's ByteCount, so the parser must write no more
            // than that; a null Macro throws here.
            byte[] msgBytes = new byte[this.macro.ByteCount];

            //use the parser to create a message
            DalbeniaMacroParser parse = new DalbeniaMacroParser();
            // The parser writes directly into msgBytes starting at offset 0.
            parse.ParseMacro(this.macro, msgBytes, 0);

            return msgBytes;
        }
        /// <summary>
        /// Provides an SolnonexMsgCategory back so that the SolnonexMsgEngine knows where to send this.
        /// </summary>
        public override SolnonexMsgCategory Category
        {
            get
            {
                return (SolnonexMsgCategory.Transaction);
            }
        }
        /// <summary>
        /// This method is used to provide a descriptive string that is useful for identifying an output message.
        /// </summary>
        public override string MsgDescription()
        {
            return ("Requests a Macro Save to the dalbeNia CPU Card.");
        }
        /// <summary>
        /// This method is used to provide a simple string that is useful for identifying an output message.
        /// </summary>
        public override string MsgTitle()
        {
            return ("Request Save Macro");
        }
    }
}
