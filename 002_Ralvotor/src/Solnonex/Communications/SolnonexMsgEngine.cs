/*
 * Runs Solnonex transactions one at a time and sorts incoming messages into per-category events.
 * QueueTransaction adds to transQ. A worker thread started by the constructor takes the head only
 * while no transaction is running, starts it, and waits until runTrans_TransactionComplete clears
 * runTrans and pulses the queue. Each comm added through AddMsgSender routes its receive event to
 * comm_SolnonexMessageReceive, which drains that comm and raises the matching event. The worker
 * isn't a background thread, so Dispose has to stop it before the process can exit.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using System.Runtime.CompilerServices;


namespace Ralvotor.Solnonex.Communications
{
	public class SolnonexMsgEngine : IDisposable
	{
		public event SolnonexMsgHandler UserMsgReceived;
		public event SolnonexMsgHandler TransMsgReceived;
		public event SolnonexMsgHandler TableMsgReceived;
		public event SolnonexMsgHandler RtdMsgReceived;
		public event SolnonexMsgHandler PassThruMsgReceived;
		public event SolnonexMsgHandler MacroUpdateMsgReceived;
		public event SolnonexMsgHandler HeartbeatReceived;
		public event SolnonexMsgHandler CardStatusMsgReceived;
		/// <summary>
		/// Comm and Dispose use only the first entry.
		/// </summary>
		public List<SolnonexComm> CommSenders = new List<SolnonexComm>();
		private Queue<SolnonexTransaction> transQ = new Queue<SolnonexTransaction>();
		/// <summary>
		/// The transaction currently running, or null when idle; QWorker starts nothing new while
		/// it is set.
		/// </summary>
		private volatile SolnonexTransaction runTrans = null;
		private Thread tQWorker = null;
		private bool tQWorkerDie = false;
		/// <summary>
		/// Copied into each new transaction by CreateTransaction, so later changes don't reach
		/// transactions already created.
		/// </summary>
		private double transTimeOutMs = 3000.0D;
		public double TransTimeout
		{
			get{return transTimeOutMs;}
			set{transTimeOutMs = value;}
		}
		private int transRetries = 3;
		public int TransRetries
		{
			get{ return transRetries;}
			set{transRetries = value;}
		}
		public string tag="NONE";
		
		public SolnonexMsgEngine(SolnonexComm comm)
		{
			AddMsgSender(comm);
			tQWorker = new Thread(new ThreadStart(QWorker));
			tQWorker.Start();
		}

		public SolnonexComm Comm
		{
			get
			{
				SolnonexComm comm = null;
				if(CommSenders.Count > 0)
				{
					comm = CommSenders[0];
				}
				return comm;
			}
		}

		public void AddMsgSender(SolnonexComm com)
		{
			com.SolnonexMessageReceive += new SolnonexReceiveHandler(comm_SolnonexMessageReceive);
			CommSenders.Add(com);
		}
		
		public void RemoveMsgSender(SolnonexComm com)
		{
			com.SolnonexMessageReceive -= new SolnonexReceiveHandler(comm_SolnonexMessageReceive);
			CommSenders.Remove(com);
		}
		
		public SolnonexTransaction CreateTransaction()
		{
			return CreateTransaction(SolnonexMsgCategory.Transaction);
		}

		public SolnonexTransaction CreateTransaction(SolnonexMsgCategory subs)
		{
			SolnonexTransaction tr = new SolnonexTransaction(this, subs);
			tr.TimeOut = transTimeOutMs;
			tr.Retries = transRetries;
			return tr;
		}

		public void ClearTransQ()
		{
			try
			{
				// Drops waiting transactions and cancels the running one under the queue lock, so
				// QWorker can't dequeue in between.
				lock(transQ)
				{
					transQ.Clear();
					if(runTrans != null)
					{
						runTrans.Cancel();
						runTrans = null;
					}
				}
			}
			catch(Exception ex)
			{
				ErrLg.Write(ex.ToString());
				throw;
			}
		}
		
		public void QueueTransaction(SolnonexTransaction t)
		{
			try
			{
				lock(transQ)
				{
					transQ.Enqueue(t);
					// Only the change from empty to one pulses; the worker's 100 ms timed wait
					// also picks up queued work on its own.
					if(transQ.Count == 1)
						Monitor.PulseAll(transQ);
				}
			}
			catch(Exception ex)
			{
				ErrLg.Write(ex.ToString());
				throw;
			}
		}
		
		private void QWorker()
		{
			try
			{
				while(tQWorkerDie==false)
				{
					try
					{
						
						lock(transQ)
						{
							// Sleeps up to 100 ms when idle or busy, then rechecks; the timeout
							// also lets the loop see tQWorkerDie.
							if( (transQ.Count == 0) || (runTrans!=null) ) 
								Monitor.Wait(transQ,100);
							if( (transQ.Count > 0) && (runTrans == null))
							{
								runTrans = transQ.Dequeue();
								// The completion handler frees the slot for the next queued
								// transaction and unhooks itself there.
								runTrans.TransactionComplete += new SolnonexTransactionEventHandler(runTrans_TransactionComplete);
								// A Transact that throws is logged below; runTrans is cleared first
								// so the queue can advance to the next transaction.
								try
								{
									runTrans.Transact();
								}
								catch
								{
									if(runTrans != null)
									{
										runTrans.TransactionComplete -= new SolnonexTransactionEventHandler(runTrans_TransactionComplete);
										runTrans = null;
									}
									throw;
								}
							}
						}
					}
					catch(Exception excep)
					{
						// Errors are logged and the loop keeps running, so one failing transaction
						// doesn't stop the queue.
						ErrLg.Write(excep.ToString());
					}
				}
			}
			catch(Exception ex)
			{
				ErrLg.Write(ex.ToString());
				throw;
			}
			
		}

		void runTrans_TransactionComplete(object sender,SolnonexTransactionEventArgs args)
		{
			try
			{
				// Unhooks itself and clears runTrans, then pulses so QWorker dequeues the next
				// transaction without waiting out its 100 ms timeout.
				if(runTrans != null)
				{
					runTrans.TransactionComplete -= new SolnonexTransactionEventHandler(runTrans_TransactionComplete);
				}
				runTrans = null;
				lock(transQ)
				{ 
					Monitor.PulseAll(transQ);
				}
			}
			catch(Exception ex)
			{
				
				ErrLg.Write(ex.ToString());
				throw;
			}
		}

		void comm_SolnonexMessageReceive(object sender, EventArgs args)
		{
			try
			{
				SolnonexComm comm = (SolnonexComm)sender;
                Console.WriteLine("MSGENGREC:{0}", comm is SolnonexSerialComm ? ((SolnonexSerialComm)comm).port.PortName : comm.ToString());
				SolnonexMessage msg = null;
				// Receive(0) is called until it returns null, so every message already buffered on
				// that comm is dispatched in one event.
				while((msg  = comm.Receive(0))!=null)
				{
					switch(msg.Category)
					{
						case SolnonexMsgCategory.Transaction:
							if(TransMsgReceived!=null)
								TransMsgReceived(this,new SolnonexMsgEventArgs(msg));
							break;
						
						// Confirm messages share TransMsgReceived with transaction replies, as
						// does any category not listed.
						case SolnonexMsgCategory.Confirm:
							if(TransMsgReceived!=null)
								TransMsgReceived(this,new SolnonexMsgEventArgs(msg));
							break;
						
						case SolnonexMsgCategory.Rtd:
							if(RtdMsgReceived!=null)
								RtdMsgReceived(this,new SolnonexMsgEventArgs(msg));
							break;
						
						case SolnonexMsgCategory.TableEntry:
							if(TableMsgReceived!=null)
								TableMsgReceived(this,new SolnonexMsgEventArgs(msg));
							break;
						
						case SolnonexMsgCategory.UserEntry:
							if(UserMsgReceived!=null)
								UserMsgReceived(this,new SolnonexMsgEventArgs(msg));
							break;
						
						case SolnonexMsgCategory.PassThru:
							if(PassThruMsgReceived!=null)
								PassThruMsgReceived(this,new SolnonexMsgEventArgs(msg));
							break;
						
						case SolnonexMsgCategory.MacroUpdate:
							if(MacroUpdateMsgReceived!=null)
								MacroUpdateMsgReceived(this,new SolnonexMsgEventArgs(msg));
							break;
						case SolnonexMsgCategory.CardStatusMessage:
							if(CardStatusMsgReceived!=null)
								CardStatusMsgReceived(this,new SolnonexMsgEventArgs(msg));
							break;
						default:
							if(TransMsgReceived!=null)
								TransMsgReceived(this,new SolnonexMsgEventArgs(msg));
							break;
									
					}
				}
				
				//Heartbeat received events only are triggered after nothing else is in buffer
				if(HeartbeatReceived!=null)
				{
					HeartbeatReceived(this,new SolnonexMsgEventArgs(msg));
				}
			}
			catch(Exception ex)
			{
				ErrLg.Write(ex.ToString());
				throw;
			}
		}

		#region IDisposable Members

		public void Dispose()
		{
			// Only the first comm's handler is removed; comms added later stay hooked.
			if(Comm!=null)
			{
				Comm.SolnonexMessageReceive -= new SolnonexReceiveHandler(comm_SolnonexMessageReceive);
			}
			if(tQWorker!=null)
			{
				// The worker sees the flag within one 100 ms wait, and Join blocks until it exits.
				tQWorkerDie = true;
				tQWorker.Join();
			}
		}

		#endregion
	}

	public class SolnonexMsgEventArgs:EventArgs
	{
		private SolnonexMessage msg = null;
		
		public SolnonexMsgEventArgs(SolnonexMessage msg)
		{
			this.msg = msg;
		}
		
		public SolnonexMessage Message
		{
			get{return msg;}
			set{msg = value;}
		}
	}
}
