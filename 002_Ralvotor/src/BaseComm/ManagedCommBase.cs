/*
 * Keeps a CommBase link up by reconnecting it from a background watcher thread. Connect stores the
 * arguments, marks the link as monitored and starts the watcher. Disconnect stops monitoring,
 * joins the watcher and only then closes the link. The wrapped connection's connect and disconnect
 * events set isConnected, which the watcher polls every 100 ms to decide whether to call Connect
 * again. Failed attempts are reported through ConnectError with the exception message.
 */
using System;
using System.Threading;


using Ralvotor.Solnonex.Communications;
using System.Collections.Generic;


namespace Ralvotor.BaseComm
{
	public class ManagedCommBase
	{
		/// <summary>
		/// The watcher thread reads this while Connect and Disconnect write it from callers'
		/// threads, hence volatile. The watcher only tries to connect while it is Monitored.
		/// </summary>
		protected volatile ManagedCommBase.ConnectionState state = ManagedCommBase.ConnectionState.UnMonitored;
		protected Thread connectionWatcher = null;
		protected volatile bool conWatcherDie = false;
		protected List<ConnectionRestart> restarts = new List<ConnectionRestart>();
		protected bool emailOnRestart = false;
		/// <summary>
		/// Minimum milliseconds between watcher checks. Each connect attempt also pushes the next
		/// one back by a further minute.
		/// </summary>
		protected int msConWatchInterval = 1000;
		protected object connectionArgs = null;

		protected string lastConnectErr = "";

		public ManagedCommBase(CommBase managedConnection)
		{
			this.managedConnection = managedConnection;
			managedConnection.CommNewMessage += new Ralvotor.BaseComm.CommBase.CommNewMessageReceived(managedConnection_CommNewMessage);
			managedConnection.CommConnected += new Ralvotor.BaseComm.CommBase.CommConnectedHandler(managedConnection_CommConnected);
			managedConnection.CommDisconnected += new Ralvotor.BaseComm.CommBase.CommDisconnectedHandler(managedConnection_CommDisconnected);
		}

		public event					ManagedCommBase.ConnectErrorHandler ConnectError;
		protected CommBase				managedConnection = null;
		protected bool					isMaintainedConnection = true;

		protected volatile bool			isConnected = false;

		public bool				IsMaintainedConnection
		{
			get { return isMaintainedConnection; }
			set { isMaintainedConnection = value; }
		}

		public object				ConnectionArguments
		{
			set { this.connectionArgs = value; }
			get { return this.connectionArgs; }
		}

		public bool IsConnected
		{
			get { return this.isConnected; }
		}

		public CommBase ManagedConnection
		{
			get { return this.managedConnection; }
		}

		private void managedConnection_CommDisconnected(object sender, EventArgs args)
		{
			OnDisconnected();

		}

		private void managedConnection_CommConnected(object sender, CommConnectedEventArgs args)
		{
			OnConnected();
			// Later reconnects by the watcher reuse these arguments, replacing any that were
			// passed to Connect.
			connectionArgs = args.connectArgs;
		}
			
		private void managedConnection_CommNewMessage(object sender, CommMessageReceivedArgs args)
		{
			MessageReceived(args.Msg);
		}
		
		/// <summary>
		/// Each call starts a new watcher thread after stopping any earlier one.
		/// </summary>
		public void Connect(object args)
		{
			connectionArgs = args;
			state = ManagedCommBase.ConnectionState.Monitored;
			SetupConWatcher();
		}

		public void Connect()
		{
			state = ManagedCommBase.ConnectionState.Monitored;
			SetupConWatcher();
		}

		public void Disconnect(object args)
		{
			// Monitoring is switched off and the watcher joined before the link is closed, so the
			// watcher cannot reconnect it afterwards.
			state = ManagedCommBase.ConnectionState.UnMonitored;
			TearDownConWatcher();
			managedConnection.Disconnect(args);
			
		}

		public void Disconnect()
		{
			state = ManagedCommBase.ConnectionState.UnMonitored;
			TearDownConWatcher();
			managedConnection.Disconnect(null);
		}

		protected void MessageReceived(CommMsgBase msg)
		{
		}

		/// <summary>
		/// Overrides should call the base so isConnected is set; otherwise the watcher keeps
		/// treating the link as down and retries.
		/// </summary>
		public virtual void OnConnected()
		{
			isConnected = true;
		}

		public virtual void OnDisconnected()
		{
			isConnected = false;
		}

		
		private void ConnectionWatch()
		{
			DateTime lastConnect = System.DateTime.Now;

			while (!conWatcherDie)
			{
				if (state == ManagedCommBase.ConnectionState.Monitored)
				{
					// After any attempt, lastConnect is set a minute ahead, so ts stays negative
					// for that minute. With the 1000 ms interval, an attempt at t=0 is followed by
					// the next at about t=61 s. While connected, lastConnect is reset every
					// second, so the first retry after a drop comes within about a second.
					TimeSpan ts = DateTime.Now.Subtract(lastConnect);
					if (ts.TotalMilliseconds >= msConWatchInterval)
					{
						if(!isConnected)
						{
							System.Console.WriteLine("CW Connecting..");
							try
							{
								managedConnection.Connect(connectionArgs);
							}
							catch (Exception e)
							{
								this.lastConnectErr = e.Message;
								if(ConnectError != null)
								{
									ConnectError(this, this.lastConnectErr);
								}
							}
							finally
							{
								lastConnect = System.DateTime.Now.AddMinutes(1);
							}
						}
						else
						{
							lastConnect = System.DateTime.Now;
						}
					}
				}
				System.Threading.Thread.Sleep(100);
			}
		}

		private void SetupConWatcher()
		{
			// A watcher that calls this on its own thread is not joined, since a thread cannot
			// wait for itself.
			if (connectionWatcher != null && connectionWatcher.IsAlive && connectionWatcher != Thread.CurrentThread)
				TearDownConWatcher();
			conWatcherDie = false;
			connectionWatcher = new Thread(ConnectionWatch);
			connectionWatcher.IsBackground = true;
			connectionWatcher.Start();
		}

		private void TearDownConWatcher()
		{
			conWatcherDie = true;
			// Join blocks until the loop sees the flag, which can take up to its 100 ms sleep plus
			// any Connect call in progress.
			if(connectionWatcher != null)
				connectionWatcher.Join();
		}

		protected enum ConnectionState : int
		{
			UnMonitored = 0,
			Monitored = 1
		}
		
		public delegate void ConnectErrorHandler(object sender, string error);
	}

	public class ConnectionRestart
	{
		public DateTime restartTime;
		public RestartResult result;
	}
}
