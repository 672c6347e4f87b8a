/*
 * Layers dalbeNia network messages on a SolnonexMsgEngine's pass-through messages. SendNetMsg has
 * the factory split a message into parts, and sends each part as a DalbeniaPassThruSend in its own
 * synchronous Solnonex transaction that expects a SolnonexAck. Incoming pass-through messages are
 * unwrapped into parts by the factory and answered with a net ack. When the factory raises
 * NetMsgPackaged, the message is routed by category to the ack, ping or connection event. Dispose
 * unhooks from the Solnonex engine.
 */
using System;

using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Messages;
using Ralvotor.Dalbenia.Communications.Messages;
using Ralvotor.Dalbenia.Networking.Messages;

namespace Ralvotor.Dalbenia.Networking
{
	public class DalbeniaNetMsgEngine : IDisposable
	{

		public event DalbeniaNetMsgHandler			NetConnMsgReceived;
		public event DalbeniaNetMsgHandler			AckNakReceived;
		public event DalbeniaNetMsgHandler			PingMsgReceived;
		
		protected SolnonexMsgEngine						msgEngine;

		protected DalbeniaNetMsgFactory                    msgFactory;

		protected DalbeniaNetConnMgr					netConnMgr;

		/// <summary>
		/// Copied by value into the factory and connection manager at construction, so setting
		/// LocalHSID later does not change their ids.
		/// </summary>
		protected ushort                                localHSID;
		protected int                                   netTimeOutMs = 5000;
		/// <summary>
		/// Stays 0 in the shown code, so CreateTransaction passes 0 retries.
		/// </summary>
		protected int									maxNetRetries = 0;
		
		public int							NetTimeOutMs
		{
			get
			{
				return netTimeOutMs;
			}
			set
			{
				netTimeOutMs = value;
			}
		}
		
		public ushort                                		LocalHSID
		{
			get { return localHSID; }
			set { localHSID = value; }
		}
		
		public SolnonexMsgEngine				ComMsgEngine
		{
			get { return msgEngine; }
		}

		public DalbeniaNetMsgFactory				NetMsgFactory
		{
			get { return msgFactory; }
		}

		public DalbeniaNetConnMgr					NetConnMgr
		{
			get { return netConnMgr; }
		}

		public						DalbeniaNetMsgEngine	(SolnonexMsgEngine inMsgEngine, ushort inLocalHSID, string localUserName, SortableCollection<DalbeniaRemoteSite> remoteSites)
		{
			msgEngine = inMsgEngine;
			localHSID = inLocalHSID;
			msgFactory = new DalbeniaNetMsgFactory(localHSID);
			netConnMgr = new DalbeniaNetConnMgr(this, localHSID, localUserName, remoteSites);

			msgEngine.PassThruMsgReceived += new SolnonexMsgHandler(msgEngine_PassThruMsgReceived);

			msgFactory.NetMsgPackaged += new DalbeniaNetMsgPackagedEventHandler(msgFactory_NetMsgPackaged);
		}

		protected void				msgEngine_PassThruMsgReceived(object sender, SolnonexMsgEventArgs e)
		{
			DalbeniaPassThruReceive passthrumsg = e.Message as DalbeniaPassThruReceive;
			if (passthrumsg != null)
			{
				DalbeniaNetMsgPart msgPart = msgFactory.UnwrapNetMsg(passthrumsg);
				if (msgPart != null)
				{
					// Ack parts are not acked in return; otherwise two sites would ack each
					// other's acks endlessly.
					if (!msgFactory.IsAckID(msgPart.MsgID))
					{
						SendNetAck(msgPart);
					}
				}
			}
		}

		protected void				msgFactory_NetMsgPackaged(object sender, DalbeniaNetMsgPackagedEventArgs args)
		{
			if (args.Message != null)
			{
				// Categories other than these three are dropped, and events with no subscribers
				// are skipped.
				switch (args.Message.Category)
				{
					case DALBENIA_NET_MSG_CAT.NET_ACK:
						if (AckNakReceived != null)
							AckNakReceived(this, new DalbeniaNetMsgPackagedEventArgs(args.MsgHolder, args.Message));
						break;

					case DALBENIA_NET_MSG_CAT.PING:
						if (PingMsgReceived != null)
							PingMsgReceived(this, new DalbeniaNetMsgPackagedEventArgs(args.MsgHolder, args.Message));
						break;

					case DALBENIA_NET_MSG_CAT.NET_CONN:
						if (NetConnMsgReceived != null)
							NetConnMsgReceived(this, new DalbeniaNetMsgPackagedEventArgs(args.MsgHolder, args.Message));
						break;
				}
			}
		}

		public DalbeniaNetTransaction   CreateTransaction()
		{
			DalbeniaNetTransaction ret = new DalbeniaNetTransaction(this);
			// Timeout and retries are copied at creation, so later changes to NetTimeOutMs affect
			// only new transactions.
			ret.TimeOutMsPerPart = netTimeOutMs;
			ret.MaxNetRetries = maxNetRetries;
			return ret;
		}

		public void						SendNetAck(DalbeniaNetMsgPart msgPart)
		{
			if(msgPart != null)
			{
				DalbeniaNetAck netACK = new DalbeniaNetAck(msgPart);
				SendNetMsg(netACK);
			}
		}
		
		public void						SendNetMsg(DalbeniaNetMsg netMsg)
		{
			if (netMsg != null)
			{
				DalbeniaNetMsgHolder msgHolder = msgFactory.WrapNetMsg(netMsg);

				// Parts go out in ascending part-number order, the SortedList order, one blocking
				// transaction at a time. The part number is kept in Tag.
				foreach (System.Collections.Generic.KeyValuePair<int, DalbeniaNetMsgPart> pair in msgHolder.MsgParts)
				{
					DalbeniaNetMsgPart msgPart = pair.Value;
					SolnonexTransaction trans = msgEngine.CreateTransaction();

					DalbeniaPassThruSend msg = new DalbeniaPassThruSend(msgPart.ToBytes());
					//set the destination address
					msg.DestHSID = netMsg.DestHSID;
					trans.MessageToSend = msg;
					trans.Tag = pair.Key;
					trans.ExpectMessageTypes.Add(typeof(SolnonexAck));

					//do a syncronous message send
					trans.SyncronousTransact();
				}
			}


		}

		/// <summary>
		/// Detaches the serial engine handler and disposes the factory.
		/// </summary>
		public void						Dispose()
		{
			// Removing a fresh delegate works because delegates compare equal by target and
			// method. Afterwards, incoming pass-through messages are no longer acked.
			msgEngine.PassThruMsgReceived -= new SolnonexMsgHandler(msgEngine_PassThruMsgReceived);

			if (msgFactory != null)
			{
				msgFactory.Dispose();
			}
		}
	}
}
