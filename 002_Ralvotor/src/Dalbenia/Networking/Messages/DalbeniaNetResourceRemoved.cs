/*
 * Message 19 reports a removed remote resource. It places the resource's bytes right after the
 * connection header, at offset 5, and reads them back from the same offset.
 */
namespace Ralvotor.Dalbenia.Networking.Messages
{
	/// <summary>
	/// Summary description for DalbeniaNetResourceRemoved.
	/// </summary>
	public class DalbeniaNetResourceRemoved : DalbeniaNetConnMsg
	{
        // constants
        private const int	REMOTE_RESOURCE_POS		= 5;

		private DalbeniaRemoteResource		remoteResource;

		// properties
		public override ushort MsgID
		{
			get
			{
				return 19;
			}
		}
        
        public override DALBENIA_NET_MSG_CAT Category
        {
            get { return DALBENIA_NET_MSG_CAT.NET_CONN; }
        }

		public DalbeniaRemoteResource RemoteResource
		{
			get { return remoteResource; }
			set { remoteResource = value; }
		}
		
		// methods
		public DalbeniaNetResourceRemoved() : base()
		{}

		public DalbeniaNetResourceRemoved(DalbeniaRemoteResource inRemoteResource) : base()
		{ remoteResource = inRemoteResource; }

		/// <summary>
		/// Calls ParseBytes itself because the parameterless base constructor used here does not
		/// parse.
		/// </summary>
		public DalbeniaNetResourceRemoved(byte[] buff) : base()
		{ ParseBytes( buff ); }

		public override void ParseBytes(byte[] buff)
		{
			base.ParseBytes(buff);
			remoteResource = new DalbeniaRemoteResource( buff, REMOTE_RESOURCE_POS );	
		}

		public override byte[] ToBytes()
		{
			// With no resource set, ToBytes returns null rather than a buffer, so callers must
			// check the result.
			byte[] rawFormat = null;

			if( remoteResource != null )
			{
 				// Example: a resource with TotalLen 10 raises msgLen to 10, the connection base
 				// adds 3 to make 13, and the final buffer is 15 bytes with the resource in offsets
 				// 5 to 14.
 				msgLen += remoteResource.TotalLen;
 				rawFormat = base.ToBytes( );
				remoteResource.PlaceBytes( rawFormat, REMOTE_RESOURCE_POS );
			}

			return rawFormat;
		}
	}
}
