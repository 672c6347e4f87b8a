/*
 * Builds and parses message 14 of the connection category. Its only payload is a 16-bit HSID,
 * stored big-endian at byte offset 5, right after the header that the base class reads and writes.
 */
namespace Ralvotor.Dalbenia.Networking.Messages
{
	public class DalbeniaNetConnRemove : DalbeniaNetConnMsg
	{
		protected ushort hsidToRemove;

		public override ushort MsgID
		{
			get
			{
				return 14;
			}
		}
		public override DALBENIA_NET_MSG_CAT Category
		{
			get
			{
				return DALBENIA_NET_MSG_CAT.NET_CONN;
			}
		}
		public ushort HSIDtoRemove
		{
			get
			{
				return hsidToRemove;
			}
			set
			{
				hsidToRemove = value;
			}
		}


		#region Calcs
		public DalbeniaNetConnRemove()
		{
		}
		public DalbeniaNetConnRemove(byte[] bytes)
		{
			this.ParseBytes(bytes);
		}
		public override void ParseBytes(byte[] bytes)
		{
			base.ParseBytes (bytes);

			hsidToRemove = ByteShift.GetUShortFromBuff(bytes, 5, ProcType.BigEndian);
		}
		public override byte[] ToBytes()
		{
			// Adds the payload bytes to msgLen before the base class allocates the buffer, so the
			// buffer has room to write the HSID at offset 5.
			msgLen += 5; //4+1
			byte[] buff = base.ToBytes ();
			ByteShift.PutUShortInBuff(buff, 5, hsidToRemove, ProcType.BigEndian);
			return buff;
		}
		#endregion
	}
}
