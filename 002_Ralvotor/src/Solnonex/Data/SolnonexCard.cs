/*
 * Abstract serializable base for a card that has an address, a type, a major/minor pair, an
 * installed flag and an optional site. GetKey, ToString and CompareTo all go through the address,
 * so cards are identified and ordered by address alone. Clone copies a card by writing it to bytes
 * with SolnonexMessageCardFactory, parsing those bytes back into a new card of the same type, then
 * copying the address and the other fields onto the result.
 */
using System;
using System.Text ;
using System.Xml.Serialization ;
using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Solnonex.Data
{
	[Serializable]
    public abstract class SolnonexCard : SolnonexObject, ICloneable, IComparable
	{
        /// <summary>
        /// Holds the same text as the Address property's name.
        /// </summary>
        public static String ADDRESS_PROP_STR = "Address";

        #region private variable
        private ushort major = 0;
        private ushort minor = 0;
        private CardTypes type;
        /// <summary>
        /// Starts as a fresh SolnonexAddress, so a card built with the parameterless constructor
        /// still has an address for GetKey, ToString and CompareTo.
        /// </summary>
        private SolnonexAddress address = new SolnonexAddress();
        private SolnonexSite site = null;
        private bool bIsInstalled = false;
	    #endregion

        #region Constructors
        public SolnonexCard() : base() { }

		public SolnonexCard( SolnonexAddress address ) : base()  {
			this.address = address ;
		}
	    #endregion

        #region Public Props and Methods
        /// <summary>
        /// The key is only the address string, so two cards at the same address give the same key
        /// whatever their type.
        /// </summary>
        public override string GetKey()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(Address.ToString());
            return builder.ToString();
        }
        public SolnonexAddress Address {
            get { return address; }
            // Stores the value first and then calls the base ChangeState; Major, Minor, Type and
            // IsInstalled never call ChangeState.
            set { this.address = value; ChangeState(); }
        }

        public SolnonexSite Site
        {
            get { return site; }
            // Here ChangeState runs before the new site is stored.
            set { ChangeState(); this.site = value; }
        }

        public bool IsInstalled
        {
            get { return bIsInstalled; }
            set { this.bIsInstalled = value; }
        }

        public ushort Major {
            get { return major; }
            set { major = value; } 
        }
        
        public ushort Minor {
            get { return minor; }
            set { minor = value; } 
        }

        public CardTypes Type {
            get { return type; }
            set {type = value;}
        }

        public string TypeStr
        {
            get { return GetTypeStr(Type); }
        }

        /// <summary>
        /// Gives the address text, a colon and the type label, for example "&lt;address&gt;: T1
        /// Card".
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(Address.ToString());
            builder.Append( ": " );
            builder.Append(GetTypeStr(Type));
            return builder.ToString();
        }

        /// <summary>
        /// Each of the ten listed types gets a fixed label, so AConCard gives "Dual Console Card";
        /// any other value gives "Unknown".
        /// </summary>
        public static string GetTypeStr(CardTypes cardType) {
            string retVal = "";
            switch (cardType) {
                case CardTypes.MasterCard:
                    retVal = "Master Card";
                    break;
                case CardTypes.DigitalConsoleCard:
                    retVal = "Dig Console Card";
                    break;
                case CardTypes.AConCard:
                    retVal = "Dual Console Card";
                    break;
                case CardTypes.ChannelCard:
                    retVal = "Channel Card";
                    break;
                case CardTypes.T1Card:
                    retVal = "T1 Card";
                    break;
				case CardTypes.TelcoCard:
					retVal = "Telco Card";
                    break;
                case CardTypes.XtendCard:
                    retVal = "Xtend Card";
                    break;
                case CardTypes.iOPTCPUCard:
                    retVal = "CPU Card";
                    break;
                case CardTypes.dalbeNiaDualDSPIOCard:
                    retVal = "Dual DSP I/O Card";
                    break;
                case CardTypes.dalbeNiaNetworkLinkCard:
                    retVal = "Network Link Card";
                    break;
                default:
                    retVal = "Unknown";
                    break;
            }
            return retVal;
        }

        public object Clone() {
            // The buffer holds CARD_CHANNEL_BYTE_SIZE bytes, and CardToBytes fills it from offset
            // 0.
            byte[] rawBytes = new byte[(int)SolnonexMessageCardFactory.CARD_CHANNEL_BYTE_SIZE];
            SolnonexMessageCardFactory ncFactory = new SolnonexMessageCardFactory();
            // First.  Write this card into the bytes array
            ncFactory.CardToBytes(this, rawBytes, 0);
            // Second.  Cut the first 4 bytes off the array
            rawBytes = ByteShift.CopyBytesFromArray(rawBytes, 4, 
                (int)SolnonexMessageCardFactory.CARD_CHANNEL_BYTE_SIZE-4);
            // Third.  Use the factory to create a new card based on the type of this card
            SolnonexCard c = ncFactory.ParseBytes( rawBytes, this.Type);
            // Fourth.  Copy the remaining properties onto the clone
            if ( c != null ) {
                // The copy gets its own SolnonexAddress, so changing one card's address never changes
                // the other's.
                c.Address = (SolnonexAddress)Address.Clone();
                // If ParseBytes returns null, these copies are skipped and Clone returns null.
                c.Major = this.major;
                c.Minor = this.minor;
                c.IsInstalled = this.bIsInstalled;
                c.Type = type;
            }
            return c;
        }

        /// <summary>
        /// Ordering comes only from SolnonexAddress.CompareTo, so two cards at equal addresses
        /// compare as 0 even when their types differ.
        /// </summary>
        public int CompareTo( object obj )
        {
            // A null argument or any non-SolnonexCard object fails the cast and throws
            // ArgumentException.
            SolnonexCard card = obj as SolnonexCard;
            if (card != null)
            {
                return (this.address.CompareTo( card.Address ));
            } else
            {
                throw new ArgumentException( "Object is not a SolnonexCard.  Cannot CompareTo!" );
            }
        }
        #endregion
	}
}
