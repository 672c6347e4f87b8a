using System;
using System.Net.Sockets;
using System.IO;
using Ralvotor;

namespace Neptune_Option_Board_CPS
{
    public class SuTcpConnection
    {
        private const int PACKET_SIZE = 256;

        public Socket Sock;    // socket for already accepted connection
        public byte[] packet = new byte[PACKET_SIZE]; // storage for the UDP packet receipt
        public MemoryStream packetStore;		// the TCP buffer
        public ushort expectSize;				// the message size in payload
        public MemoryStream ReceivedMessage;	// the message processed in a tcp/ip buf
        public MemoryStream MessageFragment;	// the last message fragment if any

        /// <summary>
        /// A frame is a 2-byte length followed by that many bytes. Returns true and fills
        /// ReceivedMessage only when a whole frame is buffered.
        /// </summary>
        public bool ProcessPacket()
        {
            bool re = false;

            // With fewer than two unread bytes, or an incomplete frame, nothing is consumed and
            // false is returned.
            if ((packetStore.Length - packetStore.Position) >= 2)
            {
                expectSize = ByteShift.GetUShortFromBuff(packetStore, ByteShift.g_procType); // get the payload size
                if (expectSize <= (packetStore.Length - packetStore.Position))
                {
                    byte[] tmpbuf = new byte[expectSize];   // allocated just the right size for the next message
                    packetStore.Read(tmpbuf, 0, expectSize);

                    // For example, a prefix of 10 copies the next ten bytes. Position is left at
                    // the end after Write, so readers must rewind before decoding.
                    ReceivedMessage = new MemoryStream();
                    ReceivedMessage.Write(tmpbuf, 0, expectSize);	// load it up minus tge two bytes of payload size

                    Console.Write("<--");
                    for (int i = 0; i < expectSize; i++)
                        Console.Write(tmpbuf[i].ToString("X2") + " ");
                    Console.WriteLine();
                    re = true;
                }
                else
                {
                    packetStore.Position -= 2;      // not all of it is here yet: read the size again next time
                }
            }
            return re;
        }		// end ProcessPacket	

    }
}
