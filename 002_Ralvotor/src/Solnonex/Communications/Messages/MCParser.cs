using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// A parser for a MC card.
	/// </summary>
	public class MCParser: CardParser
	{
		/// <summary>
		/// Creates a new card based on the first bytes at the position stared at and returns it.
		/// </summary>
		/// <param name="cardBytes">An SOLNONEX input buffer of bytes in a message.</param>
		/// <returns>The card parsed.</returns>
		public override SolnonexCard ParseBytes(byte[] cardBytes)
		{
			SolnonexMC mc = new SolnonexMC();
            return mc;
		}

		/// <summary>
		/// Parses bytes in an input buffer which is in SOLNONEX standard format and
		/// places the values in a new SolnonexCard
		/// </summary>
		/// <param name="card">The card where data for the address should be placed.</param>
		/// <param name="buf">A reference to an array of input bytes in SOLNONEX format.</param>
		/// <param name="start">The element in the array where the card data starts.</param>
		public override void ParseCard(SolnonexCard card, byte [] buf, int start)
		{
			SolnonexMC mc = card as SolnonexMC;
			if(mc != null)
			{
				// Delegate to base parser
				PlaceSolnonexAddress(card.Address,buf,start,0);
			}
			else
			{
				// Wrong parser for card passed.
				throw new ArgumentException("Incorrect card parser to parse: " + (card.GetType()).ToString());
			}
		}
	}
}
