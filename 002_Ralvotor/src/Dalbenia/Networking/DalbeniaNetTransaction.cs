/*
 * Sends one DALBENIA network message as numbered parts over the serial communications engine and
 * tracks it until a reply, a full set of network acks, a serial failure or a net timeout ends it.
 * Transact wraps the message into parts and runs one serial transaction per part. Each serial
 * completion marks its part as com-acked, and once all are, a net timer starts. Network acks from
 * the engine mark parts net-acked, and a reply of an expected type answering the wrapper's UMID
 * finishes the transaction, while the timer resends everything up to MaxNetRetries times. Every
 * ending sets Description and the status flags before raising TransactionComplete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Messages;
using Ralvotor.Dalbenia.Communications.Messages;
using Ralvotor.Dalbenia.Networking.Messages;
using System.Threading;

namespace Ralvotor.Dalbenia.Networking
{
	/// <summary>
	/// Provides for a single transaction involving DALBENIA messages.
	/// </summary>
	public class DalbeniaNetTransaction : IDisposable
	{
		/// <summary>
		/// Reply types awaited; when empty, the transaction completes as soon as every part is
		/// net-acked.
		/// </summary>
		protected ArrayList expectedMsgTypes = new ArrayList();
		protected DalbeniaNetMsgEngine netMsgEngine;
		protected DalbeniaNetMsg msgToSend;
		protected DalbeniaNetMsg msgReceived;
		/// <summary>
		/// Net timer, created only after every part is com-acked and cleared through disposeTimer.
		/// </summary>
		protected Timer tmr;
		/// <summary>
		/// Multiplied by the part count to give the net timeout.
		/// </summary>
		protected int timeOutMsPerPart = 5000;
		protected int netRetries = 0;
		protected int maxNetRetries = 0;
		protected DalbeniaNetMsgHolder partsHolder;
		protected string description = "";
		protected bool bIsComNak = false;
		protected bool bIsComTimeout = false; 
		protected bool bIsNetTimeout = false;
		protected bool bIsComplete = false;

		public event DalbeniaNetTransEventHandler TransactionComplete;
		
		public int TimeOutMsPerPart
		{
			get { return timeOutMsPerPart; }
			set { timeOutMsPerPart = value; }
		}

		public int MaxNetRetries
		{
			get { return maxNetRetries; }
			set { maxNetRetries = value; }
		}		
		
		public string Description
		{
			get { return description; }
		}

		public bool IsComNak
		{
			get { return bIsComNak; }
		}

		public bool IsComTimeout
		{
			get { return bIsComTimeout; }
		}

		public bool IsNetTimeout
		{
			get { return bIsNetTimeout; }
		}

		public bool IsComplete
		{
			get { return bIsComplete; }
		}

		public bool IsSuccess
		{
			// True only when the transaction has ended with none of the three failure flags set.
			get { return !(bIsComNak | bIsComTimeout | bIsNetTimeout) & bIsComplete; }
		}

		public DalbeniaNetMsg MsgToSend
		{
			get { return msgToSend; }
			set { msgToSend = value; }
		}

		public DalbeniaNetMsg MsgReceived
		{
			get { return msgReceived; }
		}

		public ArrayList ExpectedMsgTypes
		{
			get { return expectedMsgTypes; }
			set { expectedMsgTypes = value; }
		}

		public DalbeniaNetTransaction(DalbeniaNetMsgEngine inNetMsgEngine)
		{
			netMsgEngine = inNetMsgEngine;
		}

		public void Transact()
		{
			try
			{
				if (msgToSend != null)
				{
					DalbeniaNetMsgFactory netMsgFactory = netMsgEngine.NetMsgFactory;
					// Each call wraps the message again, so a retry replaces the parts and their
					// ack state.
					this.partsHolder = netMsgFactory.WrapNetMsg(this.msgToSend);
					// Hooks are attached before any part is sent, so an ack or reply that arrives
					// quickly still reaches this transaction.
					hookupAckEvent();
					hookupExpectedMsgEvents();
					DalbeniaNetMsgPart msgPart;
					SolnonexTransaction comTrans;
					// This local shadows the msgToSend field, which the rest of the class reaches
					// through this.
					DalbeniaPassThruSend msgToSend;
					foreach(KeyValuePair<int, DalbeniaNetMsgPart>kvp in this.partsHolder.MsgParts)
					{
						msgPart = kvp.Value;
						comTrans = netMsgEngine.ComMsgEngine.CreateTransaction();
						msgToSend = new DalbeniaPassThruSend(msgPart.ToBytes());
						msgToSend.DestHSID = msgPart.DestHSID;
						comTrans.MessageToSend = msgToSend;
						// The part's key travels in Tag so comTrans_TransactionComplete can find
						// the part again.
						comTrans.Tag = kvp.Key;
						comTrans.ExpectMessageTypes.Add(typeof(SolnonexAck));
						comTrans.TransactionComplete += new SolnonexTransactionEventHandler(this.comTrans_TransactionComplete);
						comTrans.SyncronousTransact();
					}
				}
			}
			catch(Exception e)
			{
				ErrLg.Write(e.ToString());
				// Logged, then rethrown to the caller, or to tmr_Tick on a retry.
				throw;
			}
		}

		protected void comTrans_TransactionComplete(object sender, SolnonexTransactionEventArgs args)
		{
			if (args.SolnonexTransaction != null)
			{
				// Detached first so each serial transaction reports to this handler only once.
				args.SolnonexTransaction.TransactionComplete -= new SolnonexTransactionEventHandler(this.comTrans_TransactionComplete);
				if (args.SolnonexTransaction.IsSuccess)
				{
					if (!this.bIsComplete)
					{
						int key = (int)args.SolnonexTransaction.Tag;
						DalbeniaNetMsgPart value = null;
						if (this.partsHolder.MsgParts.TryGetValue(key, out value))
						{
							value.IsComAcked = true;
						}
						// The net timer starts only once the serial link has acked every part, not
						// after the first.
						if (this.partsHolder.IsAllPartsComAcked())
						{
							// Example: three parts at the default 5000 ms give a 15000 ms net
							// timeout.
							int netTimeOutMs = this.timeOutMsPerPart * this.partsHolder.MsgParts.Count;
							// Period equals due time, but tmr_Tick disposes the timer first, so
							// each tick either ends the transaction or resends and waits for a new
							// timer.
							this.tmr = new Timer(new TimerCallback(this.tmr_Tick), new object(), netTimeOutMs, netTimeOutMs);
						}
					}
				}
				else if (!this.bIsComplete)
				{
					// Only the first failed part ends the transaction. The later parts are already
					// queued on the serial engine and still go out.
					this.description = "Serial Communications: " + args.SolnonexTransaction.Description;
					this.bIsComNak = args.SolnonexTransaction.IsNak || args.SolnonexTransaction.IsNetNak;
					this.bIsComTimeout = args.SolnonexTransaction.IsTimeout;
					this.unHookAckEvent();
					this.unhookExpectedMsgEvents();
					this.bIsComplete = true;
					this.raiseTransComplete();
				}
			}
		}

		private void tmr_Tick(object data)
		{
			try
			{
				this.disposeTimer();
				// Post-increment: with MaxNetRetries 2, the ticks seeing counts 0 and 1 resend and
				// the third ends with Net Timeout; with the default 0, the first tick ends it.
				if (this.netRetries++ >= this.maxNetRetries)
				{
					this.description = "Net Timeout";
					this.unHookAckEvent();
					this.unhookExpectedMsgEvents();
					this.bIsNetTimeout = true;
					this.bIsComplete = true;
					this.raiseTransComplete();
				}
				else
				{
					// A retry rewraps and resends every part and hooks the ack and reply events
					// again, so the old hooks go first.
					this.unHookAckEvent();
					this.unhookExpectedMsgEvents();
					this.Transact();
				}
			}
			catch (Exception e)
			{
				// Logged only: an exception leaving a thread-pool callback would end the process.
				ErrLg.Write(e.ToString());
			}
		}
		
		private void disposeTimer()
		{
			if (this.tmr != null)
			{
				this.tmr.Dispose();
				this.tmr = null;
			}
		}

		protected void raiseTransComplete()
		{
			if (this.TransactionComplete != null)
			{
				// Handlers get this transaction and can read IsSuccess, Description and
				// MsgReceived.
				this.TransactionComplete(this, new DalbeniaNetTransEventArgs(this));
			}
		}

		protected void hookupAckEvent()
		{
			if (this.netMsgEngine != null)
			{
				this.netMsgEngine.AckNakReceived += new DalbeniaNetMsgHandler(this.netMsgEngine_AckNakReceived);
			}
		}

		protected void unHookAckEvent()
		{
			if (this.netMsgEngine != null)
			{
				this.netMsgEngine.AckNakReceived -= new DalbeniaNetMsgHandler(this.netMsgEngine_AckNakReceived);
			}
		}
		
		protected void hookupExpectedMsgEvents()
		{
			bool bHookedExpectedCat = false;
			if (this.expectedMsgTypes != null)
			{
				DalbeniaNetMsg netMsg;
				foreach(Type retMsgType in this.expectedMsgTypes)
				{
					// Each expected type is created only to read its Category, so it needs a
					// public parameterless constructor, and types not deriving from DalbeniaNetMsg
					// are skipped.
					netMsg = Activator.CreateInstance(retMsgType) as DalbeniaNetMsg;
					if (netMsg != null)
					{
						// The flag keeps several NET_CONN types from attaching the same handler
						// more than once per call.
						if (netMsg.Category == DALBENIA_NET_MSG_CAT.NET_CONN && !bHookedExpectedCat)
						{
							this.netMsgEngine.NetConnMsgReceived += new DalbeniaNetMsgHandler(this.netMsgEngine_NetConnMsgReceived);
							bHookedExpectedCat = true;
						}
					}
				}
			}
		}
		
		protected void unhookExpectedMsgEvents()
		{
			if (this.expectedMsgTypes != null)
			{
				DalbeniaNetMsg netMsg;
				foreach(Type retMsgType in this.expectedMsgTypes)
				{
					netMsg = Activator.CreateInstance(retMsgType) as DalbeniaNetMsg;
					if (netMsg != null)
					{
						if (netMsg.Category == DALBENIA_NET_MSG_CAT.NET_CONN)
						{
							// Removing a handler that is not attached leaves the event unchanged.
							this.netMsgEngine.NetConnMsgReceived -= new DalbeniaNetMsgHandler(this.netMsgEngine_NetConnMsgReceived);
						}
					}
				}
			}
		}
		
		private void netMsgEngine_NetConnMsgReceived(object sender, DalbeniaNetMsgPackagedEventArgs e)
		{
			if (e.Message != null)
			{
				if (this.expectedMsgTypes != null)
				{
					if (this.expectedMsgTypes.Count > 0)
					{
						if (this.expectedMsgTypes.Contains(e.Message.GetType()))
						{
							IRespondToNetMsgs respMsg = e.Message as IRespondToNetMsgs;
							if (respMsg != null)
							{
								// A reply counts only when it answers this wrapper's UMID, so
								// same-typed replies to other transactions are ignored.
								if (this.partsHolder.UMID == respMsg.RespToUMID)
								{
									this.msgReceived = e.Message;
									this.disposeTimer();
									this.unhookExpectedMsgEvents();
									this.description = "Net Msg Completed";
									this.bIsComplete = true;
									this.raiseTransComplete();
								}
							}
						}
					}
				}
			}
		}
		
		protected void netMsgEngine_AckNakReceived(object sender, DalbeniaNetMsgPackagedEventArgs e)
		{
			DalbeniaNetAck ack = e.Message as DalbeniaNetAck;
			if (ack != null)
			{
				if (this.msgToSend != null)
				{
					DalbeniaNetMsgPart msgPart = null;
					// AckedMsgPart picks the part, and the UMID check rejects an ack for another
					// message that reuses the part number.
					if(this.partsHolder.MsgParts.TryGetValue((int)ack.AckedMsgPart, out msgPart))
					{
						if (ack.AckdUMID == msgPart.UMID)
						{
							msgPart.IsNetAcked = true;
						}
					}

					// Checked on every ack, even one that matched no part, so a repeated last ack
					// can conclude the transaction again.
					if (this.partsHolder.IsAllPartsNetAcked())
					{
						this.unHookAckEvent();
						// if there are multiple parts being sent, and none are to be answered,
						// the transaction is concluded
						if (this.expectedMsgTypes.Count == 0)
						{
							this.disposeTimer();
							this.description = "Net Msg Completed";
							this.bIsComplete = true;
							this.raiseTransComplete();
						} 
					}
				}
			}
		}
		
		/// <summary>
		/// Only stops the timer. Engine event handlers stay attached until the transaction ends.
		/// </summary>
		public void Dispose()
		{
			this.disposeTimer();
		}		
	}
}
