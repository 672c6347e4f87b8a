/*
 * Base for message links. Send and ReceiveAll only move messages through two queues under their
 * locks. A derived class does the actual reading and writing, fills inMsgQ, empties outMsgQ and
 * raises the four events through the Fire methods.
 */
using System;
using System.Collections;
using System.Threading;

namespace Ralvotor.BaseComm
{
    public delegate void CommMsgHandler(object sender, CommMsgEventArgs e);
    public delegate void CommTransactionEventHandler(object sender, CommTransactionEventArgs e);
    public delegate void BeforeTransSuccessHandler(object sender, BeforeTransSuccessEventArgs e);
    public delegate void MessageParsedHandler(CommMsgBase msg);

    /// <summary>
    /// Base of the generic links: the derived link reads messages into inMsgQ through its
    /// MsgFactoryBase and writes what Send puts in outMsgQ.
    /// </summary>
    public abstract class CommBase : IDisposable
    {
        public delegate void CommReceiveHandler(object sender, EventArgs e);
        public delegate void CommNewMessageReceived(object sender, CommMessageReceivedArgs e);
        public delegate void CommConnectedHandler(object sender, CommConnectedEventArgs e);
        public delegate void CommDisconnectedHandler(object sender, EventArgs e);

        public event CommReceiveHandler CommMessageReceive;
        public event CommNewMessageReceived CommNewMessage;
        public event CommConnectedHandler CommConnected;
        public event CommDisconnectedHandler CommDisconnected;

        /// <summary>
        /// Filled by the derived reader and emptied only by ReceiveAll; every access locks the
        /// queue itself.
        /// </summary>
        protected Queue inMsgQ = new Queue();
        /// <summary>
        /// Filled by Send; the derived writer is expected to wait on this queue's monitor.
        /// </summary>
        protected Queue outMsgQ = new Queue();
        protected long msgsReceived = 0;
        protected ulong bytesReceived = 0;
        protected bool textMode = false;

        public abstract void Connect(Object args);
        public abstract void Disconnect(Object args);
        public abstract bool IsPortOpen { get; }
        public abstract void Dispose();

        /// <summary>
        /// Queues the message for the writer and wakes it.
        /// </summary>
        public void Send(CommMsgBase msg)
        {
            lock (outMsgQ)
            {
                outMsgQ.Enqueue(msg);
                // PulseAll wakes every thread waiting on outMsgQ's monitor. If none is waiting,
                // the message simply stays queued.
                Monitor.PulseAll(outMsgQ);
            }
        }

        /// <summary>
        /// Takes every received message, waiting up to timeout ms for the first one.
        /// </summary>
        public CommMsgBase[] ReceiveAll(int timeout)
        {
            // Polls every 10 ms until the deadline, so a message may wait up to about 10 ms before
            // it is noticed.
            DateTime until = DateTime.Now.AddMilliseconds(timeout);
            do
            {
                lock (inMsgQ)
                {
                    if (inMsgQ.Count > 0)
                    {
                        CommMsgBase[] msgs = new CommMsgBase[inMsgQ.Count];
                        // Copy and clear happen under one lock, so a message the reader adds at
                        // that moment is neither lost nor returned twice.
                        inMsgQ.CopyTo(msgs, 0);
                        inMsgQ.Clear();
                        return msgs;
                    }
                }
                // With a timeout of zero or less the queue is checked once, without sleeping, and
                // the method returns at once.
                if (timeout > 0)
                    Thread.Sleep(10);
            } while (DateTime.Now < until);
            // Returns an empty array, never null, when nothing arrived.
            return new CommMsgBase[0];
        }

        /// <summary>
        /// Each Fire method does nothing without subscribers and runs its handlers on the calling
        /// thread.
        /// </summary>
        protected void FireReceive(object sender, EventArgs e)
        {
            if (CommMessageReceive != null)
                CommMessageReceive(sender, e);
        }

        protected void FireNewMessage(object sender, CommMessageReceivedArgs e)
        {
            if (CommNewMessage != null)
                CommNewMessage(sender, e);
        }

        protected void FireConnected(object sender, CommConnectedEventArgs e)
        {
            if (CommConnected != null)
                CommConnected(sender, e);
        }

        protected void FireDisconnected(object sender, EventArgs e)
        {
            if (CommDisconnected != null)
                CommDisconnected(sender, e);
        }
    }
}
