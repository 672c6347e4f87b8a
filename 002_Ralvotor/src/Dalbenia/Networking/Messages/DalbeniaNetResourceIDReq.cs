/*
 * Represents a connection-category message with ID 16 that carries one DalbeniaNetAddress. Parsing
 * and serializing leave the header to the base class and place the address at byte offset 5.
 */
namespace Ralvotor.Dalbenia.Networking.Messages
{
    /// <summary>
    /// Class is used to request a resourceID that is unique to the tripoint network
    /// so all messages can be uniquely addressed
    /// </summary>
    public class DalbeniaNetResourceIDReq : DalbeniaNetConnMsg
    {
        #region Members
        protected DalbeniaNetAddress netAddress;
        #endregion

        #region Base Class members
        public override ushort MsgID
        {
            get
            {
                return 16;
            }
        }
        #endregion

        #region Methods
        public DalbeniaNetAddress NetAddress
        {
            get { return netAddress; }
            set { netAddress = value; }
        }
        #endregion

        #region Constructors
        public DalbeniaNetResourceIDReq()
            : base()
        { }

        public DalbeniaNetResourceIDReq(byte[] buff)
        {
            ParseBytes(buff);
        }
        #endregion

        #region Base Class Methods
        public override DALBENIA_NET_MSG_CAT Category 
        {
            get 
            {
                return DALBENIA_NET_MSG_CAT.NET_CONN;
            }
        }

        protected const int NET_ADDRESS_POS = 5;
        public override void ParseBytes(byte[] buff)
        {
            base.ParseBytes(buff);
            // The base class parses the header first, and the address is then read from offset 5
            // of the same buffer.
            netAddress = new DalbeniaNetAddress(buff, NET_ADDRESS_POS);
        }

        /// <summary>
        /// Returns null and leaves msgLen unchanged when no address is set.
        /// </summary>
        public override byte[] ToBytes()
        {
            byte[] buff = null;
            if (netAddress != null)
            {
                // msgLen grows by the address's TotalLen before base.ToBytes builds the buffer,
                // and the address bytes are then written into it at offset 5.
                msgLen += netAddress.TotalLen;
                buff = base.ToBytes();
                netAddress.PlaceBytes(buff, NET_ADDRESS_POS);
            }

            return buff;
        }
        #endregion
    }
}
