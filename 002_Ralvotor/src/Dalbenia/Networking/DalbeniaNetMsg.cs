/*
 * Base class for network messages. Subclasses supply MsgID and Category and may override
 * ParseBytes and ToBytes. ToBytes allocates msgLen plus the 2-byte header and writes the message
 * ID big-endian at offset 0. Subclasses add their own length to msgLen before calling it, then
 * fill the bytes after the header.
 */
using System;

namespace Ralvotor.Dalbenia.Networking
{
	/// <summary>
	/// Summary description for DalbeniaNetMsg.
	/// </summary>
	public abstract class DalbeniaNetMsg
	{
        // constants
        public const int MSG_ID_POS		 = 0;  // Position in Byte Array
        public const int BODY_START_POS  = 2;  // Position in Byte Array

		protected const int HEADER_LEN   = 2;

        // member variables
        protected ushort sourceHSID;
        protected ushort destHSID;

        protected int msgLen;

        // properties
        public abstract ushort MsgID { get; }
        public ushort SourceHSID
        {
            get { return sourceHSID; }
            set { sourceHSID = value; }
        }

        public ushort DestHSID
        {
            get { return destHSID; }
            set { destHSID = value; }
        }

        public int MsgLen
        {
            get { return msgLen; }
            set { msgLen = value; }
        }
        
        public abstract DALBENIA_NET_MSG_CAT Category { get;}

        // constructors
        public DalbeniaNetMsg() 
        {}

        /// <summary>
        /// Calls the virtual ParseBytes from the constructor, so an override runs before the
        /// derived constructor's body has executed.
        /// </summary>
        public DalbeniaNetMsg(byte[] buff)
        { ParseBytes( buff ); }

        // methods
        public virtual void ParseBytes(byte[] buff)
		{}

		public virtual byte[] ToBytes()
		{ 
			// Example: msgLen 0 gives a 2-byte buffer that holds only the ID; msgLen 3 gives 5
			// bytes.
			byte[] versionReqBytes = new byte[msgLen+HEADER_LEN];

			// Place Message ID
			ByteShift.PutUShortInBuff( versionReqBytes, MSG_ID_POS, (ushort)MsgID, ProcType.BigEndian);

			return versionReqBytes;
		}
	}
}
