using System;


namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// This class represents one file packet in the ten file packets that are the result of
	/// an SolnonexBulkUploadRequest. Each SolnonexBulkUploadGrant will be accompanied by ten SolnonexBulkPackets
	/// which can be assembled into a complete ASCII report file.
	/// </summary>
	[Serializable]
	public class SolnonexBulkPacket : ToSolnonexMsg
	{
		private int packetNo = 0;
		private int packetLen = 0;
		private byte[] packet = null;

		public int PacketNo {
			get { return packetNo; }
			set { packetNo = value; }
		}
		
		public int PacketLen {
			get { return packetLen; }
			set { packetLen = value; }
		}
		
		public byte[] Packet {
			get { return packet; }
			set { packet = value; }
		}
		
		public SolnonexBulkPacket() : base()
		{
		}
		
		public SolnonexBulkPacket(int packetNo, int packetLen, byte[] packet) : base()
		{
			this.packetNo = packetNo;
			this.packetLen = packetLen;
			this.packet = packet;
		}
		

		/// <summary>
		/// Layout: a packet number byte, a length byte, then packetLen bytes of data. Both header
		/// values are cast to byte and keep only their low 8 bits. packet must hold at least
		/// packetLen bytes.
		/// </summary>
		public override byte[] ToSolnonexBytes() 
		{
			byte[] retV = new byte[packetLen+2];
			retV[0] = (byte) packetNo;
			retV[1] = (byte) packetLen;
			for (int lpx = 0; lpx < packetLen; lpx++) {
				retV[2+lpx] = packet[lpx];
			}
			return retV;
		}
		
		public override SolnonexMsgCategory Category
		{
			get { return SolnonexMsgCategory.Transaction; }
		}
		
		public override string MsgDescription()
		{
			return string.Format("Bulk Packet {0}, {1} bytes.", packetNo, packetLen);
		}
		
		public override string MsgTitle()
		{
			return "Bulk Packet";
		}

	}
}
