using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace Ralvotor.NetCom
{
    /// <summary>
    /// Raised with the keys of the clients dropped for silence.
    /// </summary>
    public delegate void ClientTimedOutEventHandler(object sender, List<Guid> keys);

    /// <summary>
    /// Minimal implementation of a NetCom server.
    /// </summary>
    public abstract class NcServer
    {
        /// <summary>
        /// A collection of currently connected clients.
        /// </summary>
        public Dictionary<Guid, NcClientInfo> connectedClients = new Dictionary<Guid, NcClientInfo>();
        /// <summary>
        /// A thread that checks for timed out clients in the server's client list.
        /// </summary>
        private Thread clientCheckThread = null;
        /// <summary>
        /// True to end client checking thread.
        /// </summary>
        private volatile bool clientCheckThreadDie = false;
        /// <summary>
        /// Automatic logout due to API timeout.
        /// </summary>
        public event ClientTimedOutEventHandler ClientTimedOut;
        /// <summary>
        /// Message factory.
        /// </summary>
        protected NcMessageFactory msgFactory = null;
				
        /// <summary>
        /// The default constructor.  
        /// </summary>
        /// <param name="msgFactory">The message factory to use.</param>
        public NcServer(NcMessageFactory msgFactory)
        {
            // A null factory is accepted here without checking.
            this.msgFactory = msgFactory;
        }

        /// <summary>
        /// Starts a thread that will check the last request time of all connected 
        /// clients. For clients that haven't had any recent call method calls, make sure that 
        /// they are still connected.
        /// </summary>
        public void StartClientChecking()
        {
            // Calling this again starts a second checker thread; only the newest one is tracked
            // for StopClientChecking.
            clientCheckThread = new Thread(new ThreadStart(CheckClients));
            // Background, so a running checker does not keep the process alive at exit.
            clientCheckThread.IsBackground = true;
            clientCheckThread.Start();
        }

        /// <summary>
        /// Kill the client checking thread.
        /// </summary>
        public void StopClientChecking()
        {
            if (clientCheckThread != null && clientCheckThread.IsAlive)
            {
                // Join can wait up to the 10-second sleep before the loop sees the flag.
                clientCheckThreadDie = true;
                clientCheckThread.Join();
            }
        }

        /// <summary>
        /// Add a client to the list of authenticated clients when they log in.
        /// </summary>
        /// <param name="connectingClient">The client to be added.</param>
        public bool TrackLogin(NcClientInfo connectingClient)
        {
            bool result = false;
            Guid key = Guid.NewGuid();
            connectingClient.Key = key;
            // Each login gets a fresh Guid, so the same client logging in twice gets two separate
            // entries.
            lock (connectedClients)
            {
                connectedClients.Add(key, connectingClient);
            }

            result = true;

            return result;
        }

        /// <summary>
        /// Remove a client from the list of clients when they log out.
        /// </summary>
        /// <param name="key">The client's key.</param>
        public bool TrackLogout(Guid key)
        {
            // Always returns false, whether or not the key was found.
            bool result = false;
            lock (connectedClients)
            {
                if (connectedClients.ContainsKey(key))
                {
                    connectedClients.Remove(key);
                }
            }
            return result;
        }

        public NcClientInfo GetClientInfo(Guid key)
        {
            // The indexer throws KeyNotFoundException for an unknown key.
            return connectedClients[key];
        }

        /// <summary>
        /// All client API calls, except for the Login method call, should past their guid to this method to 
        /// make sure that they are still connected. If they are still connected, this method will update their
        /// last request time.
        /// </summary>
        protected bool IsLoggedIn(Guid key)
        {
            bool result = false;

            if (connectedClients.ContainsKey(key))
            {
                result = true;
                NcClientInfo info = connectedClients[key];
                // Any accepted call refreshes LastCall, which holds off the 10-minute timeout in
                // CheckClients.
                info.LastCall = DateTime.Now;
            }

            return result;
        }

        /// <summary>
        /// This thread loops through a list of clients that are currently
        /// connected. When it encounters a client that hasn't issued any method
        /// calls in a sufficiently long time, it is removed from the currently 
        /// connected clients.
        /// </summary>
        public void CheckClients()
        {
            while (clientCheckThreadDie == false)
            {
                // Login and logout take this lock too, so they cannot change the dictionary
                // during the scan. Other members read connectedClients without it.
                lock (connectedClients)
                {
                    // Keys are collected here and removed after the scan, because removing entries
                    // while enumerating the dictionary throws.
                    List<Guid> timedOutClients = new List<Guid>();
                    foreach (Guid key in connectedClients.Keys)
                    {
                        Guid theKey = key;
                        NcClientInfo clientInfo = connectedClients[theKey];
                        TimeSpan timeSinceLastCall = DateTime.Now.Subtract(clientInfo.LastCall);

                        // Clients silent for 10 minutes or more are dropped. A null LastIPAddress
                        // skips the log entry, but the client is still removed.
                        if (timeSinceLastCall.TotalMinutes >= 10)
                        {
                            if (clientInfo.LastIPAddress != null)
                            {

                                StringBuilder sb = new StringBuilder();
                                sb.Append("A client has been automatically logged off of the system due to a communications timeout.");
                                sb.Append(Environment.NewLine);
                                sb.Append(Environment.NewLine);
                                sb.Append("IP Address: ");
                                sb.Append(clientInfo.LastIPAddress.ToString());
                                sb.Append(Environment.NewLine);
                                sb.Append("Last Communication Received At: ");
                                sb.Append(clientInfo.LastCall.ToShortDateString());
                                sb.Append(" ");
                                sb.Append(clientInfo.LastCall.ToShortTimeString());
                                TimeSpan timeSinceLastCall2 = DateTime.Now.Subtract(clientInfo.LastCall);
                                sb.Append(Environment.NewLine);
                                sb.Append(Environment.NewLine);
                                sb.Append("Time Since Last Communication: ");
                                sb.Append("(");
                                sb.Append(timeSinceLastCall2.Hours.ToString());
                                sb.Append(" Hours  ");
                                sb.Append(timeSinceLastCall2.Minutes.ToString());
                                sb.Append(" Minutes  ");
                                sb.Append(timeSinceLastCall2.Seconds.ToString());
                                sb.Append(" Seconds");
                                sb.Append(")");

                                // A match means the same address probably reconnected, so the log
                                // text says it was a reopened connection rather than a lost one.
                                bool anotherClientFoundWithSameIPAddress = false;
                                foreach (Guid checkingKey in connectedClients.Keys)
                                {
                                    if (checkingKey != theKey)
                                    {
                                        NcClientInfo checkClientInfo = (NcClientInfo)connectedClients[checkingKey];
                                        if (checkClientInfo.LastIPAddress != null && checkClientInfo.LastIPAddress.ToString() == clientInfo.LastIPAddress.ToString())
                                        {
                                            anotherClientFoundWithSameIPAddress = true;
                                            break;
                                        }
                                    }
                                }

                                sb.Append(Environment.NewLine);
                                sb.Append(Environment.NewLine);
                                sb.Append("Explanation: ");
                                sb.Append("The client has not recently communicated with the server which ");
                                sb.Append("has caused a communications timeout. ");

                                if (anotherClientFoundWithSameIPAddress)
                                {
                                    sb.Append("Currently another client is listed as having the same IP Address as this client. " );
                                    sb.Append("This most likely means that a connection to the server was closed and then reopened by ");
                                    sb.Append("a user at the same IP Address.");
                                }
                                else
                                {
                                    sb.Append("This could be due to a client that has logged off of the system ");
                                    sb.Append("or a networking error that has prevented the client from communicating with the server.");
                                }

                                ErrLg.Write(sb.ToString());

                            }
                            timedOutClients.Add(theKey);
                        }
                    }
                    foreach (Guid key in timedOutClients)
                    {
                        Guid theKey = key;
                        Console.WriteLine("Removing Client {0}", theKey.ToString());
                        connectedClients.Remove(theKey);
                    }
                    if (timedOutClients.Count > 0)
                    {
                        if (ClientTimedOut != null)
                        {
                            // Raised while the lock is held, once per pass, with every key removed
                            // in that pass.
                            ClientTimedOut(this, timedOutClients);
                        }
                    }
                }
                // A pass runs every 10 seconds, so a client is dropped between 10 minutes and
                // about 10 minutes 10 seconds after its last call.
                Thread.Sleep(10000);
            }
        }

        protected virtual bool CheckSeqNo(Guid id, int seqNo)
        {
            bool result = false;
            // A sequence number of 0 always passes without checking. Otherwise it must be strictly
            // greater than the last one seen: with current 5, 6 is accepted and stored, while 5 or
            // 4 is refused.
            if (seqNo != 0)
            {
                // An unknown client id is refused unless seqNo is 0.
                if (connectedClients.ContainsKey(id))
                {
                    NcClientInfo info = connectedClients[id];
                    if (info.CurrentSeqNo < seqNo)
                    {
                        info.CurrentSeqNo = seqNo;
                        result = true;
                    }
                }
            }
            else
            {
                result = true;
            }
            return result;
        }       
    }
}
