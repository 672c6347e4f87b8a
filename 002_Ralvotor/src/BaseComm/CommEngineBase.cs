using System;
using System.Threading;
using System.Collections;
using System.Collections.Generic;

namespace Ralvotor.BaseComm {
    public class CommEngineBase : IDisposable{
        public CommBase Comm = null;

        ///<summary>
        ///List of additional CommBases
        ///</summary> 
        public List<CommBase> CommSenders = new List<CommBase>();

        /// <summary>
        /// A CommMsgBase has been received that is not part of a transaction and should be
        /// passed out somewhere for logging and processing.
        /// </summary>
        public event CommMsgHandler TransMsgReceived;
        
        /// <summary>
        /// Guarded by its own lock in QueueTransaction and QWorker; ClearTransQ clears it without
        /// taking that lock.
        /// </summary>
        private Queue<CommTransactionBase> transQ = new Queue<CommTransactionBase>();
        /// <summary>
        /// Holds the single in-flight transaction; volatile because it is cleared from the
        /// completion callback on another thread.
        /// </summary>
        private volatile  CommTransactionBase runTrans = null;
        private Thread tQWorker = null;
        /// <summary>
        /// Read by the worker without a lock; the Wait timeout of 100 ms keeps the loop checking
        /// it.
        /// </summary>
        private bool tQWorkerDie = false;

        private double transTimeOutMs = 3000;
        /// <summary>
        /// Default timeout setting assigned to timeout field of new transactions.
        /// </summary>
        public double TransTimeout {
            get{
                return transTimeOutMs;
            }
            set{
                transTimeOutMs = value;
            }
        }

        private int transRetries = 3;
        /// <summary>
        /// Default retries setting assigned to retries field of new transactions.
        /// </summary>
        public int TransRetries {
            get{
                return transRetries;
            }
            set{
                transRetries = value;
            }
        }

        public string tag = "NONE";

        public CommEngineBase(CommBase comm){
            this.Comm = comm;
            this.Comm.CommMessageReceive += new CommBase.CommReceiveHandler(comm_CommMessageReceive);
            // The worker thread starts in the constructor and runs until Dispose; it is not a
            // background thread, so it keeps the process alive if the engine is never disposed.
            tQWorker = new Thread(new ThreadStart(QWorker));
            tQWorker.Start();
        }

        /// <summary>
        /// Adds an additional party to the list of senders.
        /// </summary>
        /// <param name="com"></param>
        public void AddMsgSender(CommBase com) {
            com.CommMessageReceive += new CommBase.CommReceiveHandler(this.comm_CommMessageReceive);
            CommSenders.Add(com);
        }

        /// <summary>
        /// Removes a member from the list of senders.
        /// </summary>
        /// <param name="com"></param>
        public void RemoveMsgSender(CommBase com) {
            com.CommMessageReceive -= new CommBase.CommReceiveHandler(this.comm_CommMessageReceive);
            CommSenders.Remove(com);
        }
        
        public CommTransactionBase CreateTransaction(){
            CommTransactionBase trans = new CommTransactionBase(this);
            trans.TimeOut = transTimeOutMs;
            trans.Retries = transRetries;
            return trans;
        }

        /// <summary>
        /// Will cancel any pending transactions as well as clearing the queue waiting to transact.
        /// </summary>
        public void ClearTransQ() {
            try {
                lock (transQ) {
                    transQ.Clear();
                    if (runTrans != null) {
                        // Cancel raises TransactionComplete, whose handler also clears runTrans and
                        // wakes the worker.
                        runTrans.Cancel();
                        runTrans = null;
                    }
                }
            }
            catch (Exception e) {
                ErrLg.Write(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Tell the transaction to transact.
        /// </summary>
        public void QueueTransaction(CommTransactionBase t) {
            try {
                lock (transQ) {
                    transQ.Enqueue(t);
                    // The worker also polls every 100 ms, so the pulse only shortens the wait when
                    // the queue goes from empty to one item.
                    if (transQ.Count == 1) Monitor.PulseAll(transQ);
                }
            }
            catch (Exception e) {
                ErrLg.Write(e.ToString());
                throw;
            }
        }

        private void QWorker() {
            try {
                while(!tQWorkerDie){
                    try {
                        lock (transQ) {
                            // The wait releases the lock and gives up after 100 ms, so the flags
                            // are checked again at least that often.
                            if (transQ.Count == 0 || runTrans != null) Monitor.Wait(transQ, 100); //we wait here until there is at least one thing on the queue
                            if (transQ.Count > 0 && runTrans == null) {
                                runTrans = transQ.Dequeue();
                                // Subscribed before Transact so completion is seen even if the
                                // transaction finishes at once.
                                runTrans.TransactionComplete += new CommTransactionEventHandler(runTrans_TransactionComplete);
                                // An exception thrown by Transact is logged; runTrans is cleared
                                // so the queue can advance to the next transaction.
                                try {
                                    runTrans.Transact();
                                }
                                catch {
                                    if (runTrans != null) {
                                        runTrans.TransactionComplete -= new CommTransactionEventHandler(runTrans_TransactionComplete);
                                        runTrans = null;
                                    }
                                    throw;
                                }
                            }
                        }
                    }
                    catch (Exception e) {
                        ErrLg.Write(e.ToString());
                    }
                }
            }
            catch (Exception e) {
                ErrLg.Write(e.ToString());
                throw;
            }
        }

        private void runTrans_TransactionComplete(object sender, CommTransactionEventArgs args) {
            try {
                if (runTrans != null) {
                    runTrans.TransactionComplete -= new Ralvotor.BaseComm.CommTransactionEventHandler(runTrans_TransactionComplete);
                }
                // Cleared outside the lock; the pulse that follows lets the worker start the next
                // queued transaction.
                runTrans = null;
                lock (transQ) {
                    Monitor.PulseAll(transQ);
                }
            }
            catch (Exception e) {
                ErrLg.Write(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Handler for incoming messages on the communications channel
        /// </summary>
        private void comm_CommMessageReceive(object sender, EventArgs args) {
            try {
                CommBase comm = (CommBase)sender;
                // All pending messages are drained on the receive event, and handling is passed to
                // the thread pool so the channel's thread is not blocked.
                CommMsgBase[] msgs = comm.ReceiveAll(0);
                ThreadPool.QueueUserWorkItem(new WaitCallback(this.handleCommMessageReceive), msgs);
            }
            catch (Exception e) {
                ErrLg.Write(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Sends to Feed the received messages to the transactions
        /// </summary>
        protected void handleCommMessageReceive(object threadState)
        {
            CommMsgBase [] msgs = threadState as CommMsgBase[];
            if (msgs != null) {
                for (int i = 0; i < msgs.Length; ++i) {
                    if (TransMsgReceived != null) {
                        // Every message goes to every subscribed transaction; each transaction
                        // filters by its own expected types.
                        TransMsgReceived(this, new CommMsgEventArgs(msgs[i]));
                    }
                }
            }
        }
        
        #region IDisposable Members


        public void Dispose() {
            if (Comm != null) {
                // Only the primary channel is unhooked here; senders added with AddMsgSender stay
                // subscribed.
                Comm.CommMessageReceive -= new CommBase.CommReceiveHandler(this.comm_CommMessageReceive);
            }
            if (tQWorker != null) {
                tQWorkerDie = true;
                // Blocks for up to about 100 ms until the worker sees the flag.
                tQWorker.Join();
            }
        }

        #endregion
    }

    /// <summary>
    /// Provides a holder for received messages that get sent as a delegate parameter
    /// </summary>
    public class CommMsgEventArgs : System.EventArgs {
        CommMsgBase msg = null;
        public CommMsgEventArgs(CommMsgBase msg) {
            this.msg = msg;
        }
        public CommMsgBase Message {
            get {
                return msg;
            }
            set {
                msg = value;
            }
        }
    }

}
