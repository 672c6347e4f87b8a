/*
 * Adds a server HSID and a one-byte connection ID to the base header for connection messages.
 * ToBytes grows msgLen by three and lets the base allocate the buffer. It then writes the HSID
 * big-endian at offset 2 and the ID at offset 4, and ParseBytes reads both back from the same
 * offsets.
 */
namespace Ralvotor.Dalbenia.Networking.Messages
{
	/// <summary>
	/// Summary description for DalbeniaNetConnMsg.
	/// </summary>
	public abstract class DalbeniaNetConnMsg : DalbeniaNetMsg
	{
		// Constants
        protected const int NET_CONN_HEADER_LEN		= 3;
        protected const int SERVER_HSID_POS			= 2;
        protected const int NET_CONN_ID_POS			= 4;
        protected const int NET_CONN_BODY_START_POS	= 5;
        
        // Member Varaibles
		protected ushort serverHSID;
		protected ushort connID;

		// Properties
        public ushort ServerHSID
        {
            get { return serverHSID; }
            set { serverHSID = value; }
        }

        public ushort ConnID
        {
            get { return connID; }
            set { connID = value; }
        }

		// Methods
        public DalbeniaNetConnMsg() : base()
        {}

		public override void ParseBytes(byte[] buff)
		{ 
			if( buff.Length >= NET_CONN_HEADER_LEN )
			{
				serverHSID = ByteShift.GetUShortFromBuff( buff, SERVER_HSID_POS, ProcType.BigEndian );	
				// Only one byte is read for the ID, matching the single byte ToBytes writes,
				// although connID is a ushort.
				connID =  buff[ NET_CONN_ID_POS ];
			}

		}

		public override byte[] ToBytes()
		{
			// Example: msgLen 0 becomes 3, and the base allocates 3 + 2 = 5 bytes, offsets 0 to 4:
			// ID, HSID, connection ID.
			msgLen += NET_CONN_HEADER_LEN;
			byte[] infoReqBytes = base.ToBytes( );

			// Place Server HSID
			ByteShift.PutUShortInBuff( infoReqBytes, SERVER_HSID_POS, serverHSID, ProcType.BigEndian );

			// Place ConnID
			infoReqBytes[ NET_CONN_ID_POS ] = (byte) connID;

			return infoReqBytes;

		}

		
    }


}
