using System;
using System.Threading;

namespace Ralvotor.Solnonex.Communications
{
    /// <summary>
    /// The SOLNONEX Comm Class provides facilities for SOLNONEX connection management.
    /// This includes Connecting and Disconnecting, along with supproting Ping mechanisms, and
    /// Reconnecting.
    /// </summary>
    public class SolnonexManagedComm
    {
        public delegate void ConnectErrorHandler(object sender, String error);
        public event ConnectErrorHandler ConnectError;
        public event PingEventHandler PingEvent;
        protected String lastConnectErr = "";

        /// <summary>
        /// Once pingCount reaches this value while still waiting for a pong, the next timer tick
        /// drops the link instead of pinging again. With the default 5000 ms period, that is about
        /// 50 s of silence after the first ping.
        /// </summary>
        private const int MAX_PINGS = 10;
        private SolnonexComm managedConnection = null;
        private bool isMaintainedConnection = true;
        //state says whether connection state is watched
        enum ConnectionState { UnMonitored, Monitored } //device on/off
        /// <summary>
        /// Volatile because the connection watcher thread reads this flag while client calls to
        /// Connect and Disconnect write it.
        /// </summary>
        volatile ConnectionState state = ConnectionState.UnMonitored;

        //Be default the SolnonexConnectComponent supports the active ping mechanism,
        //though unless certain parameters are set by the client active ping wont
        //take place.
        private bool isActivePing = true;
        private bool isPingWhenInactive = true;

        //holds the number of milliseconds between pings
        private int msPingTime = 5000; //msec

        //Client sets the following
        private SolnonexMessage pingMessage = null;
        private Type pongType = null;

        //Timer and nested class for handling pings
        private System.Threading.Timer pingTimer = null;
        /// <summary>
        /// Shared by the timer callback and the receive path. Any received message returns it to
        /// Idle with a zero count.
        /// </summary>
        private PingState pingState = new PingState();

        //Stuff for watching the connection, if we are supposed to
        private System.Threading.Thread connectionWatcher = null;
        /// <summary>
        /// The watcher loop polls this flag every 100 ms. Setting it to true ends the thread within
        /// about one sleep, unless a Connect call is in progress.
        /// </summary>
        private volatile bool conWatcherDie = false;
        private System.Collections.Generic.List<ConnectionRestart> restarts = new System.Collections.Generic.List<ConnectionRestart>();
        private bool emailOnRestart = false;
        /// <summary>
        /// Minimum gap between the watcher's checks of isConnected while monitored.
        /// </summary>
        private int msConWatchInterval = 1000;
        private object connectionArgs = null;
        //
        private volatile bool isConnected = false;

        /// <summary>
        /// Idle means the next tick may send a fresh ping. WaitingForPong means the last ping has
        /// not yet been answered by any incoming traffic.
        /// </summary>
        enum PState { Idle, WaitingForPong }

        /// <summary>
        /// Utility private class for framing and holding the state of pings
        /// </summary>
        private class PingState
        {
            public void Reset()
            {
                pState = PState.Idle;
                pingCount = 0;
            }

            public volatile PState pState = PState.Idle;
            public volatile int pingCount = 0;
        }

        /// <summary>
        /// The Constructor takes a SolnonexComm class which the client
        /// can overload in order to process actual connections
        /// such as TCP, UDP, or DialUp
        /// </summary>
        /// <param name="managedConnection">A derivation of SolnonexComm</param>
        public SolnonexManagedComm(SolnonexComm managedConnection)
        {
            this.managedConnection = managedConnection;
            // These subscriptions are what turn the inner connection's events into ping and
            // reconnect handling. Without them the watcher would reconnect endlessly, because
            // isConnected would never become true.
            managedConnection.SolnonexNewMessage += new SolnonexNewMessageReceived(managedConnection_SolnonexNewMessage);
            managedConnection.SolnonexConnected += new SolnonexConnectedHandler(managedConnection_SolnonexConnected);
            managedConnection.SolnonexDisconnected += new SolnonexDisconnectedHandler(managedConnection_SolnonexDisconnected);

            //instantiate the ping timer object with default arguments
            SetupPingTimer();
        }

        /// <summary>
        /// The client can specify whether this instance should actively ping the other side
        /// </summary>
        public bool IsActivePing
        {
            get { return isActivePing; }
            set { isActivePing = value; }
        }

        /// <summary>
        /// The client can specify whether this instance should actively ping the other side
        /// when there is no traffic
        /// </summary>
        public bool IsPingWhenInactive
        {
            get { return isPingWhenInactive; }
            set { isPingWhenInactive = value; }
        }

        /// <summary>
        /// The client sets the interval between pings, if active ping is used,
        /// in miliseconds
        /// </summary>
        public int MsPingTime
        {
            get { return msPingTime; }
            set { msPingTime = value; }
        }

        /// <summary>
        /// The client sets the Ping Message derived from class as SolnonexMessage to be Pinged
        /// </summary>
        public SolnonexMessage PingMessage
        {
            get { return pingMessage; }
            set { pingMessage = value; }
        }

        /// <summary>
        /// The client sets the Pong Message name derived from class as SolnonexMessage to
        /// expect when pinged
        /// </summary>
        public Type PongType
        {
            get { return pongType; }
            set { pongType = value; }
        }

        /// <summary>
        /// By default, the connection is maintained, which means that it represents a 
        /// reliable datastream. The IsMaintainedConnection specifies whether the SolnonexManagedComm needs to manage 
        /// the connection with re-connections, but it also means that the connection gives no implicit indication
        /// that it has gone away.
        /// Subclasses of SolnonexManagedComm may set this to true for non-maintained connections when the medium gives implicit 
        /// indication that the connection has dropped, in which case overwritten On<Connected/Disconnected>() handlers
        /// should be called by the subclass.
        /// 
        /// (FOR BACKWARD COMPATIBLITY, DEFAULT behavior assumes no connection indication
        /// </summary>
        public bool IsMaintainedConnection
        {
            get { return isMaintainedConnection; }
            set { isMaintainedConnection = value; }
        }

        /// <summary>
        /// Space for Protocol writer to save passed in arguments, so that we can reference out when we reconnect
        /// </summary>
        public object ConnectionArguments
        {
            get { return connectionArgs; }
            set { connectionArgs = value; }
        }

        /// <summary>
        /// Peek the connection State
        /// </summary>
        public bool IsConnected
        {
            get { return isConnected; }
        }

        public SolnonexComm ManagedConnection
        {
            get { return managedConnection; }
        }

        #region private management and initialization functions

        private void managedConnection_SolnonexDisconnected(Object sender, EventArgs args)
        {
            OnDisconnected();
        }

        private void managedConnection_SolnonexConnected(Object sender, SolnonexConnectedEventArgs args)
        {
            OnConnected();
            // Stored after OnConnected, so the arguments reported by the connection replace the
            // ones passed to Connect and are used for any later reconnect.
            connectionArgs = args.connectArgs; //save connection arguments
        }

        private void managedConnection_SolnonexNewMessage(object sender, SolnonexMessageReceivedArgs args)
        {
            MessageReceived(args.Msg);
        }

        #endregion
        #region Method Members

        /// <summary>
        /// Method for the client to Connect with an argument. Encapsulates the client(app)
        /// specific handling of connection info, and forces the disconnect to go 
        /// through the ping and connection management.
        /// </summary>
        /// <param name="args">An object with connection info for derived class</param>
        public void Connect(object args)
        {
            connectionArgs = args;
            // Set before the watcher starts so its first loop already sees Monitored. The first
            // connect attempt still waits msConWatchInterval, because the watcher's last-check
            // time starts at its own start time.
            state = ConnectionState.Monitored;
            SetupConWatcher();
        }

        /// <summary>
        /// Method for the client to connect
        /// </summary>
        public void Connect()
        {
            state = ConnectionState.Monitored;
            SetupConWatcher();
        }

        /// <summary>
        /// Method for the client to disconnect with an argument. Encapsulates the client(app).
        /// specific handling of connection info and forces the disconnect to go 
        /// through the ping and connection management
        /// </summary>
        /// <param name="args">An object with connection info for derived class</param>
        public void Disconnect(object args)
        {
            state = ConnectionState.UnMonitored;
            // The timer is stopped and the watcher joined before the inner disconnect. This way
            // neither a ping tick nor the watcher can act on the connection while it is being
            // closed.
            pingTimer.Change(-1, -1);
            TearDownConWatcher();
            managedConnection.Disconnect(args);
        }

        /// <summary>
        /// Method for the client to disconnect
        /// </summary>
        public void Disconnect()
        {
            state = ConnectionState.UnMonitored;
            pingTimer.Change(-1, -1);
            TearDownConWatcher();

            // The watcher has already been joined here, so the disconnect that follows cannot
            // trigger a reconnect from it.
            managedConnection.Disconnect(null);
        }

        #endregion
        #region Protected implementation

        /// <summary>
        /// Called by the protocol processor when a message is Received over a derived comm mechanism.
        /// This really tells us that we have received something, and serves to manage the ping
        /// countdown
        /// </summary>
        /// <param name="msg">The message received</param>
        private void MessageReceived(SolnonexMessage msg)
        {
            // Any incoming message counts as proof of life, not only a pong. Pushing the timer
            // back a full period means pings are sent only after msPingTime ms with no traffic.
            if (isActivePing && isPingWhenInactive && state == ConnectionState.Monitored && pingTimer != null)
            {
                pingTimer.Change(msPingTime, msPingTime);
            }

            // Reset even when active ping is off, so a later ping sequence always starts from a
            // count of zero.
            pingState.Reset();
        }

        private void PingCallBack(Object state)
        {
            // With no ping message set by the client, active ping does not take place.
            if (pingMessage == null) return;
            Console.WriteLine("Pinging...");
            if (pingState.pState == PState.Idle) //idle means we can soo it
            {
                //send the ping
                Console.WriteLine("Idle state sending ping...");
                SendPing();
            }
            else if (pingState.pState == PState.WaitingForPong)
            {
                Console.WriteLine("No Pong!");
                // SendPing increments the count before sending. Pings 1 to 10 therefore go out on
                // successive ticks, and the tick after the tenth unanswered ping disconnects.
                if (pingState.pingCount == MAX_PINGS)
                {
                    managedConnection.Disconnect(null);
                    // Stops further ticks until OnConnected restarts the timer after a fresh
                    // connection.
                    pingTimer.Change(-1, -1);
                }
                else
                    SendPing();
            }
        }

        /// <summary>
        /// Handle the connected event by starting up ping stuff
        /// </summary>
        public virtual void OnConnected()
        {
            // Set first so the watcher thread sees the link as up and does not start a second
            // connect.
            isConnected = true;
            // a fresh link starts a fresh ping count (not the one that dropped the last link)
            pingState.Reset();
            //start pinging right away.
            if (isActivePing)
                pingTimer.Change(msPingTime * 5, msPingTime);
        }

        /// <summary>
        /// Handle the disconnected event by expiring ping timers etc.
        /// </summary>
        public virtual void OnDisconnected()
        {
            isConnected = false;
            //the client is in either a disconnected state or connecting state. In either
            //case, pinging is not required until connected
            pingTimer.Change(-1, -1);
        }

        #endregion
        #region Connection Watch stuff
        /// <summary>
        /// Support for watching the connection
        /// </summary>
        private void ConnectionWatch()
        {
            // Starting at the current time delays the first connect attempt by msConWatchInterval.
            DateTime lastCheck = DateTime.Now;

            while (!conWatcherDie)
            {
                if (state == ConnectionState.Monitored)
                {
                    if (DateTime.Now.Subtract(lastCheck).TotalMilliseconds >=
                        msConWatchInterval)
                    {
                        //need to check the connection
                        if (!isConnected)
                        {
                            //connection verified as disconnected, lets connect
                            Console.WriteLine("CW Connecting..");
                            try
                            {
                                managedConnection.Connect(connectionArgs);
                            }
                            catch (Exception ex)
                            {
                                lastConnectErr = ex.Message;
                                if (ConnectError != null)
                                {
                                    ConnectError(this, lastConnectErr);
                                }
                                // A connect exception ends the watcher thread, so no further
                                // reconnects happen until the client calls Connect again. The
                                // message stays in lastConnectErr.
                                return;
                            }

                            // Moving lastCheck one minute ahead delays the next check to at least
                            // 61 s later with the 1000 ms interval. This gives the connected event
                            // time to arrive before another attempt is made.
                            lastCheck = DateTime.Now.AddMinutes(1); //try not to connect again quickly
                        }
                        else
                            //last check showed we were connected
                            lastCheck = DateTime.Now;
                    }
                }

                // A 100 ms sleep bounds how quickly state changes and the stop flag are noticed,
                // and keeps the loop from spinning.
                Thread.Sleep(100);
            }
        }
        #endregion
        #region protected utility stuff for framing ping timers and threads etc.
        /// <summary>
        /// Protected utility function to set up the ping timer
        /// </summary>
        private void SetupPingTimer()
        {
            // Created disabled. The state object passed here is not read by PingCallBack, which
            // uses the pingState field directly.
            pingTimer = new System.Threading.Timer(new TimerCallback(PingCallBack), pingState, -1, -1);
        }

        private void SetupConWatcher()
        {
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
            if (connectionWatcher != null)
                connectionWatcher.Join();
        }

        /// <summary>
        /// Protected utility function for actually sending a ping.
        /// </summary>
        private void SendPing()
        {
            pingState.pingCount++;
            managedConnection.Send(pingMessage);
            // WaitingForPong is set after Send returns. If Send throws, the state stays as it was,
            // but the count has already been incremented.
            pingState.pState = PState.WaitingForPong;
        }
        #endregion
    }

    public class PingEventArgs : EventArgs
    {
        public bool Successful = false;

        public SolnonexMessage PongMessage = null;

        public PingEventArgs(bool successful,
                             SolnonexMessage pongMessage)
        {
            Successful = successful;
            PongMessage = pongMessage;
        }
    }

    public class ConnectionRestart
    {
        public DateTime restartTime;
        public RestartResult result;
    }
}
