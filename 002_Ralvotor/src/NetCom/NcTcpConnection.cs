/*
 * Rebuilds one length-prefixed request from socket reads. The caller fills packet and passes the
 * byte count to ProcessPacket, which appends those bytes to a buffer. The first 8 bytes give the
 * body length, and once enough body bytes are buffered the message is deserialized into
 * ReceivedMessage.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using Ralvotor.NetCom.Messages;

namespace Ralvotor.NetCom
{
	public class NcTcpConnection
	{
		private const int PACKET_SIZE = 256;

		public Socket Sock = null;
		private MemoryStream packetStore = null;

		public byte[] packet = new byte[PACKET_SIZE];

		private long expectSize = 0;

		public NcRequest ReceivedMessage = null;

		private bool isFinished = false;

		public NcTcpConnection()
		{
			packetStore = new MemoryStream();
		}

		public bool IsFinished
		{
			get{return isFinished;}
		}

		public bool ProcessPacket(int nbytes)
		{
			bool complete = false;
			// Zero means the 8-byte length header has not been read yet; with fewer than 8 bytes
			// buffered the method returns false and waits for more reads.
			if(expectSize == 0)
			{
				Store(nbytes);
				if(packetStore.Length >= 8)
				{
					MemoryStream psStream = new MemoryStream(packetStore.ToArray());
					BinaryReader psReader = new BinaryReader(psStream);
					expectSize = psReader.ReadInt64();
					// The header is dropped and any body bytes that arrived with it are kept; 20
					// buffered bytes leave 12.
					packetStore = new MemoryStream();
					packetStore.Write(psStream.ToArray(),8,(int)psStream.Length-8);
				}
				else
				{
					return complete;
				}
			}
			else
			{
				Store(nbytes);
			}
			if(packetStore.Length >= expectSize)
			{
				// Rewinds after the writes so deserialization starts at the first body byte.
				packetStore.Position = 0;
				BinaryFormatter bf = new BinaryFormatter();
				bf.Binder = new NcSerializationBinder();
				ReceivedMessage = bf.Deserialize(packetStore) as NcRequest;
				isFinished = complete = true;
			}
			return complete;
		}

		private void Store(int nbytes)
		{
			Store(0,nbytes);
		}

		private void Store(int start, int nbytes)
		{
			if(packet.Length >= nbytes - start)
			{
				packetStore.Write(packet,start,nbytes);
				packetStore.Flush();
			}
			else
			{
				throw new Exception("NcClientInfo.Store:Packet Overrun");
			}
		}
	}
}
