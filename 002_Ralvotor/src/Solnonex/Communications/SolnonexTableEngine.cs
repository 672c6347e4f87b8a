/*
 * Transfers a SOLNONEX network table one row at a time through synchronous transactions on the
 * message engine. DownloadTable and UploadTable reset the row counter and state, then start a
 * chain. Each transaction's completion handler either requests or sends the next row, or ends in
 * Success or Failure. TableEvent fires after each row. Downloaded records build up in the Rows
 * queue, and uploads drain that same queue, so callers fill Rows before UploadTable.
 */
using System;
using System.Collections;
using Ralvotor.Solnonex.Data;
using Ralvotor.Solnonex.Data.SolnonexTable;
using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Solnonex.Communications
{
	/// <summary>
	/// Summary description for SolnonexTableEngine.
	/// </summary>
	public class SolnonexTableEngine
	{
		/// <summary>
		/// These limits are the last row index read for each table type. For example, Link stops
		/// after rows 0 to 9.
		/// </summary>
		private const int AHS_MAX_ROW = 127;
		private const int LINK_MAX_ROW = 9;
		private const int NEIGHBOR_MAX_ROW = 127;
		private const int SYSTEM_MAX_ROW = 8;
		
		//================================================//
		int currentRow = 0;
		private NetRowType netType;
		/// <summary>
		/// This is the transaction in progress. Cancel and LastError act on it.
		/// </summary>
		SolnonexTransaction trans = null;
		SolnonexMsgEngine msgEngine;
		bool isDownload = true;
		SolnonexTableState state = SolnonexTableState.Idle;		
		private bool longTimeout = false;
		
		//================================================//
		public Queue Rows = new Queue();
		//================================================//

		//================================================//
		//		Construtors and Destructors               //
		//================================================//
		public SolnonexTableEngine(SolnonexMsgEngine msgEngine) 
		{
			this.msgEngine = msgEngine;
		}
		public SolnonexTableEngine(SolnonexMsgEngine msgEngine, NetRowType netType )
		{
			this.msgEngine = msgEngine;
			this.netType = netType;
		}

		//================================================//
		//				Public Methods                    //
		//================================================//
		public void Cancel()
		{
			if( trans != null) {
				this.trans.Cancel();
			}
		}

		public bool LongTimeout
		{
			get { return longTimeout; }
			set { longTimeout = value; }
		}


		//================================================//
		//				Public Properties                 //
		//================================================//
		public Ralvotor.Solnonex.Data.SolnonexTable.NetRowType TableType
		{
			get { return this.netType; }
			set { this.netType = value; }
		}

		public int CurrentRow
		{
			get { return currentRow; }
		}

		public string LastError
		{
			get 
			{
				string rtn = null;
				if(trans != null) {
					rtn = trans.Description;
				}
				return rtn;
			}
		}

		public NetRowType NetType
		{
			get { return netType; }
			set { netType = value; }
		}
		
		public SolnonexTableState State
		{
			get { return this.state; }
		}

		//================================================//
		//				Public Events                     //
		//================================================//
		public event TableEngineEventHandler TableEvent;

		//================================================//
		//				Public Methodsa                   //
		//================================================//
		public void DownloadTable()
		{
			this.isDownload = true;
			this.currentRow = 0;
			state = SolnonexTableState.Downloading;

			// Each row's transaction completes and starts the next row from inside its handler, so
			// the download runs as nested calls.
			this.RequestNextRow();
		}

		/// <summary>
		/// Writes the queue to the SOLNONEX.
		/// </summary>
		public void UploadTable()
		{
			this.isDownload = false;
			this.currentRow = 0;
			state = SolnonexTableState.Uploading;
			// Rows are sent in queue order, and currentRow numbers them from 0.
			this.UploadNextRow();
		}


		//================================================//
		//				Private Methods                   //
		//================================================//

		private void RequestNextRow()
		{
			SolnonexNetTableRequest ntr = new SolnonexNetTableRequest(this.netType, this.currentRow );
			trans = new SolnonexTransaction(this.msgEngine, SolnonexMsgCategory.TableEntry);
			// Only download requests get the longer 60000 TimeOut. Upload transactions keep their
			// default.
			if( longTimeout ) trans.TimeOut = 60000;


			trans.MessageToSend = ntr;
			// Add either or because both are possible
			trans.ExpectMessageTypes.Add( typeof(SolnonexNetTableResponse));
			trans.ExpectMessageTypes.Add( typeof(SrSolnonexNetTableResponse));
			trans.TransactionComplete +=new SolnonexTransactionEventHandler(TransactionComplete);
			
			trans.SyncronousTransact();
		}

		private void UploadNextRow()
		{
			if(Rows.Count > 0)
			{
				object rec = Rows.Dequeue();
				// A null entry sends nothing and leaves the state at Uploading.
				if(rec != null) {
					SolnonexNetTableUpload upld = new SolnonexNetTableUpload(rec, this.currentRow, this.netType);
					trans = new SolnonexTransaction(this.msgEngine, SolnonexMsgCategory.TableEntry | SolnonexMsgCategory.Confirm );
			
					trans.MessageToSend = upld;
					trans.ExpectMessageTypes.Add( typeof(SolnonexAck));
					trans.TransactionComplete +=new SolnonexTransactionEventHandler(TransactionComplete);
			
					trans.SyncronousTransact();
				}
			}
			else
				this.state = SolnonexTableState.Success;
		}

		private void TransactionComplete(object sender, SolnonexTransactionEventArgs args)
		{
			// The handler is removed before the next transaction is created. This keeps a finished
			// transaction from calling back into the engine again.
			this.trans.TransactionComplete -= new SolnonexTransactionEventHandler(TransactionComplete);
			if(trans.IsSuccess)
			{
				// process the response
				if(isDownload) 
				{
					SolnonexNetTableResponse tblResp = (SolnonexNetTableResponse) args.SolnonexTransaction.ReceivedMessage;
					if( tblResp != null ) 
					{
						Rows.Enqueue(tblResp.Record);
					}
					if( IsLastEntry(tblResp) )
					{
						this.state = SolnonexTableState.Success;
					}
					else
					{
						this.currentRow++;
						this.RequestNextRow();
					}
				} 
				else 
				{
					this.currentRow++;
					this.UploadNextRow();
				}
			}
			else
			{
				this.state = SolnonexTableState.Failure;
			}
			// The event fires after every row. Its state stays Downloading or Uploading until the
			// last row, when it is Success or Failure.
			if(TableEvent != null ) TableEvent(this, new SolnonexTableRowEventArgs(state, currentRow));
		}


		/// <summary>
		/// A row ends the download when its key field is zero or when the row index reaches the
		/// table's limit. For example, a Neighbor record with NearSite 0 at row 12 stops the
		/// download there. A table type that is not listed never ends the download.
		/// </summary>
		private bool IsLastEntry( SolnonexNetTableResponse resp )
		{
			bool ret = false;

			switch( this.netType ) 
			{
				case NetRowType.Ahs:
					if(((AhsRecord) resp.Record).SiteNo == 0 || this.currentRow == AHS_MAX_ROW) 
					{
						ret = true;
					}
					break;

				case NetRowType.Link:
					if(((LinkRecord) resp.Record).SiteNo == 0 || this.currentRow == LINK_MAX_ROW) 
					{
						ret = true;
					}
					break;
				
				case NetRowType.Neighbor:
					if(((NeighborRecord) resp.Record).NearSite == 0 || this.currentRow == NEIGHBOR_MAX_ROW) 
					{
						ret = true;
					}
					break;

				case NetRowType.System:
					if(((SolnonexSystem) resp.Record).Hsid == 0 || this.currentRow == SYSTEM_MAX_ROW) 
					{
						ret = true;
					}
					break;
			}

			return ret;
		}
	}


	/// <summary>
	/// Arguments for the TableEngine.
	/// </summary>
	public class SolnonexTableRowEventArgs : EventArgs
	{
		/// <summary>
		/// Carries the engine state and the current row when TableEvent is raised.
		/// </summary>
		public SolnonexTableState State = SolnonexTableState.Idle;
		public int Row = 0;
		public SolnonexTableRowEventArgs(SolnonexTableState state, int row)
		{
			State = state;
			Row = row;
		}
	}
}
