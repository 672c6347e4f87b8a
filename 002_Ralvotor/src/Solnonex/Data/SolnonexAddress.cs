/*
 * Value type for a card's position. It compares by cage, then card, then channel, and Equals and
 * GetHashCode both use all three fields, so it can serve as a sorted or hashed key.
 */
using System;

namespace Ralvotor.Solnonex.Data
{
	/// <summary>
	/// Cage, card and channel of a card in a site controller, all zero based.
	/// </summary>
	[Serializable]
	public class SolnonexAddress : ICloneable, IComparable
	{
		private int cage = 0;
		private int card = 0;
		private int channel = 0;

		public SolnonexAddress() { }

		public SolnonexAddress( int cage, int card, int channel )
		{
			this.cage = cage;
			this.card = card;
			this.channel = channel;
		}

		public int Cage
		{
			get { return cage; }
			set { cage = value; }
		}

		public int Card
		{
			get { return card; }
			set { card = value; }
		}

		public int Channel
		{
			get { return channel; }
			set { channel = value; }
		}

		public object Clone()
		{
			return new SolnonexAddress( cage, card, channel );
		}

		public int CompareTo( object obj )
		{
			SolnonexAddress addr = obj as SolnonexAddress;
			// Null or any other type throws instead of ordering.
			if (addr == null) throw new ArgumentException( "Object is not a SolnonexAddress.  Cannot CompareTo!" );
			// Example: (1,0,5) sorts before (1,2,0), because the cages tie and card 0 is less than
			// card 2.
			if (cage != addr.cage) return cage.CompareTo( addr.cage );
			if (card != addr.card) return card.CompareTo( addr.card );
			return channel.CompareTo( addr.channel );
		}

		public override bool Equals( object obj )
		{
			SolnonexAddress addr = obj as SolnonexAddress;
			return addr != null && addr.cage == cage && addr.card == card && addr.channel == channel;
		}

		public override int GetHashCode()
		{
			// Example: (1,2,3) hashes to 65536 ^ 512 ^ 3 = 66051. Equal addresses always hash
			// alike, since Equals checks the same three fields.
			return (cage << 16) ^ (card << 8) ^ channel;
		}

		public override string ToString()
		{
			// Gives a form such as "1-2-3".
			return String.Format( "{0}-{1}-{2}", cage, card, channel );
		}

		public string XmlExport()
		{
			return String.Format( "<Address><Cage>{0}</Cage><Card>{1}</Card><Channel>{2}</Channel></Address>", cage, card, channel );
		}
	}
}
