/*
 * Base class for card parsers. Subclasses turn received bytes into a SolnonexCard and write a card
 * into an outgoing buffer. The shared helpers use a four-byte address block laid out as cage,
 * card, device type and channel.
 */
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
    /// <remarks>
    /// Base Card Parser for sending cards to Solnonex) 
    /// </remarks>
    public abstract class CardParser
    {
        public const int HEADER_POS    = 0;
        public const int CARD_INFO_POS = 4;

        public const int CAGE_POS     = 0;
        public const int CARD_POS     = 1;
        public const int DEV_TYPE_POS = 2;
        public const int CHNL_POS     = 3;

        protected CardParser() 
        {
        }
        
        public abstract SolnonexCard ParseBytes(byte[] cardBytes);
        public abstract void ParseCard(SolnonexCard card, byte[] buf, int start);

        /// <summary>
        /// Reads from the start of cardBytes rather than from an offset, and skips the device type
        /// byte at index 2.
        /// </summary>
        protected SolnonexAddress ParseAddressBytes(byte[] cardBytes)
        {
            SolnonexAddress newAddress = new SolnonexAddress();

            newAddress.Cage    = cardBytes[CAGE_POS];
            newAddress.Card    = cardBytes[CARD_POS];
            newAddress.Channel = cardBytes[CHNL_POS];            
            return newAddress; 
        }

        protected void PlaceSolnonexAddress(SolnonexAddress address, byte[] buf, int start, int cardType)
        {
            buf[start + CAGE_POS]     = (byte)address.Cage;
            buf[start + CARD_POS]     = (byte)address.Card; 
            buf[start + CHNL_POS]     = (byte)address.Channel;             
            // Example: start 4 puts the cage at 4, card at 5, type at 6 and channel at 7, each cut
            // to its low byte by the casts.
            buf[start + DEV_TYPE_POS] = (byte)cardType; 

        }
    }
}
