namespace Ralvotor.Dalbenia.Data
{
    using System;
    using System.Text;
    using Ralvotor.Solnonex.Data;
    using Ralvotor.Solnonex.Communications.Messages;

    /// <summary>
    /// Holds only static helpers; the private constructor prevents instances.
    /// </summary>
    public class DalbeniaCardHelper
    {
        private DalbeniaCardHelper()
        {
        }

        /// <summary>
        /// Address fields are zero-based but shown one-based. For example, cage 0, card 2, channel
        /// 5 gives "Cage: 1 | Card: 3 | Port: 6 |".
        /// </summary>
        public static string GetSolnonexAddressAsDalbeniaStr(SolnonexAddress address)
        {
            try
            {
                StringBuilder result = new StringBuilder();
                int cage_ = address.Cage + 1;
                int card_ = address.Card + 1;
                int port_ = address.Channel + 1;
                result.Append("Cage: ");
                result.Append(cage_.ToString());
                result.Append(" | ");
                result.Append("Card: ");
                result.Append(card_.ToString());
                result.Append(" | ");
                result.Append("Port: ");
                result.Append(port_.ToString());
                result.Append(" |");
                return result.ToString();
            }
            catch (Exception e)
            {
                // Logs the error and rethrows it with its original stack.
                ErrLg.Write(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Two cards are equal only when they have the same runtime type and the card factory turns
        /// them into the same bytes. A null on either side gives false.
        /// </summary>
        public static bool IsCardsEqual(SolnonexCard card1, SolnonexCard card2)
        {
            try
            {
                bool result = true;
                // if different types, they're not the same
                byte[] card1_ = new byte[SolnonexMessageCardFactory.CARD_CHANNEL_BYTE_SIZE];
                byte[] card2_ = new byte[SolnonexMessageCardFactory.CARD_CHANNEL_BYTE_SIZE];

                if (card1 == null || card2 == null)
                    return false;
                if (card1.GetType() != card2.GetType())
                    return false;

                SolnonexMessageCardFactory cf = new SolnonexMessageCardFactory();

                cf.CardToBytes(card1, card1_, 0);
                cf.CardToBytes(card2, card2_, 0);

                if (card1_.Length == card2_.Length)
                {
                    for (int i_ = 0; i_ < card1_.Length; ++i_)
                    {
                        if (card1_[i_] != card2_[i_])
                        {
                            result = false;
                            break;
                        }
                    }
                }
                else
                {
                    result = false;
                }

                return result;
            }
            catch (Exception e)
            {
                ErrLg.Write(e.ToString());
                throw;
            }
            
        }
    }
}
