namespace Ralvotor.Dalbenia.Networking
{
    using System;
    using System.Collections.Generic;
    using Ralvotor.Dalbenia.Networking.Messages;

    /// <summary>
    /// Raised by the connection manager when a remote site asks to join a connection.
    /// </summary>
    public delegate void DalbeniaConnReqEventHandler(object sender, DalbeniaConnReqEventArgs e);

    /// <summary>
    /// One conversation between sites. The site that opened it serves it: it admits members,
    /// tells the others of each new member and hands out resource IDs. Every message of the
    /// conversation carries the server HSID and the connection ID, which together form its Key.
    /// </summary>
    public class DalbeniaNetConn
    {
        private DalbeniaNetConnMgr connMgr;
        private ushort serverURHSID;
        private bool bIsServedLocal = false;
        private ushort connID;
        private SortedList<ushort, DalbeniaNetConnMember> members = new SortedList<ushort, DalbeniaNetConnMember>();
        private SortableCollection<DalbeniaRemoteResource> remoteResources = new SortableCollection<DalbeniaRemoteResource>();

        /// <summary>
        /// Raised once this site leaves the connection or its server ends it.
        /// </summary>
        public event EventHandler ConnEnded;

        /// <summary>
        /// Raised for each conversation message of this connection.
        /// </summary>
        public event DalbeniaNetMsgHandler ChatConvReceived;

        public DalbeniaNetConn(DalbeniaNetConnMgr inConnMgr)
        {
            this.connMgr = inConnMgr;
        }

        #region Properties

        public ushort ServerURHSID
        {
            get { return this.serverURHSID; }
            set { this.serverURHSID = value; }
        }

        public bool IsServedLocal
        {
            get { return this.bIsServedLocal; }
            set { this.bIsServedLocal = value; }
        }

        public ushort ConnID
        {
            get { return this.connID; }
            set { this.connID = value; }
        }

        public SortedList<ushort, DalbeniaNetConnMember> Members
        {
            get { return this.members; }
            set { this.members = value; }
        }

        public string Key
        {
            get { return BuildKey(this.serverURHSID, this.connID); }
        }

        #endregion Properties

        /// <summary>
        /// The key of a connection, e.g. server 12 and connection 3 give "12:3".
        /// </summary>
        public static string BuildKey(ushort serverHSID, ushort connID)
        {
            return serverHSID.ToString() + ":" + connID.ToString();
        }

        /// <summary>
        /// Answers the server's request. An acceptance waits for the member and resource lists
        /// the server sends back; a refusal ends the connection here.
        /// </summary>
        public void SendAddReqResp(bool accepted)
        {
            DalbeniaNetConnReqResp resp = new DalbeniaNetConnReqResp();
            resp.ChatAccepted = accepted;
            resp.ChatMember = this.connMgr.LocalChatMember;
            this.prepare(resp, this.serverURHSID);
            if (accepted)
            {
                DalbeniaNetTransaction trans = this.connMgr.NetMsgEngine.CreateTransaction();
                trans.MsgToSend = resp;
                trans.ExpectedMsgTypes.Add(typeof(DalbeniaNetConnListMsg));
                trans.TransactionComplete += new DalbeniaNetTransEventHandler(this.listTrans_TransactionComplete);
                trans.Transact();
            }
            else
            {
                this.connMgr.NetMsgEngine.SendNetMsg(resp);
                this.endConn();
            }
        }

        private void listTrans_TransactionComplete(object sender, DalbeniaNetTransEventArgs e)
        {
            DalbeniaNetConnListMsg list = e.NetTrans.MsgReceived as DalbeniaNetConnListMsg;
            if (list != null)
            {
                foreach (KeyValuePair<ushort, DalbeniaNetConnMember> pair in list.ConnMembers)
                {
                    if (!this.members.ContainsKey(pair.Key))
                    {
                        this.members.Add(pair.Key, pair.Value);
                    }
                }
                foreach (DalbeniaRemoteResource rr in list.RemoteResources)
                {
                    this.addResource(rr);
                }
            }
            e.NetTrans.Dispose();
        }

        /// <summary>
        /// Server side: an accepted member joins; it gets the lists in answer to the message with
        /// the given UMID, and every other remote member is told of it.
        /// </summary>
        public void ProcessReqResp(DalbeniaNetConnReqResp resp, ushort umid)
        {
            if (this.bIsServedLocal && resp.ChatAccepted && resp.ChatMember != null)
            {
                DalbeniaNetConnMember newMember = resp.ChatMember;
                foreach (ushort hsid in this.members.Keys)
                {
                    if (hsid != this.connMgr.LocalHSID && hsid != newMember.HSID)
                    {
                        DalbeniaNetConnAddCom addCom = new DalbeniaNetConnAddCom();
                        addCom.ConnMembersToAdd.Add(newMember.HSID, newMember);
                        this.prepare(addCom, hsid);
                        this.connMgr.NetMsgEngine.SendNetMsg(addCom);
                    }
                }
                if (!this.members.ContainsKey(newMember.HSID))
                {
                    this.members.Add(newMember.HSID, newMember);
                }

                DalbeniaNetConnListMsg list = new DalbeniaNetConnListMsg();
                list.RespToUMID = umid;
                foreach (KeyValuePair<ushort, DalbeniaNetConnMember> pair in this.members)
                {
                    list.ConnMembers.Add(pair.Key, pair.Value);
                }
                foreach (DalbeniaRemoteResource rr in this.remoteResources)
                {
                    list.RemoteResources.Add(rr);
                }
                this.prepare(list, resp.SourceHSID);
                this.connMgr.NetMsgEngine.SendNetMsg(list);
            }
        }

        /// <summary>
        /// Server side: a member asks to bring another site in; that site gets a request.
        /// </summary>
        public void ProcessServerAddReq(DalbeniaNetConnAddReq addReq)
        {
            if (this.bIsServedLocal && !this.members.ContainsKey(addReq.HSIDToAdd))
            {
                DalbeniaNetConnReq req = new DalbeniaNetConnReq();
                foreach (KeyValuePair<ushort, DalbeniaNetConnMember> pair in this.members)
                {
                    req.ConnMembers.Add(pair.Key, pair.Value);
                }
                this.prepare(req, addReq.HSIDToAdd);
                this.connMgr.NetMsgEngine.SendNetMsg(req);
            }
        }

        public void ProcessAddCom(DalbeniaNetConnAddCom addCom)
        {
            foreach (KeyValuePair<ushort, DalbeniaNetConnMember> pair in addCom.ConnMembersToAdd)
            {
                if (!this.members.ContainsKey(pair.Key))
                {
                    this.members.Add(pair.Key, pair.Value);
                }
            }
        }

        /// <summary>
        /// The member leaves; the connection ends here when this site or the server is the one
        /// removed.
        /// </summary>
        public void ProcessMemberRemove(DalbeniaNetConnRemove remove)
        {
            this.members.Remove(remove.HSIDtoRemove);
            if (remove.HSIDtoRemove == this.connMgr.LocalHSID || remove.HSIDtoRemove == this.serverURHSID)
            {
                this.endConn();
            }
        }

        public void ProcessChatConv(DalbeniaChatConv chatConv)
        {
            if (this.ChatConvReceived != null)
            {
                this.ChatConvReceived(this, new DalbeniaNetMsgPackagedEventArgs(null, chatConv));
            }
        }

        /// <summary>
        /// Server side: gives the asking site's resource the next free MIN, in answer to the
        /// message with the given UMID.
        /// </summary>
        public void ProcessResourceIDReq(DalbeniaNetResourceIDReq idReq, ushort umid)
        {
            if (this.bIsServedLocal && idReq.NetAddress != null)
            {
                DalbeniaRemoteResource rr = new DalbeniaRemoteResource();
                rr.URHSID = idReq.SourceHSID;
                rr.NetAddress = idReq.NetAddress;
                rr.MIN = this.connMgr.GetNextMIN();
                this.addResource(rr);

                DalbeniaNetResourceIDResp idResp = new DalbeniaNetResourceIDResp(rr);
                idResp.RespToUMID = umid;
                this.prepare(idResp, idReq.SourceHSID);
                this.connMgr.NetMsgEngine.SendNetMsg(idResp);
            }
        }

        public void ProcessResourceAdded(DalbeniaNetResourceAdded added)
        {
            if (added.RemoteResource != null)
            {
                this.addResource(added.RemoteResource);
            }
        }

        public void ProcessResourceRemoved(DalbeniaNetResourceRemoved removed)
        {
            if (removed.RemoteResource != null)
            {
                DalbeniaRemoteResource rr = this.remoteResources.Find(DalbeniaRemoteResource.MIN_PROPERTY_NAME, removed.RemoteResource.MIN);
                if (rr != null)
                {
                    this.remoteResources.Remove(rr);
                }
            }
        }

        /// <summary>
        /// Resources are known by their MIN; a second one with the same MIN is not added.
        /// </summary>
        private void addResource(DalbeniaRemoteResource rr)
        {
            if (this.remoteResources.Find(DalbeniaRemoteResource.MIN_PROPERTY_NAME, rr.MIN) == null)
            {
                this.remoteResources.Add(rr);
            }
        }

        private void prepare(DalbeniaNetConnMsg msg, ushort destHSID)
        {
            msg.ServerHSID = this.serverURHSID;
            msg.ConnID = this.connID;
            msg.DestHSID = destHSID;
        }

        private void endConn()
        {
            if (this.ConnEnded != null)
            {
                this.ConnEnded(this, EventArgs.Empty);
            }
        }
    }
}
