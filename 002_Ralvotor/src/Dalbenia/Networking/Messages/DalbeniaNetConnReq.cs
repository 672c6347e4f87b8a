/*
 * Builds and parses message 10, the connection request. After the base header comes a big-endian
 * 16-bit code at offset 5 that names the text encoding. From offset 7 to the end of the buffer
 * comes a run of member records, and each record reports its own length. Parsing walks these
 * records into a list keyed by HSID. Serializing first sums the member lengths so the base class
 * sizes the buffer, then writes the encoding code and each member in key order. Two private
 * helpers map between the wire codes and Encoding objects.
 */
using System.Collections.Generic;
using System.Text;

namespace Ralvotor.Dalbenia.Networking.Messages
{
	public class DalbeniaNetConnReq : DalbeniaNetConnMsg
	{
		protected const int ENC_TYPE_LEN = 2;
		protected const int ENC_TYPE_POS = 5;
		protected const int CONN_MEMBERS_POS = 7;
		/// <summary>
		/// Keyed by HSID, so each HSID appears once and members are written in ascending HSID
		/// order.
		/// </summary>
		private SortedList<ushort, DalbeniaNetConnMember> connMembers = new SortedList<ushort, DalbeniaNetConnMember>();
		protected Encoding encodingType = Encoding.ASCII;

		public override ushort MsgID
		{
			get
			{
				return 10;
			}
		}
		public override DALBENIA_NET_MSG_CAT Category
		{
			get
			{
				return DALBENIA_NET_MSG_CAT.NET_CONN;
			}
		}
		public ushort RecipientHSID
		{
			get
			{
				return this.destHSID;
			}
			set
			{
				this.destHSID = value;
			}
		}
		public SortedList<ushort, DalbeniaNetConnMember> ConnMembers
		{
			get
			{
				return connMembers;
			}
			set
			{
				connMembers = value;
			}
		}
		public Encoding EncodingType
		{
			get
			{
				return encodingType;
			}
			set
			{
				encodingType = value;
			}
		}

		#region Calcs
		public DalbeniaNetConnReq()
		{
		}
		public DalbeniaNetConnReq (byte[] bytes)
		{
			this.ParseBytes (bytes);
		}
		public override void ParseBytes(byte[] buff)
		{
			base.ParseBytes (buff);

			//Clear the object
			connMembers = new SortedList<ushort, DalbeniaNetConnMember>();

			DALBENIA_CONNECTION_ENCODING_TYPES encType = (DALBENIA_CONNECTION_ENCODING_TYPES) ByteShift.GetUShortFromBuff(buff, ENC_TYPE_POS, ProcType.BigEndian);
			encodingType = getEncoding(encType);

			// The same offset as CONN_MEMBERS_POS, so parsing starts reading members where ToBytes
			// starts writing them.
			int pos = 7;
			while (pos < buff.Length)
			{
				DalbeniaNetConnMember connMember = new DalbeniaNetConnMember(buff, pos);
				// A member reporting a length of zero or less would leave pos unchanged and the
				// loop would never end, so parsing stops there and keeps the members read so far.
				if (connMember.TotalLen <= 0)
					break;
				pos += connMember.TotalLen;
				// When an HSID repeats, the first record is kept, but pos has already moved past
				// the duplicate's bytes.
				if (!connMembers.ContainsKey (connMember.HSID))
					connMembers.Add(connMember.HSID, connMember);
			}
		}
		public override byte[] ToBytes()
		{
			int membersLen = 0;
			foreach(KeyValuePair<ushort, DalbeniaNetConnMember> connMember in connMembers)
			{
				membersLen += connMember.Value.TotalLen;
			}
			// Two bytes for the encoding code plus every member's bytes. For example, members of
			// 10 and 12 bytes add 24 to msgLen.
			msgLen += (ushort) (ENC_TYPE_LEN + membersLen);
			byte[] buff = base.ToBytes();

			ByteShift.PutUShortInBuff(buff, ENC_TYPE_POS, (ushort) getDalbeniaEncodingTypes(encodingType), ProcType.BigEndian);

			int pos = CONN_MEMBERS_POS;
			foreach(KeyValuePair<ushort, DalbeniaNetConnMember> connMember in connMembers)
			{
				connMember.Value.PlaceBytes(buff, pos);
				pos += connMember.Value.TotalLen;
			}
			return buff;
		}

		/// <summary>
		/// Any code not listed in the switch returns null, and that null is stored in encodingType.
		/// </summary>
		private Encoding getEncoding (DALBENIA_CONNECTION_ENCODING_TYPES encType)
		{
			Encoding retEncoding = null;
			switch (encType)
			{
				case DALBENIA_CONNECTION_ENCODING_TYPES.ASCII:
					retEncoding = Encoding.ASCII;
					break;
				case DALBENIA_CONNECTION_ENCODING_TYPES.BIG_ENDIAN_UNICODE:
					retEncoding = Encoding.BigEndianUnicode;
					break;
				case DALBENIA_CONNECTION_ENCODING_TYPES.UTF7:
					retEncoding = Encoding.UTF7;
					break;
				case DALBENIA_CONNECTION_ENCODING_TYPES.UTF8:
					retEncoding = Encoding.UTF8;
					break;
				case DALBENIA_CONNECTION_ENCODING_TYPES.UTF32:
					retEncoding = Encoding.UTF32;
					break;
			}
			return retEncoding;
		}

		/// <summary>
		/// Matches on the runtime class of the Encoding, so any instance of the same class gets the
		/// same code. An unmatched class falls back to ASCII.
		/// </summary>
		private DALBENIA_CONNECTION_ENCODING_TYPES getDalbeniaEncodingTypes (Encoding encType)
		{
			DALBENIA_CONNECTION_ENCODING_TYPES retEncType = DALBENIA_CONNECTION_ENCODING_TYPES.ASCII;
			if (encType.GetType() == Encoding.ASCII.GetType())
			{
				retEncType = DALBENIA_CONNECTION_ENCODING_TYPES.ASCII;
			}
			else if (encType.GetType() == Encoding.BigEndianUnicode.GetType())
			{
				retEncType = DALBENIA_CONNECTION_ENCODING_TYPES.BIG_ENDIAN_UNICODE;
			}
			else if (encType.GetType() == Encoding.UTF7.GetType())
			{
				retEncType = DALBENIA_CONNECTION_ENCODING_TYPES.UTF7;
			}
			else if (encType.GetType() == Encoding.UTF8.GetType())
			{
				retEncType = DALBENIA_CONNECTION_ENCODING_TYPES.UTF8;
			}
			else if (encType.GetType() == Encoding.UTF32.GetType())
			{
				retEncType = DALBENIA_CONNECTION_ENCODING_TYPES.UTF32;
			}
			return retEncType;
		}
		#endregion
	}
}
