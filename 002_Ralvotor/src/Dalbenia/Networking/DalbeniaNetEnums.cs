namespace Ralvotor.Dalbenia.Networking
{
	/// <summary>
	/// Routing category of a net message; the engine raises one event per category.
	/// </summary>
	public enum DALBENIA_NET_MSG_CAT
	{
		NET_ACK,
		PING,
		NET_CONN
	}

	/// <summary>
	/// Wire IDs of the network messages; the ping's ID 2 is fixed by DalbeniaNetPing.
	/// </summary>
	public enum DALBENIA_NET_MSG_TYPE
	{
		NET_ACK = 1,
		NET_PING = 2
	}

	/// <summary>
	/// Wire IDs of the connection messages, as the message classes state them.
	/// </summary>
	public enum DALBENIA_NET_CONN_MSG_TYPE
	{
		NET_CONN_REQ = 10,
		NET_CONN_REQ_RESP = 11,
		NET_CONN_ADD_REQ = 12,
		NET_CONN_ADD_COM = 13,
		NET_CONN_REMOVE = 14,
		NET_CONN_CNV = 15,
		NET_CONN_RID_REQ = 16,
		NET_CONN_RID_RESP = 17,
		NET_CONN_RID_ADDED = 18,
		NET_CONN_RID_REMOVED = 19,
		NET_CONN_REQ_LIST = 20
	}

	/// <summary>
	/// Text encoding of a connection, sent as a big-endian ushort in the connection request.
	/// </summary>
	public enum DALBENIA_CONNECTION_ENCODING_TYPES
	{
		ASCII,
		BIG_ENDIAN_UNICODE,
		UTF7,
		UTF8,
		UTF32
	}
}
