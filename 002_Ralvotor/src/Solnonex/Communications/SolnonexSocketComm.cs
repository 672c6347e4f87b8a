using System;
using System.Windows.Forms;

using System.Threading;
using System.Net;
using System.Net.Sockets;

using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Solnonex.Communications
{
	public class SolnonexSocketComm : SolnonexComm
	{
		/// <summary>
		/// Polling interval in milliseconds for both the reader and the writer threads.
		/// </summary>
		const int READER_DELAY = 10;

		SolnonexSerialFactory factory = null;

		volatile bool qWriterDie = false;
		volatile bool qReaderDie = false;

		Thread writerThread = null;
		Thread readerThread = null;

		Socket sock = null;

		/// <summary>
		/// Both worker threads start here, before any connection exists. They idle until a socket
		/// is connected, and only Dispose stops them.
		/// </summary>
		public SolnonexSocketComm(SolnonexSerialConTarget target)
		{
			switch(target)
			{
				case SolnonexSerialConTarget.SolnonexModemPort:
					factory = new SolnonexMessageFactory();
					break;
				case SolnonexSerialConTarget.SolnonexPortalCard:
					factory = new SolnonexPortalMessageFactory();
					break;
				default:
					factory = new SolnonexMessageFactory();
					break;
			}

			// Create a SOLNONEX message parsed event handler.
			factory.MessageParsed += new MessageParsedHandler(this.MessageHandler);
			
			writerThread = new Thread(new ThreadStart(this.Writer));
			writerThread.Start();
			
			readerThread = new Thread(new ThreadStart(this.Reader));
			readerThread.Start();
		}

        public override void Connect(Object args)
        {
			// cast args object for parameters
			SocketConnectionArgs socConArgs = args as SocketConnectionArgs;

            if (socConArgs != null)
            {
                try
                {
					// Use the first host/ip address in the list returned.
					// Futher code needed here if we wish to attempt additional host connect attempts.
					IPAddress ipAddress = Dns.GetHostAddresses(socConArgs.host)[0];
					// The socket takes the address's family, so an IPv6 address can be reached too.
					sock = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
					// The receive timeout is half of the configured timeout, rounded up. For
					// example, 5 gives 3 and 0 means no timeout.
					sock.ReceiveTimeout = (int) Math.Ceiling(socConArgs.timeout / 2.0);
					sock.Connect(ipAddress, socConArgs.port);

					// note:
					// We use the same host as the instantiated object to send the 
					// id configuration to. So we broadcast this param below.
					FireConnected(this, new SolnonexConnectedEventArgs("TCP", socConArgs));
				}
				catch (SocketException e)
                {
					System.Console.WriteLine("Error Connecting:" + e.ToString());
					
					// see: http://support.microsoft.com/kb/q177389/
					switch (e.ErrorCode)
					{
						case 10054:		// connection reset by peer.
							Disconnect(null);
							break;

						case 10058:		// Cannot send after socket shutdown.
							Disconnect(null);
							break;

						case 10060:		// Connection timed-out.
							Disconnect(null); // close the socket.
							ErrLg.Write("Could not connect because host was down." + e.ToString());
							break;

						case 10061:		// Connection Refused.
							Disconnect(null); // close the socket.
							ErrLg.Write("Connection refused!\r\n" + e.ToString());
							break;

						case 10064:		// Host is down.
							Disconnect(null); // close the socket.
							ErrLg.Write("Could not connect because host was down." + e.ToString());
							break;

						case 10059:		// Winsock.dll Version limit reached
							break;

						case 10062:
							break;

						case 10063:		// WSAStartup cannot function at this time because the underlying system it uses to provide network services is currently unavailable.
							break;

						default:
							break;
					}
				}
			}
			else
			{
				throw (new ArgumentException("SolnonexSocketComm can only accept SocketConnectionArgs for connect."));
			}
		}

        /// <summary>
        /// This works the same as Connect, but returns a readable error for timeout, refusal or
        /// host down. It returns null on success and for every other error.
        /// </summary>
        public override string TryConnect(Object args)
        {
            string ret = null;

			// cast args object for parameters
			SocketConnectionArgs socConArgs = args as SocketConnectionArgs;

            if (socConArgs != null)
            {
                try
                {
                    // Use the first host/ip address in the list returned.
                    // Futher code needed here if we wish to attempt additional host connect attempts.
                    IPAddress ipAddress = Dns.GetHostAddresses(socConArgs.host)[0];
                    // The socket takes the address's family, so an IPv6 address can be reached too.
                    sock = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                    sock.ReceiveTimeout = (int)Math.Ceiling(socConArgs.timeout / 2.0);
                    sock.Connect(ipAddress, socConArgs.port);

                    // note:
                    // We use the same host as the instantiated object to send the 
                    // id configuration to. So we broadcast this param below.
                    FireConnected(this, new SolnonexConnectedEventArgs("TCP", socConArgs));
                }
                catch (SocketException e)
                {
                    System.Console.WriteLine("Error Connecting:" + e.ToString());

                    // see: http://support.microsoft.com/kb/q177389/
                    switch (e.ErrorCode)
                    {
                        case 10054:		// connection reset by peer.
                            Disconnect(null);
                            break;

                        case 10058:		// Cannot send after socket shutdown.
                            Disconnect(null);
                            break;

                        case 10060:		// Connection timed-out.
                            Disconnect(null); // close the socket.
                            ErrLg.Write("Could not connect because host was down." + e.ToString());
                            ret = String.Format("Could not connect because host {0}:{1} was down.",
                                                    socConArgs.host, socConArgs.port);
                            break;

                        case 10061:		// Connection Refused.
                            Disconnect(null); // close the socket.
                            ErrLg.Write("Connection refused!\r\n" + e.ToString());
                            ret = String.Format("Connection refused at {0}:{1}",
                                                    socConArgs.host, socConArgs.port);

                            break;

                        case 10064:		// Host is down.
                            Disconnect(null); // close the socket.
                            ErrLg.Write("Could not connect because host was down." + e.ToString());
                            ret = String.Format("Could not connect because host {0}:{1} was down.",
                                                     socConArgs.host, socConArgs.port);
                            break;

                        case 10059:		// Winsock.dll Version limit reached
                            break;

                        case 10062:
                            break;

                        case 10063:		// WSAStartup cannot function at this time because the underlying system it uses to provide network services is currently unavailable.
                            break;

                        default:
                            break;
                    }
                }
            }
            else
            {
                throw (new ArgumentException("SolnonexSocketComm can only accept SocketConnectionArgs for connect."));
            }

            return (ret);
        }


        /// <summary>
        /// This always raises Disconnected, even when there was no socket. The socket is dropped
        /// even if closing it fails.
        /// </summary>
        public override void Disconnect(Object args)
        {
			if(sock != null)
			{
				if (sock.Connected)
				{
					try 
					{
						sock.Shutdown(SocketShutdown.Both);
						sock.Close();
					}
					catch(Exception e)
					{
						ErrLg.Write("Error closing connection:" + e.ToString());
					}
				}
				sock = null;
			}
			FireDisconnected(this, null);
        }

		/// <summary>
		/// Each thread is signalled and joined in turn. This does not disconnect the socket.
		/// </summary>
		public override void Dispose()
		{
			qReaderDie = true;
			readerThread.Join();
			
			qWriterDie = true;
			writerThread.Join();
		}

		public override bool IsPortOpen
		{
			get
			{
				bool opened = false;
				if(sock != null)
				{
					opened = sock.Connected;
				}
				return(opened);
			}
		}

		public override void OnConnected()
		{
			base.OnConnected();
		}

		public override void OnDisconnected()
		{
			base.OnDisconnected();
		}

		/// <summary>
		/// The sequence acknowledgement goes first, then the SR acknowledgement if one is needed.
		/// Both are queued together under one lock, so the writer sends them in that order.
		/// </summary>
		private void MessageHandler(SolnonexMessage m)
		{
			// If a seq num ack is required by this port then put one in the Q
			if(m.RequireSeqAck)
			{
				// lock access to the outgoing message queue
				System.Threading.Monitor.Enter(outMsgQ);
				try
				{
					SolnonexSeqAck ackMsg = new SolnonexSeqAck(m.SequencNo);
					outMsgQ.Enqueue(ackMsg);			// Write a general seqnum ack message

					// check if the received m requires an additional SR acknowledge
					if(m is ISrAckable)
					{
						// its SR ackable so create ack sr ackmessage for it
						SrMsgAck srAckMsg = new SrMsgAck((ISrAckable)m);
						outMsgQ.Enqueue(srAckMsg);
					}
					
					// nofity anybody waiting
					System.Threading.Monitor.PulseAll(outMsgQ);
				}
				finally
				{
					//release lock
					System.Threading.Monitor.Exit(outMsgQ);
				}
			}
			// Dummy messages are still acknowledged above, but they never reach the inbound queue
			// or the listeners.
			if(!(m is SolnonexDummy))
			{
				// lock access to the incomning message queue
				System.Threading.Monitor.Enter(inMsgQ);

				try
				{
					inMsgQ.Enqueue(m);
					msgsReceived++;
				}
				finally
				{
					//release lock
					System.Threading.Monitor.Exit(inMsgQ);
				}

				// Listeners are notified after the lock is released, so their handlers cannot
				// deadlock on inMsgQ.
				FireReceive(this, null);
				FireNewMessage(this, new SolnonexMessageReceivedArgs(m));
			}
		}

		private void Writer()
		{
			while(!qWriterDie)
			{
				if ((sock != null) && (sock.Connected))
				{
					// Peek and Dequeue take the queue's lock, as MessageHandler and Send do to enqueue.
					while(outMsgQ.Count > 0)
					{
						try
						{
							// A message whose send fails is dropped, as one that cannot be framed is.
							ToSolnonexMsg m;
							lock(outMsgQ) m = (ToSolnonexMsg)outMsgQ.Peek();
							byte[] bytes = factory.ToSolnonexBytes(m);

							sock.Send(bytes);
							lock(outMsgQ) outMsgQ.Dequeue();
						}
						catch (SocketException e)
						{
							System.Console.WriteLine("Error Connecting:" + e.ToString());
							
							// see: http://support.microsoft.com/kb/q177389/
							switch (e.ErrorCode)
							{
								// Disconnect sets the socket to null; the messages still queued
								// are then dropped by the catch below.
								case 10054:		// connection reset by peer.
									Disconnect(null);
									break;

								case 10058:		// Cannot send after socket shutdown.
									Disconnect(null);
									break;

								case 10060:		// Connection timed-out.
									break;

								case 10061:		// Connection Refused.
									Disconnect(null); // close the socket.
									ErrLg.Write("Connection refused!\r\n" + e.ToString());
									break;

								case 10064:		// Host is down.
									Disconnect(null); // close the socket.
									ErrLg.Write("Could not connect because host was down." + e.ToString());
									break;

								case 10059:		// Winsock.dll Version limit reached
									break;

								case 10062:
									break;

								case 10063:		// WSAStartup cannot function at this time because the underlying system it uses to provide network services is currently unavailable.
									break;

								default:
									break;
							}
							lock(outMsgQ) if (outMsgQ.Count > 0) outMsgQ.Dequeue();
						}
						catch (Exception e)
						{
							// A message that cannot be framed or sent is dropped.
							ErrLg.Write("Message not sent:" + e.ToString());
							lock(outMsgQ) if (outMsgQ.Count > 0) outMsgQ.Dequeue();
						}
					}
				}
				Thread.Sleep(READER_DELAY);		// delay for a time before checking for more
												// messages to send
			}
		}

		private void Reader()
		{
			// Each receive gets at most 256 bytes, and the factory has to put together messages
			// that arrive split across reads.
			byte[] databuf = new byte[256];

			while(!qReaderDie)
			{
				if ((sock != null) && (sock.Connected))
				{
					try
					{
						// read while there are bytes available in the channel
						while (sock.Available != 0)
						{
							int actualBytesRead = sock.Receive(databuf);

							factory.ParseRawData(databuf, 0, actualBytesRead);
							// This counts receive calls, not bytes.
							bytesReceived++;
						}
					}
					catch (SocketException e)
					{
						System.Console.WriteLine("Error Reading:" + e.ToString());
						
						// see: http://support.microsoft.com/kb/q177389/
						switch (e.ErrorCode)
						{
							case 10054:		// Connection reset by peer.
								Disconnect(null);
								break;

							case 10058:		// Cannot send after socket shutdown.
								Disconnect(null);
								break;

							case 10060:		// Connection timed-out.
								break;

							case 10061:		// Connection Refused.
								Disconnect(null); // close the socket.
								ErrLg.Write("Connection refused!\r\n" + e.ToString());
								break;

							case 10064:		// Host is down.
								Disconnect(null); // close the socket.
								ErrLg.Write("Could not connect because host was down." + e.ToString());
								break;

							case 10059:		// Winsock.dll Version limit reached
								break;

							case 10062:
								break;

							case 10063:		// WSAStartup cannot function at this time because the underlying system it uses to provide network services is currently unavailable.
								break;

							default:
								break;
						}
					}
					catch (Exception e)
					{
						// A Disconnect on another thread closed the socket (or set it to null) meanwhile.
						ErrLg.Write("Error reading:" + e.ToString());
					}
				}
				Thread.Sleep(READER_DELAY);					// delay for a time before checking for more messages to read
			}
		}
	}

	/// <summary>
	/// Clone copies the host string and both integers, so the copy is independent of the original.
	/// </summary>
	public class SocketConnectionArgs : ICloneable
	{
		#region "Clone()"
		/// <summary>
		/// Overrided Clone method
		/// </summary>
		/// <returns>New object with same properties</returns>
		public Object Clone()
		{
			SocketConnectionArgs args = new SocketConnectionArgs();
			
			if (host != null) args.host = (string) this.host.Clone();
			args.port = port;
			args.timeout = timeout;
			return args;
		} 
		#endregion
		public string host = null;
		public int port = 0;
		public int timeout = 0;
	}

}
