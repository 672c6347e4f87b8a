/*
 * Builds the outgoing card update command: a fixed-size body filled by SolnonexMessageCardFactory
 * from the card given to the constructor or set through Card.
 */
using Ralvotor.Solnonex.Data;
using System.Xml.Serialization;
using System.Text;


namespace Ralvotor.Solnonex.Communications.Messages
{
    public class SolnonexSendCardUpdate : ToSolnonexMsg
    {
        /// <summary>
        /// Public so other code can refer to this command number; ToSolnonexBytes itself does not
        /// write it into the body.
        /// </summary>
        public const ushort ID = 48; // This is for a command to send an update to a card
        public const int BODY_START_POS = 0;
        const ushort MSG_LEN = 127;
        Ralvotor.Solnonex.Data.SolnonexCard cardToSend;

        public Ralvotor.Solnonex.Data.SolnonexCard Card
        {
            get { return cardToSend; }
            set { cardToSend = value; }
        }

        public SolnonexSendCardUpdate(Ralvotor.Solnonex.Data.SolnonexCard card)
        {
            cardToSend = card;
        }

        public override byte[] ToSolnonexBytes()
        {
            Encoding enc = Encoding.ASCII;
            // The buffer is always MSG_LEN (127) bytes; with no card it goes out as all zeros,
            // otherwise CardToBytes writes the card's fields starting at offset 0.
            byte[] toSolnonex = new byte[MSG_LEN];
            if (cardToSend != null)
            {
                // This function encodes all data in the tables into data paylod. 
                SolnonexMessageCardFactory cardFactory = new SolnonexMessageCardFactory();
                cardFactory.CardToBytes(cardToSend, toSolnonex, 0);
            }
            return toSolnonex;
        }
        public override SolnonexMsgCategory Category
        { get { return SolnonexMsgCategory.Transaction; } }

        public override string MsgDescription()
        {
            return "SOLNONEX Application Card Parameter Update";
        }

        public override string MsgTitle()
        {
            return "SOLNONEX App Card Update";
        }
    }
}
