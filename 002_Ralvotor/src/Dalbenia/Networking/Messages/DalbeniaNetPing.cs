/*
 * Ping message with ID 2 and no fields of its own. Parsing and serialization both defer to the
 * base, so with msgLen 0 its bytes are just the 2-byte big-endian ID.
 */
namespace Ralvotor.Dalbenia.Networking.Messages
{
	/// <summary>
	/// Summary description for DalbeniaNetPing.
	/// </summary>
	public class DalbeniaNetPing : DalbeniaNetMsg
	{
	    // properties
		public override ushort MsgID
		{
			get
			{
				return 2;
			}
		}
        
        public override DALBENIA_NET_MSG_CAT Category
        {
            get { return DALBENIA_NET_MSG_CAT.PING; }
        }

		// methods
		public DalbeniaNetPing() : base()
		{}

		public DalbeniaNetPing(byte[] buff) : base( buff )
		{}

		public override void ParseBytes(byte[] buff)
		{
			base.ParseBytes(buff);
		}

		public override byte[] ToBytes()
		{
			return base.ToBytes( );
		}
	}
}
