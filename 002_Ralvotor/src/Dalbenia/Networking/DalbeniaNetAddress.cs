/*
 * Represents a network address as a 16-bit HSID plus a card address made of cage, card and
 * channel. It serializes to 5 bytes: the HSID big-endian at offsets 0–1, then one byte each for
 * cage, card and channel. ParseBytes and PlaceBytes do nothing at all when the buffer is too short
 * from startPos. Equals, GetHashCode and CompareTo all use the HSID and then the card address, so
 * instances can serve as keys or be sorted.
 */
using System;

using Ralvotor.Solnonex.Data;

namespace Ralvotor.Dalbenia.Networking
{

	// DalbeniaNetAddress parses from and serializes to a byte stream of length NET_ADDRESS_LEN
	public class DalbeniaNetAddress : IConvertBytes, IComparable
	{
        public const int NET_ADDRESS_LEN = 5;

        // Byte position constants
        private const int HSID_POS = 0;

        /// <summary>
        /// The card address starts at offset 2, directly after the two HSID bytes, which is the
        /// same offset as the cage byte.
        /// </summary>
        private const int ADDRESS_POS = 2;
        private const int CAGE_POS = 2;
        private const int CARD_POS = 3;
        private const int CHNL_POS = 4;
        
        #region Information
        protected ushort hsid;
        public ushort HSID
        {
            get {return hsid;}
            set {hsid = value;}
        }

        protected SolnonexAddress cardAddress;
        public SolnonexAddress CardAddress
        {
            get { return cardAddress; }
            set { cardAddress = value; }
        }
        #endregion

        #region Interface Methods and Properties
        
        public int TotalLen
        {
            get { return NET_ADDRESS_LEN; }
        }

        #endregion

		public DalbeniaNetAddress()
		{
		}

		/// <summary>
		/// Keeps the given SolnonexAddress reference as is.
		/// </summary>
		public DalbeniaNetAddress(ushort inHSID, SolnonexAddress inAddress)
		{
			hsid = inHSID;
			cardAddress = inAddress;
		}

		/// <summary>
		/// If the buffer is too short, nothing is parsed and the instance keeps hsid 0 and a null
		/// cardAddress.
		/// </summary>
		public DalbeniaNetAddress(byte[] buff, int startPos)
		{
			ParseBytes(buff, startPos);
		}

        public override bool Equals(object obj)
        {
            bool areEqual = false;
            DalbeniaNetAddress netAddr = obj as DalbeniaNetAddress;
            if (netAddr != null)
            {
                if (netAddr.HSID == hsid)
                {
                    // Both parts must match: the HSIDs by value, and the card addresses through
                    // SolnonexAddress.Equals.
                    if (netAddr.CardAddress.Equals(cardAddress))
                    {
                        areEqual = true;
                    }
                }
            }

            return areEqual;
        }

        public override int GetHashCode()
        {
            // XORs the HSID with the card address hash, so instances that are Equal hash alike.
            // For example, HSID 5 with a card hash of 3 gives 6.
            return hsid ^ cardAddress.GetHashCode();
        }
        
        #region Serialization Methods

        public void ParseBytes(byte[] buff, int startPos)
        {
            // For example, with a 10-byte buffer, startPos 5 reads offsets 5–9. startPos 6 fails
            // the test (10 < 11), and the previous field values are left untouched.
            if (!(buff.Length < startPos + NET_ADDRESS_LEN))
            {
                hsid = ByteShift.GetUShortFromBuff(buff, startPos, ProcType.BigEndian);

                // A new SolnonexAddress is created on each parse, so an address object a caller
                // obtained earlier is not changed.
                cardAddress = new SolnonexAddress();

                cardAddress.Cage = buff[startPos + CAGE_POS];
                cardAddress.Card = buff[startPos + CARD_POS];
                cardAddress.Channel = buff[startPos + CHNL_POS];
            }
        }

        public void PlaceBytes(byte[] buff, int startPos)
        {
            // TotalLen equals NET_ADDRESS_LEN, so this is the same 5-byte bounds test that
            // ParseBytes uses.
            if (!(buff.Length < startPos + TotalLen))
            {
                ByteShift.PutUShortInBuff(buff, startPos, hsid, ProcType.BigEndian);

                // With no card address, only the two HSID bytes are written, and offsets 2–4 keep
                // whatever the buffer already held.
                if (cardAddress != null)
                {
                    buff[startPos + CAGE_POS] = (byte)cardAddress.Cage;
                    buff[startPos + CARD_POS] = (byte)cardAddress.Card;
                    buff[startPos + CHNL_POS] = (byte)cardAddress.Channel;
                }
            }
        }
        
        #endregion

        /// <summary>
        /// Orders by HSID first and then by card address. A non-DalbeniaNetAddress argument, including
        /// null, throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            DalbeniaNetAddress netAddr;
            int compareVal;

            netAddr = obj as DalbeniaNetAddress;

            if(netAddr != null)
            {
                // The HSID decides first. For example, HSID 3 against HSID 7 gives -1 regardless
                // of the card addresses.
                if(hsid < netAddr.HSID)
                {
                    compareVal = -1;
                }
                else if(hsid > netAddr.HSID)
                {
                    compareVal = 1;
                }
                else
                {
                    if (hsid == netAddr.hsid)
                    {
                        // When the HSIDs are equal, SolnonexAddress.CompareTo orders the two
                        // addresses by their card addresses.
                        compareVal = cardAddress.CompareTo(netAddr.CardAddress);
                    }
                    else
                        compareVal = 0;
                }
                   
             }
            else
            {
                throw new ArgumentException("Object is not an DalbeniaNetAddress object.  Cannot CompareTo!");
            }

            return compareVal;
        }
	}
}
