#region Namespace Inclusions
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Threading;

using Ralvotor.Solnonex.Communications.Messages;
#endregion



namespace Ralvotor.Solnonex.Communications
{
    #region Class SolnonexBeforeTransSuccessEventArgs
    /// <summary>
	/// This is the class that gets passed in the event args for the BeforeTransactionSuccess. It allows 
	/// the caller of the transaction the oppurtunity to invalidate the return so that the transaction continues expecting
	/// the message type that it passed.
	/// In case of ShortDataMessage, we get this behavior to send next fragment
	/// </summary>
	public class SolnonexBeforeTransSuccessEventArgs : EventArgs
	{
		/// <summary>
		/// Setting this to true makes the transaction keep waiting for another message of an
		/// expected type, with its timer still running.
		/// </summary>
		private bool			bCancel = false;
		private SolnonexMessage		msg = null;
		public SolnonexBeforeTransSuccessEventArgs() {}
		/// <summary>
		/// This constructor is the only needed.
		/// </summary>
		/// <param name="msg"></param>
		public SolnonexBeforeTransSuccessEventArgs(SolnonexMessage msg)
		{
			this.msg = msg;
		}
		public bool Cancel
		{
			get{return(bCancel);}
			set{bCancel = value;}
		}
		public SolnonexMessage Message
		{
			get{return(msg);}
			set{msg = value;}
		}
	}
    #endregion Class SolnonexBeforeTransSuccessEventArgs


    #region Class SolnonexTransaction
	public class SolnonexTransaction
	{
		#region EventHanlders
		private SolnonexBeforeTransSuccessHandler beforeTransSuccess;
		private SolnonexTransactionEventHandler transactionComplete;
		public event SolnonexBeforeTransSuccessHandler BeforeTransactionSuccess
		{
			// Synchronized accessors lock the instance while the delegate field is replaced, so
			// concurrent subscribers are not lost.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{beforeTransSuccess = (SolnonexBeforeTransSuccessHandler)SolnonexBeforeTransSuccessHandler.Combine(beforeTransSuccess, value);}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{beforeTransSuccess = (SolnonexBeforeTransSuccessHandler)SolnonexBeforeTransSuccessHandler.Remove(beforeTransSuccess, value);}
		}
		/// <summary>
		/// Invoked after transaction expired or receiving a success or failure message
		/// </summary>
		public event SolnonexTransactionEventHandler TransactionComplete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{transactionComplete = (SolnonexTransactionEventHandler)SolnonexTransactionEventHandler.Combine(transactionComplete, value);}		
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{transactionComplete =(SolnonexTransactionEventHandler)SolnonexTransactionEventHandler.Remove(transactionComplete, value);}
		}
		#endregion

		#region Class Variables
		protected SolnonexMessage	msgToSend		= null;
		protected SolnonexMsgEngine	msgEngine		= null;		
		protected SolnonexMessage	receivedMsg		= null;
		protected bool			isComplete		= false;
		protected bool			isTimeout		= false;
		protected bool			isNak			= false;
		protected bool			isNetNak		= false;
		protected ArrayList		expectMessages  = new ArrayList();
		/// <summary>
		/// This is both the first timeout and the gap between resends on successive comm senders.
		/// </summary>
		private   double		timeOutMs		= 1300;

		protected SolnonexMsgCategory subscriptions = SolnonexMsgCategory.Transaction;
		protected int retries = 3;
		protected int retryCount = 0;

		// I hate to add a tag to anthing, but it seems that every one of these
		// is going to end up being setup the same way, so in the end this incresses re-use
		public object			Tag				= null;

		private Timer			tmr;
		private readonly object	completeLock	= new object();
		/// <summary>
		/// Indexes the next entry in msgEngine.CommSenders. It only grows, so each sender is used
		/// at most once per transaction.
		/// </summary>
		private int				commSenderCount=0;
		#endregion Class Variables

		#region Constructors
		/// <summary>
		/// Used when the message is to be sent and this transaction will wait for the response.
		/// Only called by derived transactions.
		/// Expects to have the following set:
		///		message engine
		///		message to send
		///		expected message type
		///		subscription categories to have the hook up on the right Event of the message engine
		/// </summary>
		public SolnonexTransaction()
		{
			SetupTimeout();
		}



		/// <summary>
		/// Another chance for setting up hooks via the subscriptions
		/// </summary>
		/// <param name="msgEngine"></param>
		/// <param name="subscriptions"></param>
		public SolnonexTransaction(SolnonexMsgEngine msgEngine, SolnonexMsgCategory subscriptions)
		{
			this.subscriptions = subscriptions;
			MessageEngine = msgEngine;
			SetupTimeout();
		}



		/// <summary>
		/// Usually called when the message is to be sent and the response to be watched.
		/// </summary>
		/// <param name="msgEngine"></param>
		/// <param name="toSolnonex"></param>
		/// <param name="expectType"></param>
		public SolnonexTransaction(SolnonexMsgEngine msgEngine, ToSolnonexMsg toSolnonex, Object expectType)
		{
			MessageEngine = msgEngine;
			msgToSend = toSolnonex;
			expectMessages.Add(expectType);
			SetupTimeout();
		}
		#endregion Constructors
		#region Methods
		/// <summary>
		/// Subscribes MsgReceived only to the engine events selected by the subscriptions flags.
		/// </summary>
		private void HookUp()
		{
			if((subscriptions & SolnonexMsgCategory.Transaction) > 0)
				msgEngine.TransMsgReceived += new SolnonexMsgHandler(MsgReceived);
			if((subscriptions & SolnonexMsgCategory.RTD) > 0)
				msgEngine.RtdMsgReceived += new SolnonexMsgHandler(MsgReceived);
			if((subscriptions & SolnonexMsgCategory.Tables) > 0)
				msgEngine.TableMsgReceived += new SolnonexMsgHandler(MsgReceived);
			if((subscriptions & SolnonexMsgCategory.UserPref) > 0)
				msgEngine.UserMsgReceived += new SolnonexMsgHandler(MsgReceived);
			if((subscriptions & SolnonexMsgCategory.PassThru) > 0)
				msgEngine.PassThruMsgReceived += new SolnonexMsgHandler(MsgReceived);
		}

		private void Unhook()
		{
			if((subscriptions & SolnonexMsgCategory.Transaction) > 0)
				msgEngine.TransMsgReceived -= new SolnonexMsgHandler(MsgReceived);
			if((subscriptions & SolnonexMsgCategory.RTD) > 0)
				msgEngine.RtdMsgReceived -= new SolnonexMsgHandler(MsgReceived);
			if((subscriptions & SolnonexMsgCategory.Tables) > 0)
				msgEngine.TableMsgReceived -= new SolnonexMsgHandler(MsgReceived);
			if((subscriptions & SolnonexMsgCategory.UserPref) > 0)
				msgEngine.UserMsgReceived -= new SolnonexMsgHandler(MsgReceived);
			if((subscriptions & SolnonexMsgCategory.PassThru) > 0)
				msgEngine.PassThruMsgReceived -= new SolnonexMsgHandler(MsgReceived);
		}

		private void SetupTimeout()
		{
		}
		#endregion Methods
		#region Properties
		/// <summary>
		/// All messages must be associated with a DSC engine.
		/// </summary>
		public SolnonexMsgEngine MessageEngine
		{
			get{return(msgEngine);}	
			set
			{ 
				// The engine can be set once. Setting it again to the same instance is allowed,
				// and any other instance throws.
				if(msgEngine == null)
				{
					msgEngine = value;
				}
				else if(!object.ReferenceEquals(value, msgEngine))
				{
					throw new System.FieldAccessException("This transaction is already associated with an SolnonexMsgEngine and can not be associated with another.");
				}
			}
		}

		/// <summary>
		/// The time out for a transaction.  If not set, we default to 1.3 seconds.
		/// </summary>
		public double TimeOut
		{
			get{return(timeOutMs);}
			set{timeOutMs = value;}
		}

		/// <summary>
		/// The number of times that the transaction is retransmitted.
		/// </summary>
		public int Retries
		{
			get{return(retries);}
			set{retries = value;}
		}

		/// <summary>
		/// At a minimum you have to have a message to send.  However, if you are building
		/// a transaction object where the upstream message is created after the transaction is
		/// available, then you will have to set the MessageToSend during the BeforeTransactionSuccess
		/// event.
		/// </summary>
		public SolnonexMessage MessageToSend
		{
			get{return(msgToSend);}	
			set{msgToSend = value;}
		}

		/// <summary>
		/// Gets the received message.
		/// <b>Note:</b> This field will be null until the transaction is complete.  Which means you should
		/// check <b>IsComplete</b> to see if it was received yet.
		/// </summary>
		public SolnonexMessage ReceivedMessage
		{
			get{return(receivedMsg);}
			set{receivedMsg = value;}
		}

		/// <summary>
		/// If you create a transaction whichs expects more than one type of message, then that
		/// must be accomplished here.
		/// </summary>
		public ArrayList ExpectMessageTypes
		{
			get{return(expectMessages);}
			set{expectMessages = value;}
		}

		#region Set-able Status
		/// <summary>
		/// Set to true when the transaction times out.
		/// </summary>
		public bool IsTimeout
		{
			get{return(isTimeout);}
			set{isTimeout = value;}
		}

		/// <summary>
		/// It is false until it completes sucessfully, gets a timeout, or gets a nak.
		/// Either case, this is set to true.
		/// </summary>
		public bool IsComplete
		{
			get{return(isComplete);}
			set{isComplete = value;}
		}

		/// <summary>
		/// Marked as true if this transaction returns a NAK
		/// </summary>
		public bool IsNak
		{
			get{return(isNak);}
			set{isNak = value;}
		}

		/// <summary>
		/// Marked as true if this transaction returns a NETNAK. 
		/// </summary>
		public bool IsNetNak
		{
			get{return(isNetNak);}
			set{isNetNak = value;}
		}
		#endregion Set-able Status

		/// <summary>
		/// Even when a transaction completes you have to check to see if it was a NAK or NETNACK that 
		/// caused IsComplete to go true, or if indeed we successfully got the
		/// expected message.
		/// </summary>
		public bool IsSuccess
		{
			// This is also true before any reply arrives, so callers should check IsComplete
			// first.
			get{return(!((isNak | isNetNak | isTimeout)));}
		}

		/// <summary>
		/// Once the transaction is complete, returns "Timeout." if it timed out, otherwise the
		/// description of the received message.  Returns null while the transaction is pending
		/// or when no message was received.
		/// </summary>
		public string Description
		{
			get
			{
                try
                {
                    string ret = null;
                    if (isComplete)
                    {
                        if (isTimeout)
                        {
                            ret = "Timeout.";
                        }
                        else
                        {
                            if (this.ReceivedMessage != null)
                            {
                                ret = this.ReceivedMessage.MsgDescription();
                            }
                        }
                    }
                    return (ret);
                }
                catch (Exception ex)
                {
                    ErrLg.Write(ex.ToString());
                    throw;
                }
			}
		}
		#endregion Properties

		#region Functions
		/// <summary>
		/// Sends on the first comm sender, then starts a periodic timer. Each tick resends on the
		/// next sender, and the tick after the last sender marks the transaction as timed out. With
		/// 3 senders and 1300 ms, sends happen at 0, 1.3 and 2.6 s and the timeout lands at 3.9 s.
		/// </summary>
		public void Transact()
		{
            if (msgToSend != null && this.expectMessages.Count > 0)
            {
                try
                {
                    // The hookup happens before the send, so a reply that arrives quickly is not
                    // missed.
                    HookUp();
                    // If CommSenders is empty, this throws before the timer is created.
                    this.msgEngine.CommSenders[commSenderCount++].Send(this.msgToSend);
                    tmr = new Timer(new TimerCallback(tmr_Tick), new object(), Convert.ToInt32(timeOutMs), Convert.ToInt32(timeOutMs));
                }
                catch (Exception ex)
                {
                    ErrLg.Write(ex.ToString());
                    throw;
                }
            }
            else throw new InvalidOperationException("This transaction lacks either a message to send, expected messages or both.");
        }

		/// <summary>
		/// Hands the transaction to the engine's queue instead of sending it here. The
		/// preconditions are the same as for Transact.
		/// </summary>
		public void SyncronousTransact()
		{
            if (msgToSend != null && expectMessages.Count > 0)
            {
                try
                {
                    this.msgEngine.QueueTransaction(this);
                }
                catch (Exception ex)
                {
                    ErrLg.Write(ex.ToString());
                    throw;
                }
            }
            else throw new InvalidOperationException("This transaction lacks either a message to send, expected messages or both.");
        }



		/// <summary>
		/// Waits until time out for the response if we are expected one message.
		/// </summary>
		/// <returns></returns>
		public void WaitForExpMsgs()
		{
            try
            {
                // With no expected types, nothing is hooked and no timer starts, so the
                // transaction never completes by itself.
                if (this.expectMessages.Count > 0)
                {
                    HookUp();
                    tmr = new Timer(new TimerCallback(tmr_Tick), new object(), Convert.ToInt32(timeOutMs), Convert.ToInt32(timeOutMs));
                }
            }
            catch (Exception ex)
            {
                ErrLg.Write(ex.ToString());
                throw;
            }
		}

		/// <summary>
		/// If there is a pending tranaction on this timer, you call this function to abort
		/// it by force. A transaction is aborted by changing its isComplete to true.
		/// If TransactionComplete is registered, then it will be invoked.
		/// </summary>
		public void Cancel()
		{
            // TransactionComplete still fires on cancel. The IsTimeout, IsNak and IsNetNak flags
            // are left unchanged, so IsSuccess can read true.
            try
            {
                this.isComplete = true;
                Unhook();
                if (tmr != null)
                {
                    tmr.Dispose();
                    tmr = null;
                }
                if (transactionComplete != null) transactionComplete(this, new SolnonexTransactionEventArgs(this));
            }
            catch (Exception ex)
            {
                ErrLg.Write(ex.ToString());
                throw;
            }
        }
		#endregion Functions

		#region Transaction Event Handlers
		/// <summary>
		/// Handles any response messages our transaction is listening for.
		/// If the message is one we expect, or a NAK, it then closes down the 
		/// ports hook up and closes the timer.
		/// </summary>
		/// <param name="ev"></param>
		private void MsgReceived(object sender, SolnonexMsgEventArgs ev)
		{
            try
            {
                // Once complete, later messages are ignored. The lock keeps a timer tick from
                // completing the transaction at the same time, so TransactionComplete fires once.
                lock (completeLock)
                {
                    if (!this.isComplete)
                    {
                        // The match is on the exact runtime Type, so a subclass of an expected type
                        // does not match.
                        if (this.expectMessages.Contains(ev.Message.GetType()))
                        {
                            SolnonexBeforeTransSuccessEventArgs be = new SolnonexBeforeTransSuccessEventArgs(ev.Message);
                            if (this.beforeTransSuccess != null)
                            {
                                this.beforeTransSuccess(this, be);
                            }
                            if (!be.Cancel)
                            {
                                // The timer is stopped before completion is flagged, so a pending tick
                                // cannot resend or report a timeout afterwards.
                                if (tmr != null)
                                {
                                    tmr.Dispose();
                                    tmr = null;
                                }
                                receivedMsg = ev.Message;
                                this.isComplete = true;
                            }
                        }
                        else if (ev.Message.GetType() == typeof(SolnonexNak) || ev.Message.GetType() == typeof(SolnonexNetNak))
                        {
                            if (tmr != null)
                            {
                                tmr.Dispose();
                                tmr = null;
                            }
                            receivedMsg = ev.Message;
                            this.isComplete = true;
                            if (ev.Message.GetType() == typeof(SolnonexNak))
                            {
                                this.isNak = true;
                            }
                            if (ev.Message.GetType() == typeof(SolnonexNetNak))
                            {
                                this.isNetNak = true;
                            }
                        }
                        if (this.isComplete)
                        {
                            Unhook();
                            if (transactionComplete != null) transactionComplete(this, new SolnonexTransactionEventArgs(this));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrLg.Write(ex.ToString());
                throw;
            }
        }
		#endregion Transaction Event Handlers

		#region Timer Event Handlers
        /// <summary>
        /// On each tick the message is resent over the next available comm sender.
        /// When all senders have been tried, the transaction is marked as timed out.
        /// </summary>
        /// <param name="data">A generic timer parameter.</param>
        /// <remarks>data is only for use by the architecture of the timers and carries no info as to which transaction called.</remarks>
		private void tmr_Tick(object data)
		{
			try
			{
				lock (completeLock)
				{
						// A tick already queued when the reply completed the transaction does nothing.
						if(this.isComplete) return;
						// Each tick advances to the next sender. After the last one, the transaction
						// completes with isTimeout set.
						if(this.commSenderCount < this.msgEngine.CommSenders.Count)
						{
							this.msgEngine.CommSenders[commSenderCount++].Send(this.msgToSend);
						}
						else
						{
							if(tmr != null)
							{
								tmr.Dispose();
								tmr = null;
							}

								this.isComplete = this.isTimeout = true;
								Unhook();
	                            if (transactionComplete != null) transactionComplete(this, new SolnonexTransactionEventArgs(this));
						}
				}
			}
			catch(Exception){}
		}
		#endregion Timer Event Handlers
	}
    #endregion Class SolnonexTransaction
    #region Class SolnonexTransactionEventArgs
    /// <summary>
	/// Used by the SolnonexTransaction objects
	/// </summary>
	public class SolnonexTransactionEventArgs : EventArgs
	{
		private SolnonexTransaction trans = null;
		public SolnonexTransactionEventArgs(SolnonexTransaction trans)
		{
			this.trans = trans;
		}
		public SolnonexTransaction SolnonexTransaction
		{
			get{return(trans);}
			set{trans = value;}
		}
	}
    #endregion Class SolnonexTransactionEventArgs
}
