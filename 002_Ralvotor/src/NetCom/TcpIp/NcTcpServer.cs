/*
 * Runs an asynchronous TCP listener that serves one request per connection and sends back the
 * response from the message factory. Start binds and listens, then posts an accept. AuthCallBack
 * takes the new socket, posts a receive on it and posts the next accept. ReceiveCallBack feeds
 * each read to the connection until a whole message is parsed. It then checks login and sequence
 * number, writes one length-prefixed reply and closes the socket. The open connections list is
 * shared by both callbacks and is always locked.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;

using Ralvotor.NetCom.Messages;

namespace Ralvotor.NetCom.TcpIp
{
	/// <summary>
	/// TCP server that accepts connections, receives a message on each
	/// and sends back the response from the message factory.
	/// </summary>
	abstract public class NcTcpServer : NcServer
	{
		/// <summary>
		/// Holds the connections that are open. The accept and receive callbacks run
		/// asynchronously, so every Add and Remove locks this list.
		/// </summary>
		private List<NcTcpConnection> connections = new List<NcTcpConnection>();
		/// <summary>
		/// Nonzero after SwitchPort chooses a different port. While it is nonzero, every reply is
		/// swapped for a port-change response. SetupAuthSocket sets it back to 0 once a listener is
		/// bound.
		/// </summary>
		public int NewPort = 0;
		/// <summary>
		/// For reactive responses
		/// This is the server socket that we're using to listen on
		/// for connections.
		/// </summary>
		private Socket acceptSocket = null; //The new socket accept infrastructure																	  
		
		/// <summary>
		/// This is the IP Address of this network adapter that we're using
		/// </summary>
		private IPAddress bindIp = null;
		/// <summary>
		/// This is the port that we're using
		/// </summary>
		private int acceptPort = 0;
		
		
		/// <summary>
		/// Support the Start/Stop code
		/// </summary>
		private bool started = false;
		
		/// <summary>
		/// When this is enabled, the server will check the number of authenticated agreements
		/// before responding and possibly send a decline.
		/// </summary>
		private bool checkKeylok = true;

		public NcTcpServer( IPAddress bindIp, int port, NcMessageFactory msgFac ) : base(msgFac)
		{
			this.bindIp = bindIp;
			this.acceptPort = port;
		}
		
		/// <summary>
		/// Records the port only. The listening socket keeps its old endpoint until Stop and then
		/// Start rebind on acceptPort. Returns false and changes nothing when the port is already
		/// the current one.
		/// </summary>
		public bool SwitchPort( int port )
		{
			bool ret = false;
			if(acceptPort != port) {
				NewPort = port;
				acceptPort = port;
				ret = true;
			} 
			return ret;
		}

		/// <summary>
		/// Starts the server
		/// </summary>
		public void Start()
		{
			// Calling Start again while the server is running does nothing.
			if( !started ) SetupAuthSocket();
		}
		
		/// <summary>
		/// Stops the server.
		/// </summary>
		public virtual void Stop()
		{
			if( started ) 
			{
				if(acceptSocket.Connected) 
				{
					acceptSocket.Disconnect(true);
				}
					acceptSocket.Close();
			}
			// Cleared even when the server was not started. The wait loop in SetupAuthSocket
			// depends on this field becoming null.
			acceptSocket        = null;
			started             = false;
		}

		
		/// <summary>
		/// Sets up the Auth connections
		/// </summary>
		private void SetupAuthSocket()
		{
			IPEndPoint localEndPoint     = new IPEndPoint(bindIp, acceptPort);
			// Polls every 10 ms until Stop has released any earlier listener, so a live socket is
			// never overwritten.
			while( acceptSocket != null) 
			{
				System.Threading.Thread.Sleep(10);
			}
			acceptSocket        = new Socket(localEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
			try
			{
				acceptSocket.Bind( localEndPoint );
				// A backlog of int.MaxValue asks the OS for the largest pending-connection queue
				// it allows.
				acceptSocket.Listen(int.MaxValue);
				acceptSocket.BeginAccept(new AsyncCallback(AuthCallBack), acceptSocket );
			}
			catch
			{
				// On a bind or listen failure the socket is closed and cleared, so a later Start
				// can retry. The exception then reaches the caller of Start.
				acceptSocket.Close();
				acceptSocket = null;
				throw;
			}
			this.NewPort = 0;
			this.started = true;
		}

		/// <summary>
		/// This is the callback for the new accept thread.  Called when
		/// we receive a packet.
		/// </summary>
		/// <param name="ar">The asynchronous result from the receipt</param>
		private void AuthCallBack(IAsyncResult ar)
		{
			try 
			{
				NcTcpConnection connection = new NcTcpConnection();
				connection.Sock = acceptSocket.EndAccept(ar);
				lock(this.connections) 
				{
					connections.Add(connection);
				}
				// The first read goes into the connection's own packet buffer, and the connection
				// itself is passed as the callback state.
				connection.Sock.BeginReceive(connection.packet, 0, connection.packet.Length, 0, new AsyncCallback(ReceiveCallBack), connection );
			} 
			catch(Exception ex)
			{				
				ErrLg.Write("Error accepting connection.  NcTcpServer.AuthCallBack:\r\n" + ex.ToString());
			}

			// Regardless of status, we need to re-setup the connection.
			try 
			{
				// The next accept is posted even when this one failed. After Stop clears
				// acceptSocket, no further accept is posted.
				if(acceptSocket != null) acceptSocket.BeginAccept(new AsyncCallback(AuthCallBack), acceptSocket);
			} 
			catch(Exception ex) 
			{
				ErrLg.Write("Error preparing connection.  NcTcpServer.AuthCallBack:\r\n" + ex.ToString());
			}
		}
		
		// The ReceiveCallBack event.  This is where the meat of the conversion 
		// happens.  Parse out the AuthRequest, and send back information.
		// After the original packet is sent, disconnect.
		private void ReceiveCallBack(IAsyncResult ar)
		{
			NcTcpConnection connection = ar.AsyncState as NcTcpConnection;

			if( connection != null ) 
			{
				try
				{
				int len = 0;
				IPEndPoint endPt = connection.Sock.RemoteEndPoint as IPEndPoint;
				
				Console.WriteLine("Polling...");
				// EndReceive returns 0 when the peer has closed. That case is logged, and the
				// socket is closed and dropped from the list.
				if( (len = connection.Sock.EndReceive(ar)) != 0 ) 
				{						
					Console.WriteLine("Reading...");
					// ProcessPacket returning false means no complete message yet, so another
					// receive is posted for the same connection.
					if( connection.ProcessPacket(len) ) 
					{
						Console.WriteLine("Processed...");
						// Login and auth requests skip the token check. Every other message needs
						// a token that IsLoggedIn accepts.
						if(connection.ReceivedMessage is NcLoginRequest || connection.ReceivedMessage is NcAuthRequest || IsLoggedIn(connection.ReceivedMessage.Token) ) 
						{
							Console.WriteLine("IsLoggedIn...");
							NcResponse resp = null;

							// Login and auth requests also skip the sequence check. Any other
							// message that fails CheckSeqNo is answered with NcSeqAck and is not
							// processed.
							if( connection.ReceivedMessage is NcLoginRequest 
								 || connection.ReceivedMessage is NcAuthRequest 
								 || this.CheckSeqNo(connection.ReceivedMessage.Token, connection.ReceivedMessage.SeqNo))
							{
								Console.WriteLine("Processing {0}...", connection.ReceivedMessage.ToString() );
								resp = msgFactory.ProcessRequest(connection.ReceivedMessage, endPt);
							}
							else
							{
								resp = new NcSeqAck();
							}
							if( resp != null )
							{
								// Echoes the request's SeqNo so the client can pair the reply with
								// its request.
								resp.SentSeqNo = connection.ReceivedMessage.SeqNo;
								byte[] outVal = MakeOutPacket(resp);
								// While a port switch is pending, the client gets the new port
								// instead of the factory's reply.
								if( NewPort > 0) outVal = MakeOutPacket(new NcPortChangingReponse(NewPort));
								connection.Sock.Send(outVal);
								Console.WriteLine("Sent Back {0}...", resp.ToString());
							}
							
							// Exactly one request is served per connection. The socket closes
							// after the reply, or with no reply when the factory returns null.
							connection.Sock.Close();
							lock( this.connections ) 
							{
								connections.Remove(connection);
							}
						} 
						else 
						{
							// No connection has logged in with this token.  Sedn a not logged in packet.
							if( !IsLoggedIn(connection.ReceivedMessage.Token)) 
							{
								this.writeErrToLog(endPt, "A client sending data to this server is currently not logged in.");
								connection.Sock.Send(MakeOutPacket(new NcNotLoggedInResponse()));								
							}							
							connection.Sock.Close();
							lock(this.connections) 
							{
								connections.Remove(connection);
							}
						}
					} 
					else 
					{
						Console.WriteLine("Looping Receive...");
						connection.Sock.BeginReceive(connection.packet, 0, connection.packet.Length, 0, new AsyncCallback(ReceiveCallBack), connection );
					}
				} 
				else 
				{
					this.writeErrToLog(endPt, "There was an error receiving data from a remote source. The data package received was empty.");
					connection.Sock.Close();
					lock(this.connections ) 
					{
						connections.Remove(connection);
					}
				}
				}
				catch(Exception ex)
				{
					ErrLg.Write("Error receiving data.  NcTcpServer.ReceiveCallBack:\r\n" + ex.ToString());
					connection.Sock.Close();
					lock(this.connections)
					{
						connections.Remove(connection);
					}
				}
			}
		}

		/// <summary>
		/// Writes the message with a timestamp and the remote address and port. When endPt is null,
		/// nothing is written.
		/// </summary>
		protected void writeErrToLog(IPEndPoint endPt, string errStr)
		{
			if( endPt != null) 
			{
				StringBuilder sbuf = new StringBuilder();
				sbuf.Append( errStr );
				sbuf.Append( System.Environment.NewLine);
				sbuf.Append( System.Environment.NewLine );
				sbuf.Append( "Time Stamp: ");
				sbuf.Append( DateTime.Now.ToShortDateString() );
				sbuf.Append( " " );
				sbuf.Append( DateTime.Now.ToShortTimeString() );
				sbuf.Append( System.Environment.NewLine);
				sbuf.Append( "Remote IP Address: " );
				sbuf.Append( endPt.Address.ToString() );
				sbuf.Append( System.Environment.NewLine);
				sbuf.Append( "Remote Port: " );
				sbuf.Append( endPt.Port.ToString() );
				ErrLg.Write( sbuf.ToString() );
			}
		}
		
		/// <summary>
		/// Frames a message as an 8-byte length written by BinaryWriter, followed by the
		/// BinaryFormatter payload. For example, a 200-byte payload gives a 208-byte packet whose
		/// first 8 bytes encode 200.
		/// </summary>
		public static byte[] MakeOutPacket(NcMessage ncm)
		{
			BinaryFormatter bformat = new BinaryFormatter();
			MemoryStream ms = new MemoryStream();
			MemoryStream tms = new MemoryStream();			
			MemoryStream msToSend = new MemoryStream();
			
			BinaryWriter bw = new BinaryWriter( tms );
			bformat.Serialize(ms, ncm);

			long outsize = ms.Length;
			bw.Write(outsize);
			msToSend.Write( tms.ToArray(), 0, (int) tms.Length );
			msToSend.Write( ms.ToArray(), 0, (int) ms.Length );
			return msToSend.ToArray();
		}
	}
}
