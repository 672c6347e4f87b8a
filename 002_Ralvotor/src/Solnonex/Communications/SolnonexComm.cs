using System;
using System.Collections;
using System.Threading;

namespace Ralvotor.Solnonex.Communications
{
	public delegate void SolnonexReceiveHandler(object sender, EventArgs e);
	public delegate void SolnonexNewMessageReceived(object sender, SolnonexMessageReceivedArgs e);
	public delegate void SolnonexConnectedHandler(object sender, SolnonexConnectedEventArgs e);
	public delegate void SolnonexDisconnectedHandler(object sender, EventArgs e);
	public delegate void SolnonexMsgHandler(object sender, SolnonexMsgEventArgs e);
	public delegate void SolnonexTransactionEventHandler(object sender, SolnonexTransactionEventArgs e);
	public delegate void SolnonexBeforeTransSuccessHandler(object sender, SolnonexBeforeTransSuccessEventArgs e);
	public delegate void PingEventHandler(object sender, PingEventArgs e);
	public delegate void DialEventHandler(object sender, DialEventArgs e);
	public delegate void TableEngineEventHandler(object sender, SolnonexTableRowEventArgs e);

	/// <summary>
	/// Base of the links to a site controller (serial port, TCP socket, modem). The derived link
	/// reads frames into inMsgQ through its factory and writes what Send puts in outMsgQ.
	/// </summary>
	public abstract class SolnonexComm : IDisposable
	{
		public event SolnonexReceiveHandler SolnonexMessageReceive;
		public event SolnonexNewMessageReceived SolnonexNewMessage;
		public event SolnonexConnectedHandler SolnonexConnected;
		public event SolnonexDisconnectedHandler SolnonexDisconnected;

		protected Queue inMsgQ = new Queue();
		protected Queue outMsgQ = new Queue();
		protected long msgsReceived = 0;
		protected ulong bytesReceived = 0;
		protected bool textMode = false;

		public abstract void Connect(object args);
		public abstract void Disconnect(object args);
		public abstract bool IsPortOpen { get; }
		public abstract void Dispose();

		/// <summary>
		/// Connects like Connect; returns null on success or a text for the user.
		/// </summary>
		public virtual string TryConnect(object args)
		{
			Connect(args);
			return null;
		}

		public virtual void OnConnected()
		{
		}

		public virtual void OnDisconnected()
		{
		}

		/// <summary>
		/// Queues the message for the writer and wakes it.
		/// </summary>
		public void Send(SolnonexMessage msg)
		{
			lock(outMsgQ)
			{
				outMsgQ.Enqueue(msg);
				Monitor.PulseAll(outMsgQ);
			}
		}

		/// <summary>
		/// Takes the oldest received message, waiting up to timeout ms; null when there is none.
		/// </summary>
		public SolnonexMessage Receive(int timeout)
		{
			DateTime until = DateTime.Now.AddMilliseconds(timeout);
			do
			{
				lock(inMsgQ)
				{
					if(inMsgQ.Count > 0)
						return (SolnonexMessage)inMsgQ.Dequeue();
				}
				if(timeout > 0)
					Thread.Sleep(10);
			} while(DateTime.Now < until);
			return null;
		}

		protected void FireReceive(object sender, EventArgs e)
		{
			if(SolnonexMessageReceive != null)
				SolnonexMessageReceive(sender, e);
		}

		protected void FireNewMessage(object sender, SolnonexMessageReceivedArgs e)
		{
			if(SolnonexNewMessage != null)
				SolnonexNewMessage(sender, e);
		}

		protected void FireConnected(object sender, SolnonexConnectedEventArgs e)
		{
			OnConnected();
			if(SolnonexConnected != null)
				SolnonexConnected(sender, e);
		}

		protected void FireDisconnected(object sender, EventArgs e)
		{
			OnDisconnected();
			if(SolnonexDisconnected != null)
				SolnonexDisconnected(sender, e);
		}
	}
}
