using System;
using System.Threading;
using System.Collections;

namespace Ralvotor.BaseComm {

        /// <summary>
        /// Encapsulates a messaging transaction
        /// </summary>
        public class CommTransactionBase {
            /// <summary>
            /// Created on each send or wait and disposed once the transaction finishes; its period
            /// equals TimeOut, so it fires again every TimeOut until completion.
            /// </summary>
            private System.Threading.Timer tmr = null;
            private readonly object syncRoot = new object();

            /// <summary>
            /// This event is raised before moving a transaction into its complete state. 
			/// Set BeforeTransSuccessEventArgs.Cancel to true to continue the transaction, 
			/// otherwise the transaction will end and no additional messages will be received.
            /// </summary>
            public event BeforeTransSuccessHandler BeforeTransactionSuccess;

            public event CommTransactionEventHandler TransactionComplete;

            protected CommMsgBase msgToSend = null;
            protected CommEngineBase msgEngine = null;
            protected CommMsgBase receivedMsg = null;
            /// <summary>
            /// Once true, MsgReceived ignores further messages, so a late reply after Cancel or
            /// timeout is never recorded.
            /// </summary>
            protected bool isComplete = false;
            protected bool isTimeout = false;
            protected bool isNak = false;
            protected bool isNetNak = false;
            protected ArrayList expectMessages = new ArrayList();
            private double timeOutMs = 3000;
            /// <summary>
            /// Number of resends after the first send; with 3 retries the message goes out up to 4
            /// times before timing out.
            /// </summary>
            protected int retries = 3;
            protected int retryCount = 0;

            public object Tag = null;
            
            public CommTransactionBase(){
                SetupTimeout();
            }

            /// <summary>
            /// Timeout and retries keep their field defaults here; CommEngineBase.CreateTransaction
            /// copies the engine's defaults over them.
            /// </summary>
            public CommTransactionBase(CommEngineBase msgEngine){
                this.MessageEngine = msgEngine;
                SetupTimeout();
            }

            /// <summary>
            /// The expected type is compared against the exact runtime type of each incoming
            /// message, so a subclass of it will not match.
            /// </summary>
            public CommTransactionBase(CommEngineBase msgEngine, CommMsgBase msg, object expectType){
                this.MessageEngine = msgEngine;
                this.msgToSend = msg;
                this.expectMessages.Add(expectType);
                SetupTimeout();
            }
        
            // Hook into events
            private void HookUp(){
                msgEngine.TransMsgReceived += new CommMsgHandler(MsgReceived);
            }

            // Unhook from events
            private void Unhook(){
                msgEngine.TransMsgReceived -= new CommMsgHandler(MsgReceived);
            }

            private void SetupTimeout(){
            }

            /// <summary>
            /// The MessageEngine that this transaction is processed through.
            /// </summary>
            public CommEngineBase MessageEngine {
                get{
                    return msgEngine;
                }
                set{
                    // The engine can be set once; setting the same engine again does nothing, and
                    // any other engine throws.
                    if(msgEngine == null){
                        msgEngine = value;
                    }
                    else if(value != msgEngine)
                        throw new System.FieldAccessException("This transaction is already associated with an SolnonexMsgEngine and can not be associated with another.");
                }
            }

            /// <summary>
            /// The amount of time in milliseconds to wait for a message to be returned before timing out.
            /// </summary>
            public double TimeOut {
                get{
                    return timeOutMs;
                }
                set{
                    timeOutMs = value;
                }
            }

            /// <summary>
            /// The number of times to retry the message in case of a timeout.
            /// </summary>
            public int Retries {
                get	{
                    return retries;
                }
                set {
                    retries = value;
                }
            }

            /// <summary>
            /// The message that will be sent to start the transaction.
            /// </summary>
            public CommMsgBase MessageToSend{
                get{ 
                    return msgToSend;
                }
                set{ 
                    msgToSend = value;
                }
            }

            /// <summary>
            /// The message that was returned from the transaction. If isComplete is false, null will be returned.
            /// </summary>
            public CommMsgBase ReceivedMessage{
                get{ 
                    return receivedMsg;
                }
                set {
                    receivedMsg = value;
                }
            }

            /// <summary>
            /// A list containing the types of messages that will cause the transaction to complete.
            /// </summary>
            public ArrayList ExpectMessageTypes{
                get {
                    return expectMessages;
                }
                set{
                    expectMessages = value;
                }
            }

            /// <summary>
            /// True when a timeout has occurred.
            /// </summary>
            public bool IsTimeout {
                get{
                    return isTimeout;
                }
                set{
                    isTimeout = value;
                }
            }

            /// <summary>
            /// True when the transaction has found a response message or timed out.
            /// </summary>
            public bool IsComplete {
                get {
                    return isComplete;
                }
                set {
                    isComplete = value;
                }
            }

            /// <summary>
            /// True if the transaction has received an NAK response.
            /// </summary>
            public bool IsNak {
                get {
                    return isNak;
                }
                set {
                    isNak = value;
                }
            }
            
            /// <summary>
            /// True if the transaction has received a NetNAK response.
            /// </summary>
            public bool IsNetNak {
                get {
                    return isNetNak;
                }
                set {
                    isNetNak = value;
                }
            }

            /// <summary>
            /// True if the transaction has completed normally - i.e. not NAK'ed or NetNAK'ed or timed out.
            /// </summary>
            public bool IsSuccess {
                get {
                    // A cancelled transaction counts as a success, since Cancel sets none of these
                    // flags.
                    return !(IsNak || IsNetNak || IsTimeout);
                }
            }

            /// <summary>
            /// Initiates the transaction by sending the message.
            /// </summary>
            public void Transact(){
                // Hooks up before sending so a fast reply cannot arrive before the handler is
                // attached.
                if(msgToSend != null && expectMessages.Count > 0){
                    try {
                        HookUp();
                        msgEngine.Comm.Send(msgToSend);
                        // Convert.ToInt32 rounds the double timeout, so fractional milliseconds
                        // are lost.
                        tmr = new Timer(new TimerCallback(tmr_Tick), new Object(), Convert.ToInt32(timeOutMs), Convert.ToInt32(timeOutMs));
                    }
                    catch(Exception e) {
                        ErrLg.Write(e.ToString());
                        throw;
                    }
                }
                else
                    throw new System.InvalidOperationException("This transaction lacks either a message to send, expected messages or both.");
            }

            /// <summary>
            /// Unlike Transact, this only queues the transaction; the engine's worker thread calls
            /// Transact later, one transaction at a time.
            /// </summary>
            public void SyncronousTransact() {
                if (msgToSend != null && expectMessages.Count > 0) {
                    try {
                        msgEngine.QueueTransaction(this);
                    }
                    catch (Exception e) {
                        ErrLg.Write(e.ToString());
                        throw;
                    }
                }
                else
                    throw new System.InvalidOperationException("This transaction lacks either a message to send, expected messages or both.");
            }

            /// <summary>
            /// Listens for an expected message without sending anything, though a timer tick that
            /// is not the last resends msgToSend.
            /// </summary>
            public void WaitForExpMsgs() {
                try {
                    // With no expected types nothing is hooked and no timer starts, so the
                    // transaction never completes on its own.
                    if (expectMessages.Count > 0) {
                        HookUp();
                        tmr = new Timer(new TimerCallback(tmr_Tick), new Object(), Convert.ToInt32(timeOutMs), Convert.ToInt32(timeOutMs));
                    }
                }
                catch (Exception e) {
                    ErrLg.Write(e.ToString());
                    throw;
                }
            }
        
            /// <summary>
            /// Call this method to abort an in-process transaction. 
            /// This method will set the transaction to Complete and raise the TransactionComplete event.
            /// </summary>
            public void Cancel(){
                try {
                    // Marked complete first so that a message arriving during teardown is ignored
                    // by MsgReceived.
                    this.isComplete = true;
                    this.Unhook();
                    if (tmr != null) {
                        tmr.Dispose();
                        tmr = null;
                    }
                    // Always raises TransactionComplete, even if the transaction had never
                    // started.
                    if (this.TransactionComplete != null)
                        TransactionComplete(this, new CommTransactionEventArgs(this));
                }
                catch (Exception e) {
                    ErrLg.Write(e.ToString());
                    throw;
                }
            }

            private void MsgReceived(object sender, CommMsgEventArgs ev) {
                try {
                    lock (syncRoot) {
                    if (!isComplete) {
                        // Match is by exact type equality against the list entries.
                        if (expectMessages.Contains(ev.Message.GetType())) {
                            BeforeTransSuccessEventArgs e = new BeforeTransSuccessEventArgs(ev.Message);
                            if (BeforeTransactionSuccess != null) {
                                BeforeTransactionSuccess(this, e);
                            }
                            // A handler that sets Cancel keeps the transaction open and the timer
                            // running, so later messages are still considered.
                            if (!e.Cancel) {
                                if (tmr != null) {
                                    tmr.Dispose();
                                    tmr = null;
                                }
                                receivedMsg = ev.Message;
                                isComplete = true;
                            }
                        }
                        // Checked outside the match block, so a message that arrives after
                        // completion is ignored by the guard above rather than reaching here.
                        if (isComplete) {
                            Unhook();
                            if (TransactionComplete != null)
                                TransactionComplete(this, new CommTransactionEventArgs(this));
                        }
                    }
                    }
                }
                catch (Exception ex) {
                    ErrLg.Write(ex.ToString());
                    throw;
                }
            }
            
            //Quick and dirty timeout implementation
            private void tmr_Tick(Object data) {
                try {
                    lock (syncRoot) {
                    if (isComplete) {
                        if (tmr != null) {
                            tmr.Dispose();
                            tmr = null;
                        }
                        return;
                    }
                    // Post-increment: ticks 1 to retries resend, and tick retries+1 times out;
                    // with retries 3 and 3000 ms that gives about 12 s in total.
                    if (retryCount++ >= retries) {
                        if (tmr != null) {
                            tmr.Dispose();
                            tmr = null;
                        }
                        // Complete and timeout are set before the event so handlers see IsSuccess
                        // as false.
                        isComplete = isTimeout = true;
                        Unhook();
                        if (TransactionComplete != null)
                            TransactionComplete(this, new CommTransactionEventArgs(this));
                    }
                    else
                        msgEngine.Comm.Send(msgToSend);
                    }
                }
                catch(Exception){
                }
            }
        }

        /// <summary>
        /// Provides a holder for messaging transactions that get sent as a delegate parameter
        /// </summary>
        public class CommTransactionEventArgs : System.EventArgs {
            CommTransactionBase trans = null;
            public CommTransactionEventArgs(CommTransactionBase trans){
                this.trans = trans;
            }
            public CommTransactionBase Transaction {
                get{
                    return trans;
                }
                set{
                    trans = value;
                }
            }

        }

        /// <summary>
        /// Provides a holder for messages that get sent as a delegate parameter
        /// </summary>
        public class BeforeTransSuccessEventArgs : System.EventArgs {
			/// <summary>
			/// Defaults to false, so the transaction completes unless a handler opts to keep it
			/// open.
			/// </summary>
			bool bCancel = false;
            CommMsgBase msg = null;
            public BeforeTransSuccessEventArgs() {
            }
            public BeforeTransSuccessEventArgs(CommMsgBase msg) {
                this.msg = msg;
            }
			public bool Cancel {
				get {
					return bCancel;
				}
				set {
					bCancel = value;
				}
			}
			public CommMsgBase Message {
				get{
					return msg;
				}
				set{
					msg = value;
				}
			}
        }
}
