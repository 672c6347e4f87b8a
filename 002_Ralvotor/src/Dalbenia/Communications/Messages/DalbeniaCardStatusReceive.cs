/*
 * Decodes a card status message that reports whether a card is installed, its cage and card slot,
 * and its card type. ParseSolnonexBytes fills the read-only properties from fixed offsets, and
 * Category files the message as a card status message.
 */
using System;
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Dalbenia.Communications.Messages
{
    /// <summary>
    /// Summary description for DalbeniaCardStatusReceive.
    /// </summary>
    public class DalbeniaCardStatusReceive : FromSolnonexMsg
    {
        /// <summary>
        /// Offsets in the received array are the installed flag at 0, cage at 1, card at 2 and a
        /// two-byte type from 3, so parsing reads bytes 0 to 4.
        /// </summary>
        private const int IS_INSTALLED_POS = 0;
        private const int CAGE_POS = 1;
        private const int CARD_POS = 2;
        private const int CARD_TYPE_POS = 3;

        // Member Variables
        private bool bIsInstalled = false;

        // properties

        public bool IsInstalled
        {
            get { return bIsInstalled; }
        }

        private ushort cage;

        public ushort Cage
        {
            get { return cage; }
        }

        private ushort card;

        public ushort Card
        {
            get { return card; }
        }

        private CardTypes cardType;

        public CardTypes CardType
        {
            get { return cardType; }
        }


        // methods

        public DalbeniaCardStatusReceive()
        { }		
		
        public override void ParseSolnonexBytes(byte[] fromSolnonex)
        {
            // Any nonzero byte reads as installed, and zero reads as not installed.
            bIsInstalled = Convert.ToBoolean( fromSolnonex[IS_INSTALLED_POS] );
            cage = fromSolnonex [CAGE_POS];
            card = fromSolnonex[CARD_POS];
            // The type is big-endian: bytes 0x00 and 0x05 at offsets 3 and 4 give type value 5.
            cardType = (CardTypes) ByteShift.GetUShortFromBuff(fromSolnonex, CARD_TYPE_POS, ProcType.BigEndian );
        }

        public override SolnonexMsgCategory Category
        {
            get
            {
                return SolnonexMsgCategory.CardStatusMessage;
            }
        }

        public override string MsgDescription()
        {
            return "Card status update received from the dalbeNia.  Occurs when the installed state of a card changes.";
        }

        public override string MsgTitle()
        {
            return "Card Status Update Receive";
        }
    }
}
