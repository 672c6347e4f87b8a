using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Ralvotor.Dalbenia.Communications.Messages;
using Ralvotor.Dalbenia.Networking.Messages;

namespace Ralvotor.Dalbenia.Networking
{
	/// <summary>
	/// Manufactures an Iop Network Messages
	/// </summary>
    public class DalbeniaNetMsgFactory : IDisposable
	{
		/// <summary>
		/// Max UMID
		/// </summary>
		protected const ushort MAX_UMID = 65534; 
		
		/// <summary>
		/// Counter for the unique message ids
		/// </summary>
		protected ushort UMIDCount = 0;
		
		/// <summary>
		/// Timer that figures out which messages to remove from the table.
		/// </summary>
		protected Timer expireMsgTimer;

		/// <summary>
		/// Table of pkg messages.
		/// </summary>
		protected Hashtable packagedMessages = new Hashtable();

        protected Dictionary<int, Type> msgIDs;

		/// <summary>
		/// Event to call to tell the owner the a message is complete.
		/// </summary>
        public event DalbeniaNetMsgPackagedEventHandler NetMsgPackaged;

        /// <summary>
        /// How often to check to expire a holder wating for messages.
        /// </summary>
        protected int expirationCheckMS = 60000;
        public int ExpirationCheckMS
        {
            get { return expirationCheckMS; }
            set { expirationCheckMS = value; }
        }

        /// <summary>
        /// The local hsid
        /// </summary>
        protected ushort localHSID;
       
        /// <summary>
        /// Time to wait before a message assembly is killed
        /// </summary>
        protected int holderExpirationSec = 60;
        public int HolderExpirationSec
        {
            get { return holderExpirationSec; }
            set { holderExpirationSec = value; }
        }

        /// <summary>
        /// Constructor sets the local hsid.
        /// </summary>
        /// <param name="inLocalHSID"></param>
        public DalbeniaNetMsgFactory(ushort inLocalHSID)
        {
            localHSID = inLocalHSID;

            #region msgID to type plug in
            msgIDs = new Dictionary<int,Type>();
            
            msgIDs.Add((int)DALBENIA_NET_MSG_TYPE.NET_ACK, typeof(DalbeniaNetAck));  
            msgIDs.Add((int)DALBENIA_NET_MSG_TYPE.NET_PING, typeof(DalbeniaNetPing));
            
			msgIDs.Add((int)DALBENIA_NET_CONN_MSG_TYPE.NET_CONN_REQ, typeof(DalbeniaNetConnReq));
			msgIDs.Add((int)DALBENIA_NET_CONN_MSG_TYPE.NET_CONN_REQ_RESP, typeof(DalbeniaNetConnReqResp));
            msgIDs.Add((int)DALBENIA_NET_CONN_MSG_TYPE.NET_CONN_ADD_REQ, typeof(DalbeniaNetConnAddReq));
			msgIDs.Add((int)DALBENIA_NET_CONN_MSG_TYPE.NET_CONN_ADD_COM, typeof(DalbeniaNetConnAddCom));
			msgIDs.Add((int)DALBENIA_NET_CONN_MSG_TYPE.NET_CONN_REMOVE, typeof(DalbeniaNetConnRemove));
			msgIDs.Add((int)DALBENIA_NET_CONN_MSG_TYPE.NET_CONN_CNV, typeof(DalbeniaChatConv));
			
            msgIDs.Add((int)DALBENIA_NET_CONN_MSG_TYPE.NET_CONN_RID_REQ, typeof(DalbeniaNetResourceIDReq));
            msgIDs.Add((int)DALBENIA_NET_CONN_MSG_TYPE.NET_CONN_RID_RESP, typeof(DalbeniaNetResourceIDResp));            
            msgIDs.Add((int)DALBENIA_NET_CONN_MSG_TYPE.NET_CONN_RID_ADDED, typeof(DalbeniaNetResourceAdded));
            msgIDs.Add((int)DALBENIA_NET_CONN_MSG_TYPE.NET_CONN_RID_REMOVED, typeof(DalbeniaNetResourceRemoved));
            msgIDs.Add((int)DALBENIA_NET_CONN_MSG_TYPE.NET_CONN_REQ_LIST, typeof(DalbeniaNetConnListMsg));

            #endregion

            startExpireMsgTimer();
        }

        /// <summary>
        /// Creats the timer
		/// </summary>
	    private void startExpireMsgTimer()
        {
            stopExpireMsgTimer();
            // The same interval is used as the first delay and as the period. A change to
            // ExpirationCheckMS after construction has no effect until the timer is created again.
            expireMsgTimer = new Timer(new TimerCallback(expireMsgTimer_Tick), new object(), expirationCheckMS, expirationCheckMS);    
        }

        /// <summary>
        /// Stops the message assembly timer.
        /// </summary>
        private void stopExpireMsgTimer()
        {
            if ( expireMsgTimer != null )
            {
                expireMsgTimer.Dispose();
                expireMsgTimer = null;
            }
        }

        /// <summary>
        /// Checks to see if a message assembly needs to be expired
        /// </summary>
        /// <param name="data"></param>
        private void expireMsgTimer_Tick(object data)
        {
            // Keys are collected first and removed afterwards, because removing from a Hashtable
            // while enumerating it throws.
            ArrayList removeKeys = new ArrayList();

            /// Lock the table
			lock(packagedMessages.SyncRoot)
			{

                /// Iterate the table and get the expires keys
				foreach (DalbeniaNetMsgHolder holder in packagedMessages.Values)
				{
					TimeSpan timeSpan = DateTime.Now.Subtract(holder.CreationDT);
                    // A holder is judged by how long ago it was created, not by its last received
                    // part. A slow message can therefore expire even while parts are still
                    // arriving.
                    if (timeSpan.TotalSeconds > holderExpirationSec)
					{
						removeKeys.Add(holder.Key);
					}
				}
				foreach (string key in removeKeys)
				{
					packagedMessages.Remove(key);
				}
			}
		}

		/// <summary>
		/// Process the message pass back to caller.
		/// </summary>
		/// <param name="holder"></param>
        public void Process(DalbeniaNetMsgHolder holder)
        {
            DalbeniaNetMsg netMsg = null;

            // Take the message apart
            byte[] msgBuff = holder.ToMsgBytes();
            // A message needs at least two bytes for its big-endian ID. Shorter messages and
            // unknown IDs are dropped without raising the event.
            if (msgBuff.Length >= sizeof(ushort))
            {
                // Get the message id
                ushort msgID = ByteShift.GetUShortFromBuff(msgBuff, 0, ProcType.BigEndian);

                // Create the message
                if (msgIDs.ContainsKey(msgID))
                {
                    // Every registered type needs a public parameterless constructor for this call
                    // to work.
                    netMsg = Activator.CreateInstance(msgIDs[msgID]) as DalbeniaNetMsg;
                    netMsg.ParseBytes(msgBuff);
                    netMsg.SourceHSID = holder.SourceHSID;
                }
            }
            // Invoke the event with the created message
            if (netMsg != null)
            {
                // This throws NullReferenceException if nothing is subscribed to the event.
                NetMsgPackaged(this, new DalbeniaNetMsgPackagedEventArgs(holder, netMsg));       
            }
        }

        /// <summary>
        /// Determines if the id is that of a ack message.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool IsAckID(ushort id)
        {
            bool isAck = false;
            if (msgIDs.ContainsKey(id))
            {
                if (msgIDs[id] == typeof(DalbeniaNetAck))
                {
                    isAck = true;
                }
            }
            return isAck;
        }
		
		/// <summary>
		/// Returns the newly created message wrapper
		/// </summary>
		/// <param name="msg"></param>
		/// <returns></returns>
        public DalbeniaNetMsgHolder WrapNetMsg(DalbeniaNetMsg msg)
        {
            msg.SourceHSID = localHSID;
            // The holder takes the current UMID, and the counter moves forward afterwards.
            DalbeniaNetMsgHolder msgHolder = new DalbeniaNetMsgHolder(localHSID, UMIDCount, msg);
			
            // UMID rollover
            if ( (UMIDCount = (ushort)(UMIDCount + 1)) > MAX_UMID )
            {
                UMIDCount = 0;
            }

            return msgHolder;
        }
		
		/// <summary>
		/// Unpackage the msg.
		/// </summary>
		/// <param name="passThru"></param>
        /// <returns></returns>
        public DalbeniaNetMsgPart UnwrapNetMsg(DalbeniaPassThruReceive passThru)
		{
			DalbeniaNetMsgPart msgPart = null;

            #region Unwrap net message part, add to msg holder, package

            if (passThru != null)
            {
                //Get the piece of the message
                msgPart = new DalbeniaNetMsgPart(passThru.Payload);

                DalbeniaNetMsgHolder msgHolder;
                bool justCompleted;
                lock (packagedMessages.SyncRoot)
                {
                //Create a unique key for messaage's piece msgPart.
				msgHolder = packagedMessages[msgPart.SourceHSID.ToString() + ":" + msgPart.UMID] as DalbeniaNetMsgHolder;

                //If null then new one
                if (msgHolder == null)
                {
                    msgHolder = new DalbeniaNetMsgHolder(msgPart.SourceHSID, msgPart.UMID);
					packagedMessages.Add(msgHolder.Key, msgHolder);
                }

                bool wasComplete = msgHolder.IsMessageComplete();

                //Add msg to the holder.
                msgHolder.AddMsgPart(msgPart);

                justCompleted = !wasComplete && msgHolder.IsMessageComplete();
                }

                //If the message is complete then call the owner.
                if (justCompleted)
                {
                    // The holder is kept in the table after processing, and is removed only when
                    // it expires.
                    Process(msgHolder);
                }
            }

            #endregion  unwrap net message part

			return msgPart;
		}
		
		public void Dispose()
        {
            stopExpireMsgTimer();
        }
	}
}
