using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Net.NetworkInformation;

using Ralvotor;
using Ralvotor.NetCom;
using Ralvotor.NetCom.Messages;
using Ralvotor.NetCom.Transactions;

namespace Ralvotor.NetCom.TcpIp
{
	/// <summary>
	/// Summary description for NcTcpClient.
	/// </summary>
	public abstract class NcTcpClient : NcClient
	{
		#region Constants
		/// <summary>
		/// A number specifying the maximum size of the buffer.
		/// </summary>
		private const int MAX_BUF_SIZE = 256;
		#endregion

		#region Members, Setters and Getters

		/// <summary>
		/// The IP address of the server.
		/// </summary>
		private IPAddress serverAddress;

		/// <summary>
		///  The port of the server.
		/// </summary>
		private int port = 0;

		/// <summary>
		/// Determines whether the Send Engine should continue to run.
		/// </summary>
		protected volatile bool sendEngineDie = false;

		/// <summary>
		/// The Thread object for the client.
		/// </summary>
		private Thread clientThread = null;

		/// <summary>
		/// Determines whether the client thread has started.
		/// </summary>
		protected bool threadStarted = false;
		
		private bool isXP = false;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the NcTcpClient class.
		/// </summary>
		public NcTcpClient()
		{
			isXP = IsXp();
		}

		/// <summary>
		/// Initializes a new instance of the NcTcpClient class.
		/// </summary>
		/// <param name="serverIp">The IP address of the server.</param>
		/// <param name="serverPort">The port of the server.</param>
		public NcTcpClient( IPAddress serverIp, int serverPort )
		{
			serverAddress = serverIp;
			port = serverPort;
			isXP = IsXp();
		}

		private bool IsXp()
		{
			bool retVal = false;

			Version vXp = Environment.OSVersion.Version;
			
			if( vXp.Major >=5 && vXp.Minor >= 1)
				retVal = true;

			return retVal;

		}
		#endregion
		#region Setters and Getters

		/// <summary>
		/// Gets the IP Address of the server.
		/// </summary>
		public IPAddress ServerAddress
		{
			get{ return serverAddress; }
			set{ serverAddress = value; }
		}

		/// <summary>
		/// Gets the port number of the server.
		/// </summary>
		public int Port
		{
			get{ return port; }
			set{ port = value; }
		}
		#endregion

		#region Starting and Stopping

		/// <summary>
		/// Starts the client.
		/// </summary>
		public virtual void Start()
		{
			if( !threadStarted )
			{
				sendEngineDie = false;

				clientThread = new Thread( new ThreadStart( SendEngine ) );
				clientThread.IsBackground = true;

				// Start the client thread.
				clientThread.Start();
			}
			else
			{
				throw new Exception( "Client already started." );
			}
		}

		/// <summary>
		/// Stops the client thread.
		/// </summary>
		public void Stop()
		{
			sendEngineDie = true;
			clientThread.Join();
			threadStarted = false;
		}
		#endregion

		#region Client Thread

		/// <summary>
		/// The engine of the TCP client.
		/// </summary>
		private void SendEngine()
		{
			byte[] buf = new byte[MAX_BUF_SIZE];
			
			BinaryFormatter bf = new BinaryFormatter();
			MemoryStream ms;
			int recSize;
			long totalBytesToRec;
			bool receivedData;
			bool badResponse;

			StringBuilder eMsg = null;

			try
			{
				threadStarted = true;

				while( !sendEngineDie )
				{
					NcTransaction transaction = null;

					// Get the next item in the queue
					lock( waitingTransactions )
					{
						if( waitingTransactions.Count > 0 )
							transaction = waitingTransactions.Dequeue();
					}

					// If the transaction is null, keep waiting
					if( transaction != null )
					{
						while( transaction.Retries < maxRetries )
						{
							ms = new MemoryStream();
							recSize = 0;
							totalBytesToRec = 0;
							receivedData = false;
							badResponse = false;

							Socket sender = new Socket( AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp );
							IPEndPoint serverEndPoint;
							serverEndPoint = new IPEndPoint( serverAddress, port );

							try
							{
								sender.Connect( serverAddress, port  );

								transaction.Request.Token = clientToken;
								transaction.Request.SeqNo = 0;

								byte[] sendBuf = NcTcpServer.MakeOutPacket( transaction.Request );

								// Send the message.
								Console.WriteLine( "Client Sending {0} bytes...", sendBuf.Length );
								sender.Send( sendBuf );

								while( !receivedData && !badResponse )
								{
									bool startNewMessage = false;
									sender.ReceiveTimeout = conTimeout;

									recSize = sender.Receive( buf );

									if( recSize != 0 )
									{
										// if this is a new message
										if( totalBytesToRec == 0 )
										{
											// a first read shorter than the size prefix is completed before the size is read
											int more;
											while( recSize < 8 && ( more = sender.Receive( buf, recSize, 8 - recSize, SocketFlags.None ) ) > 0 ) recSize += more;
											// retrive the total size of the message from the first incoming transmission
											BinaryReader tempReader = new BinaryReader( new MemoryStream( buf ) );

                                            if (!(recSize < 8))
                                            {
												totalBytesToRec = tempReader.ReadInt64();
												ms.Write( buf, 8, recSize-8);
                                            }
                                        }
										// otherwise, the next part of the response for the message already being received
										else
										{
											ms.Write( buf, 0, recSize );
										}

										ms.Flush();
									}

									// if the total bytes received equals the total bytes expected, and something was actually received
									if( ms.Length == totalBytesToRec && totalBytesToRec != 0 )
									{
										receivedData = true;
										ms.Position = 0;
										bf.Binder = new NcSerializationBinder();
										NcResponse resp = bf.Deserialize( ms ) as NcResponse;

										if( resp != null )
										{
											transaction.Response = resp;
										}
										else
										{
											eMsg = new StringBuilder();
											eMsg.Append( "An error has occurred while listening for a response from the server:" );
											eMsg.Append( Environment.NewLine );
											eMsg.Append( Environment.NewLine );
											eMsg.Append( "The response from the server was unrecognizable. " );
											eMsg.Append( "A NcResponse object could not be de-serialized from the received package." );
											
											writeTransErrToLog( transaction, serverEndPoint, eMsg.ToString(), "" );
											transaction.Retries++;
											
											badResponse = true;
										}
									}
									else if( recSize == 0 )
									{
										eMsg = new StringBuilder();
										eMsg.Append( "An error has occurred while listening for a response from the server:" );
										eMsg.Append( Environment.NewLine );
										eMsg.Append( Environment.NewLine );
										eMsg.Append( "The response from the server was empty. " );
										eMsg.Append( "No data was received in the package." );

										writeTransErrToLog( transaction, serverEndPoint, eMsg.ToString(), "" );
										transaction.Retries++;
										
										badResponse = true;
									}
								}
							}
							catch( SocketException se )
							{
								// A timeout is retried without recording an error.
								SocketErrorCodes seError = (SocketErrorCodes)se.ErrorCode;
								switch( seError )
								{
									case SocketErrorCodes.OperationWouldBlock :
									case SocketErrorCodes.ConnectionTimedOut :
										eMsg = new StringBuilder();
										eMsg.Append( "A timeout has occurred while listening for a response from the server. " );
										eMsg.Append( "Data was sent to the server but not response was received during the allotted time." );
										
										writeTransErrToLog( transaction, serverEndPoint, eMsg.ToString(), "" );
										transaction.error = null;
										transaction.Retries++;
										break;

									default :
										eMsg = new StringBuilder();
										eMsg.Append( "An unhandled exception has occurred while communicating with the server. " );
										eMsg.Append( "Because this was an error and not a timeout, the normal delay between retries will not occur. " );
										eMsg.Append( "Please read the Long Description below for more details" );

										writeTransErrToLog( transaction, serverEndPoint, eMsg.ToString(), se.ToString() );
										transaction.error = se;
										transaction.Retries++;
										break;
								}
							}
							catch( Exception e )
							{
								eMsg = new StringBuilder();
								eMsg.Append( "An unhandled exception has occurred while communicating with the server. " );
								eMsg.Append( "Because this was an error and not a timeout, the normal delay between retries will not occur. " );
								eMsg.Append( "Please read the Long Description below for more details" );

								writeTransErrToLog( transaction, serverEndPoint, eMsg.ToString(), e.ToString() );
								transaction.error = e;
								transaction.Retries++;
							}
							finally
							{
								sender.Close();
							}


							// If the transaction has finished, break
							if( transaction.State == NcTransState.Error || transaction.State == NcTransState.Complete )
							{
								break;
							}
						}

						if( transaction.State != NcTransState.Complete && transaction.Retries == maxRetries )
						{
							if( transaction.error != null )  
							{
								transaction.Incomplete( NcTransState.Error );
							}
							else
							{
								transaction.Incomplete( NcTransState.Timeout );
							}
						}

						bool getNext =  false;
						lock( waitingTransactions )
						{
							getNext =  waitingTransactions.Count > 0;
						}
					}
				  Thread.Sleep( 50 );
				}
			}
			catch( Exception e )
			{
				ErrLg.Write( e.ToString() );
			}
			finally
			{
				threadStarted = false;
			}
		}

		protected void writeTransErrToLog( NcTransaction trans, IPEndPoint endPt, string shortErr, string longDescription )
		{
			StringBuilder msg = new StringBuilder();

			if( trans != null )
			{
				msg = new StringBuilder();
				msg.Append( Environment.NewLine );
				msg.Append( shortErr );
				msg.Append( Environment.NewLine );
				msg.Append( Environment.NewLine );

				msg.Append( "Timestamp: " );
				msg.Append( DateTime.Now.ToShortDateString() );
				msg.Append( " " );
				msg.Append( DateTime.Now.ToShortTimeString() );
				msg.Append( Environment.NewLine );

				if( endPt != null )
				{
					msg.Append( "Server IP Address: " );
					msg.Append( endPt.Address.ToString() );
					msg.Append( Environment.NewLine );
					msg.Append( "Server Port: " );
					msg.Append( endPt.Port.ToString() );
				}
				msg.Append( Environment.NewLine );
				msg.Append( "Transaction Name: " );
				if( trans != null )
				{
					if( trans.Request != null )
					{
						msg.Append( trans.Request.GetType().Name );
					}
				}
				msg.Append( Environment.NewLine );

				msg.Append( "Current Attempt #: " );
				msg.Append( ( trans.Retries + 1 ).ToString() );
				msg.Append( Environment.NewLine );

				msg.Append( "Max Retries: " );
				msg.Append( maxRetries.ToString() );
				msg.Append( Environment.NewLine );

				msg.Append( "Communications Times Out After: " );
                TimeSpan ts = new TimeSpan(0, 0, 0, 0, (int)conTimeout);
				msg.Append( " (" );
				msg.Append( ts.Hours.ToString() );
				msg.Append( " Hours  " );
				msg.Append( ts.Minutes.ToString() );
				msg.Append( " Minutes  " );
				msg.Append( ts.Seconds.ToString() );
				msg.Append( " Seconds " );
				msg.Append( ts.Milliseconds.ToString() );
				msg.Append( " MS" );
				msg.Append( ")" );

				if( longDescription.Length > 0 )
				{
					msg.Append( Environment.NewLine );
					msg.Append( Environment.NewLine );
					msg.Append( "Long Description: " );
					msg.Append( longDescription );
				}
				ErrLg.Write( msg.ToString() );
			}
		}
		#endregion

	}
}
