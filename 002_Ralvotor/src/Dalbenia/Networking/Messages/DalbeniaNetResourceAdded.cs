/*
 * A connection-category message with ID 18 that carries one DalbeniaRemoteResource starting at
 * byte 5. Parsing lets the base read its fields and then reads the resource at that offset.
 * ToBytes adds the resource size to msgLen before the base builds the buffer, then writes the
 * resource into that buffer.
 */
namespace Ralvotor.Dalbenia.Networking.Messages
{
	public class DalbeniaNetResourceAdded : DalbeniaNetConnMsg
	{
		private const int REMOTE_RESOURCE_POS = 5;
		
		private DalbeniaRemoteResource remoteResource;
		public DalbeniaRemoteResource RemoteResource
		{
			set { remoteResource = value; }
			get { return remoteResource; }
		}
		
		public override ushort MsgID
		{
			get { return 18; }
		}

		public override DALBENIA_NET_MSG_CAT Category
		{
			get { return DALBENIA_NET_MSG_CAT.NET_CONN; }
		}
		
		public DalbeniaNetResourceAdded()
		{
		}
		
		public DalbeniaNetResourceAdded(DalbeniaRemoteResource inRemoteResource)
		{
			remoteResource = inRemoteResource;	
		}
		
		public DalbeniaNetResourceAdded(byte[] buff)
		{
			ParseBytes(buff);	
		}
		
		public override void ParseBytes(byte[] buff)
		{
			base.ParseBytes(buff);
			// The resource is always read from offset 5, right after the fields that
			// base.ParseBytes handles.
			remoteResource = new DalbeniaRemoteResource(buff, REMOTE_RESOURCE_POS);
		}
		
		public override byte[] ToBytes()
		{
			byte[] buff = null;
			if(remoteResource != null)
			{
				// msgLen is raised before base.ToBytes runs, so the base works with a length that
				// includes the resource.
				msgLen += remoteResource.TotalLen;
				buff = base.ToBytes();
				remoteResource.PlaceBytes(buff, REMOTE_RESOURCE_POS);
			}
			// Returns null when no resource is set; nothing is serialized in that case.
			return buff;
		}

	}
}
