/*
 * Acknowledges one part of a network message. The ack is built from the received part, from raw
 * bytes, or left empty. When built from a part, it copies the part's UMID and part number and
 * addresses the ack back to the part's source HSID. Both values travel big-endian at byte offsets
 * 2 and 4.
 */
using Ralvotor.Dalbenia;
using System.Runtime;

namespace Ralvotor.Dalbenia.Networking.Messages
{
	public class DalbeniaNetAck : DalbeniaNetMsg
	{
		#region Constants
		protected const ushort UMID_POS = 2;
		protected const ushort MSG_PART_POS = 4;
		#endregion
		#region Fields
		private ushort ackdUMID;
		private ushort ackdMessagePart;
		#endregion

		#region DalbeniaNetMsg
		public override ushort MsgID
		{
			get
			{
				return (ushort)DALBENIA_NET_MSG_TYPE.NET_ACK;
			}
		}

		public override DALBENIA_NET_MSG_CAT Category
		{
			get
			{
				return DALBENIA_NET_MSG_CAT.NET_ACK;
			}
		}
		#endregion

		#region Properties
		public ushort AckdUMID
		{
			get
			{
				return ackdUMID;
			}
			set
			{
				ackdUMID = value;
			}
		}

		public ushort AckedMsgPart
		{
			get
			{
				return ackdMessagePart;
			}
			set
			{
				ackdMessagePart = value;
			}
		}
		#endregion

		public DalbeniaNetAck()
		{
		}

		public DalbeniaNetAck(DalbeniaNetMsgPart msgPart)
		{
			// A null part leaves both acknowledged values at zero and destHSID as the base left
			// it.
			if (msgPart != null)
			{
				ackdUMID = msgPart.UMID;
				ackdMessagePart = msgPart.MsgPartNumber;
				destHSID = msgPart.SourceHSID;
			}
		}

		#region Methods
		#region Constructors
		/// <summary>
		/// Constructor from a byte stream.
		/// </summary>
		/// <param name="value"></param>
		public DalbeniaNetAck(byte[] value)
			: base()
		{
			ParseBytes(value);
		}
		#endregion

		public override void ParseBytes(byte[] buff)
		{
			base.ParseBytes(buff);
			// The base parses first, then both values are read from offsets 2 and 4, the same
			// positions ToBytes writes.
			ackdUMID = ByteShift.GetUShortFromBuff(buff, UMID_POS, ProcType.BigEndian);
			ackdMessagePart = ByteShift.GetUShortFromBuff(buff, MSG_PART_POS, ProcType.BigEndian);
		}

		public override byte[] ToBytes()
		{
			// Adds 4 to msgLen, the size of the two ushorts written below, before base.ToBytes
			// builds the buffer. The increase stays in the field, so it happens again on every
			// call.
			msgLen += 4;
			byte[] rtrnBuf = base.ToBytes();
			
			ByteShift.PutUShortInBuff(rtrnBuf, UMID_POS, ackdUMID, ProcType.BigEndian);
			ByteShift.PutUShortInBuff(rtrnBuf, MSG_PART_POS, ackdMessagePart, ProcType.BigEndian);
			return rtrnBuf;
		}
		#endregion
	}
}
