using Ralvotor.Solnonex.Communications;

namespace Ralvotor.Dalbenia.Communications.Messages
{
    /// <summary>
    /// The reverse of an DalbeniaMacroSaveRequest. The CPU card is responding to a request that
    /// asks it to transmit a known macro.
    /// </summary>
    public class DalbeniaMacroResponse : FromSolnonexMsg
    {
        Ralvotor.Dalbenia.Data.DalbeniaMacro macro;

        /// <summary>
        /// Gets the Semantic IopMacro.
        /// </summary>
        public Ralvotor.Dalbenia.Data.DalbeniaMacro Macro {
            get { return macro; }
        }

        /// <summary>
        /// Create an DalbeniaMacroResponse from scratch.
        /// </summary>
        public DalbeniaMacroResponse() : base()
        {
        }

        /// <summary>
        /// Creates the Semantic DalbeniaMacro object from the bytes inside
        /// the provided Solnonex message.
        /// </summary>
        /// <param name="fromSolnonex">byte[]</param>
        public override void ParseSolnonexBytes(byte[] fromSolnonex){
            DalbeniaMacroParser parser = new DalbeniaMacroParser();
            // Replaces any earlier macro; Macro stays null until bytes are parsed.
            this.macro = parser.ParseBytes(fromSolnonex);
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
            return ("Macro response from the CPU card..");
        }
        /// <summary>
        /// This method is used to provide a simple string that is useful for identifying an output message.
        /// </summary>
        public override string MsgTitle()
        {
            return ("Macro Response");
        }
    }
}
