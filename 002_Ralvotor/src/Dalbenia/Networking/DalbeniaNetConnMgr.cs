namespace Ralvotor.Dalbenia.Networking
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Ralvotor.Dalbenia.Networking.Messages;

    /// <summary>
    /// Tracks live connections, hands out connection IDs for locally served connections and MIN
    /// values from a fixed range, and routes incoming connection messages to the matching
    /// connection.
    /// </summary>
    public class DalbeniaNetConnMgr
    {
        private const ushort MAX_CONN_ID = 0xff;
        private ushort connIDCount = 0;
        private DalbeniaNetMsgEngine netMsgEngine;
        private ushort localHSID;
        private DalbeniaNetConnMember localConnMember;
        /// <summary>
        /// Keyed by DalbeniaNetConn.Key, which BuildKey forms from the server HSID and the connection
        /// ID.
        /// </summary>
        private SortedList<string, DalbeniaNetConn> activeConnections = new SortedList<string, DalbeniaNetConn>();
        private SortableCollection<DalbeniaRemoteSite> remoteSites = new SortableCollection<DalbeniaRemoteSite>();
        private ArrayList usedMINs = new ArrayList();
        private bool bAutoAcceptConnection = false;
        private DalbeniaConnReqEventHandler connRequestReceived;
        /// <summary>
        /// With these defaults, MINs come from 10401 up to 10500 inclusive.
        /// </summary>
        private ushort minIDStart = 10401;
        private ushort minIDCount = 100;

        public event DalbeniaConnReqEventHandler ConnRequestReceived
        {
            // The synchronized accessors lock on the instance while the handler list changes.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.connRequestReceived += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.connRequestReceived -= value;
            }
        }

        /// <summary>
        /// The message subscription is made only here, on the engine passed in.
        /// </summary>
        public DalbeniaNetConnMgr(DalbeniaNetMsgEngine inNetMsgEngine, ushort inLocalHSID, string localUserName, SortableCollection<DalbeniaRemoteSite> inRemoteSites)
        {
            this.netMsgEngine = inNetMsgEngine;
            this.localHSID = inLocalHSID;
            this.remoteSites = inRemoteSites;
            this.localConnMember = new DalbeniaNetConnMember(inLocalHSID, localUserName);
            this.netMsgEngine.NetConnMsgReceived += new DalbeniaNetMsgHandler(this.netMsgEngine_msgReceived);
        }

        /// <summary>
        /// Joins a connection served by a remote site. The server HSID, connection ID and member
        /// list come from the request, and the local member is added to that list. A null request
        /// returns null and registers nothing.
        /// </summary>
        public DalbeniaNetConn CreateConn(DalbeniaNetConnReq connReq)
        {
            DalbeniaNetConn conn = null;
            if (connReq != null)
            {
                conn = new DalbeniaNetConn(this);
                conn.ServerURHSID = connReq.ServerHSID;
                conn.IsServedLocal = false;
                conn.ConnID = connReq.ConnID;
                conn.Members = connReq.ConnMembers;
                // Removing the connection on ConnEnded keeps activeConnections limited to live
                // connections.
                conn.ConnEnded += new EventHandler(this.conn_ConnEnded);
                conn.Members.Add(this.localConnMember.HSID, this.localConnMember);
                this.activeConnections.Add(conn.Key, conn);
            }
            return conn;
        }

        /// <summary>
        /// Opens a connection served by this site, with the local member as its first member.
        /// </summary>
        public DalbeniaNetConn CreateConn()
        {
            DalbeniaNetConn conn = new DalbeniaNetConn(this);
            conn.ServerURHSID = this.localHSID;
            conn.IsServedLocal = true;
            conn.ConnID = this.getNextConnID();
            conn.ConnEnded += new EventHandler(this.conn_ConnEnded);
            conn.Members.Add(this.localConnMember.HSID, this.localConnMember);
            this.activeConnections.Add(conn.Key, conn);
            return conn;
        }

        private void conn_ConnEnded(object sender, EventArgs e)
        {
            DalbeniaNetConn conn = sender as DalbeniaNetConn;
            if (conn != null)
            {
                this.activeConnections.Remove(conn.Key);
            }
        }

        /// <summary>
        /// Returns the lowest MIN in the range not yet used and marks it as used. Returns 0 when
        /// every MIN is taken. Nothing in this class returns a MIN to the pool.
        /// </summary>
        public ushort GetNextMIN()
        {
            ushort min = 0;
            // The sum is computed as int, so the bound does not wrap at the ushort limit.
            for (ushort i = this.minIDStart; i < (this.minIDStart + this.minIDCount); i = (ushort) (i + 1))
            {
                if (!this.usedMINs.Contains(i))
                {
                    min = i;
                    break;
                }
            }
            if (min > 0)
            {
                this.usedMINs.Add(min);
            }
            return min;
        }

        /// <summary>
        /// Counts 1 through 255, then returns 0 and starts again, skipping IDs held by live
        /// connections. For example, after 255 the next free IDs are 0, then 1.
        /// </summary>
        private ushort getNextConnID()
        {
            for (int tries = 0; tries <= MAX_CONN_ID; tries++)
            {
                if (this.connIDCount < MAX_CONN_ID)
                {
                    this.connIDCount = (ushort) (this.connIDCount + 1);
                }
                else
                {
                    this.connIDCount = 0;
                }
                if (!this.activeConnections.ContainsKey(DalbeniaNetConn.BuildKey(this.localHSID, this.connIDCount)))
                {
                    break;
                }
            }
            return this.connIDCount;
        }

        /// <summary>
        /// A message whose key matches a live connection is passed to that connection according to
        /// its type. For an unknown key, only a connection request is handled; any other message is
        /// dropped.
        /// </summary>
        private void netMsgEngine_msgReceived(object sender, DalbeniaNetMsgPackagedEventArgs e)
        {
            if (e.Message != null)
            {
                DalbeniaNetConn conn = new DalbeniaNetConn(this);
                DalbeniaNetConnMsg connMsg = e.Message as DalbeniaNetConnMsg;
                string key = DalbeniaNetConn.BuildKey(connMsg.ServerHSID, connMsg.ConnID);
                if (this.activeConnections.ContainsKey(key))
                {
                    conn = this.activeConnections[key];
                    if (e.Message is DalbeniaNetConnAddCom)
                    {
                        conn.ProcessAddCom(e.Message as DalbeniaNetConnAddCom);
                    }
                    else if (e.Message is DalbeniaNetConnAddReq)
                    {
                        conn.ProcessServerAddReq(e.Message as DalbeniaNetConnAddReq);
                    }
                    else if (e.Message is DalbeniaChatConv)
                    {
                        conn.ProcessChatConv(e.Message as DalbeniaChatConv);
                    }
                    else if (e.Message is DalbeniaNetConnRemove)
                    {
                        conn.ProcessMemberRemove(e.Message as DalbeniaNetConnRemove);
                    }
                    else if (e.Message is DalbeniaNetConnReqResp)
                    {
                        conn.ProcessReqResp(e.Message as DalbeniaNetConnReqResp, e.MsgHolder.UMID);
                    }
                    else if (e.Message is DalbeniaNetResourceIDReq)
                    {
                        conn.ProcessResourceIDReq(e.Message as DalbeniaNetResourceIDReq, e.MsgHolder.UMID);
                    }
                    else if (e.Message is DalbeniaNetResourceAdded)
                    {
                        conn.ProcessResourceAdded(e.Message as DalbeniaNetResourceAdded);
                    }
                    else if (e.Message is DalbeniaNetResourceRemoved)
                    {
                        conn.ProcessResourceRemoved(e.Message as DalbeniaNetResourceRemoved);
                    }
                }
                else if (e.Message is DalbeniaNetConnReq)
                {
                    DalbeniaNetConnReq req = e.Message as DalbeniaNetConnReq;
                    DalbeniaNetConn netConn = this.CreateConn(req);
                    // With auto-accept on, the acceptance is sent before listeners are told, and
                    // the event args report that it was already accepted.
                    if (this.bAutoAcceptConnection)
                    {
                        netConn.SendAddReqResp(true);
                    }
                    if (this.connRequestReceived != null)
                    {
                        this.connRequestReceived(this, new DalbeniaConnReqEventArgs(netConn, this.bAutoAcceptConnection));
                    }
                }
            }
        }

        public DalbeniaNetMsgEngine NetMsgEngine
        {
            get
            {
                return this.netMsgEngine;
            }
            set
            {
                this.netMsgEngine = value;
            }
        }

        public bool AutoAcceptConn
        {
            get
            {
                return this.bAutoAcceptConnection;
            }
            set
            {
                this.bAutoAcceptConnection = value;
            }
        }

        public SortableCollection<DalbeniaRemoteSite> RemoteSites
        {
            get
            {
                return this.remoteSites;
            }
            set
            {
                this.remoteSites = value;
            }
        }

        public ushort LocalHSID
        {
            get
            {
                return this.localHSID;
            }
            set
            {
                this.localHSID = value;
            }
        }

        public DalbeniaNetConnMember LocalChatMember
        {
            get
            {
                return this.localConnMember;
            }
            set
            {
                this.localConnMember = value;
            }
        }
    }
}
