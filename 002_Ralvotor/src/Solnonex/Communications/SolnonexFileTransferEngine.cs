/*
 * Moves a file between this program and the FEP in numbered blocks on a background thread, using
 * transactions built by the SolnonexMsgEngine passed to the constructor. A download first asks for
 * a grant that gives the file size. It then sizes transferingBytes to that size and fetches blocks
 * 1 through totalBlocks in order, copying each one into the array. An upload sends its request
 * with the whole array, then keeps sending whichever block the FEP's last reply asked for until
 * that number passes totalBlocks. Each step starts a transaction and then sleeps on threadLocker
 * until the transaction's completion handler or CancelTransfer pulses it; the blockIndex and
 * fileIndex fields carry the transfer position between the methods.
 */
using System;
using System.Text;
using System.Threading;

using Ralvotor.Solnonex.Communications;

using Ralvotor.Solnonex.Communications.Messages;

using System.Runtime.CompilerServices;

namespace Ralvotor.Solnonex.Communications
{
    /// <summary>
    /// Class to handle the requests to transfer files to and from the FEP.
    /// </summary>
    public class SolnonexFileTransferEngine : IDisposable
    {
        /// <summary>
        /// Raised on the worker thread, not the caller's, each time setFileTransferStatus records a
        /// state.
        /// </summary>
        public event SolnonexFileTransferStatusEventHandler FileTransferStatusEvent;
        /// <summary>
        /// Raised after each block goes through; the args carry a block number and fileIndex, the
        /// count of bytes moved so far.
        /// </summary>
        public event SolnonexFileBlockTransferredEventHandler FileBlockTransferredEvent;
        /// <summary>
        /// Raised once at the end of either worker, after bIsComplete is set, whether the transfer
        /// succeeded, failed or was canceled.
        /// </summary>
        public event EventHandler FileTransferCompleted; 
      
        /// <summary>
        /// Builds every transaction this class sends; sendLastUploadMessage also uses its first
        /// comm directly.
        /// </summary>
        private SolnonexMsgEngine msgEngine;
        
        /// <summary>
        /// Read when the download or upload request is built, so set it through FileType before
        /// starting a transfer.
        /// </summary>
        private FILE_TRANSFER_TYPE fileType;


        private FILE_TRANSFER_STATUS fileTransferStatus = FILE_TRANSFER_STATUS.IDLE;

        //File specific variables
        private UInt32 fileSize = 0;
        /// <summary>
        /// Holds the whole file. The caller fills it through TransferingBytes before an upload; for
        /// a download, requestFileDownload allocates it to the granted size and downloadBlock fills
        /// it block by block.
        /// </summary>
        private byte[] transferingBytes;
        /// <summary>
        /// Payload bytes per download block; the granted file size is capped at UInt16.MaxValue of
        /// these so the block count fits a UInt16.
        /// </summary>
        private const UInt16 DOWNLOAD_BLOCK_SIZE = 248;
        /// <summary>
        /// Payload bytes per upload block; each upload message puts a two-byte block number in
        /// front, so a full block message is 242 bytes.
        /// </summary>
        private const UInt16 UPLOAD_BLOCK_SIZE = 240;
        private UInt16 totalBlocks = 0;
        /// <summary>
        /// Byte offset into transferingBytes: the next write position during a download, and the
        /// end of the last block sent during an upload.
        /// </summary>
        private UInt32 fileIndex = 0;
        /// <summary>
        /// Block numbers start at 1; during a download the worker advances this, during an upload
        /// parseBlockResponse overwrites it with the block the FEP asks for next.
        /// </summary>
        private UInt16 blockIndex = 1; 

        //Thread related
        private System.Threading.Thread tTransferWorker = null;
        /// <summary>
        /// Set by CancelTransfer or Dispose; each wait loop and result check reads it, and a set
        /// flag makes the current step cancel its transaction, report CANCELED and return false.
        /// </summary>
        private bool bCancelTransfer = false;
        /// <summary>
        /// Monitor used both to sleep the worker while a transaction runs and to wake it on
        /// completion or cancel.
        /// </summary>
        private object threadLocker = new object();

        private bool bIsComplete = false;
        
        private object tag = null;

        /// <summary>
        /// Public constructor for SolnonexFileTransferEngine
        /// </summary>
        /// <param name="inMsgEngine">Created outside this class</param>
        public SolnonexFileTransferEngine(SolnonexMsgEngine inMsgEngine)
        {
            msgEngine = inMsgEngine;
        }

        //To give us more data to play with if we want to add it.
        public object Tag
        {
            get {return tag;}
            set{tag = value;}
        }

        /// <summary>
        /// Starts a thread to download a file from the FEP
        /// </summary>
        public void StartDownload()
        {
            tTransferWorker = new Thread(new ThreadStart(downloadFileWorker));
            // The background flag lets the process exit without waiting for this thread.
            tTransferWorker.IsBackground = true;
            tTransferWorker.Start();
        }


        /// <summary>
        /// Worker task on the thread.  Gets the file off the FEP
        /// </summary>
        private void downloadFileWorker()
        {
            bool badExit = false;
            // False leaves transferingBytes unallocated and skips the block loop.
            if (requestFileDownload())
            {
                // Resets the position so bytes are written from offset 0 and blocks are numbered
                // from 1; downloadBlockTrans_BeforeTransactionSuccess compares replies against
                // this blockIndex field.
                fileIndex = 0;
                blockIndex = 1;
                while (blockIndex <= totalBlocks)
                {
                    // The loop has no cancel check of its own; a cancel makes downloadBlock return
                    // false, which ends the loop here.
                    bool bDownloadBlock = downloadBlock(blockIndex);
                    if (bDownloadBlock)
                    {
                        raiseFileBlockTransferredEvent(blockIndex);
                        blockIndex++;
                    }
                    else
                    {
                        badExit = true;
                        break;
                    }
                }
            }
            else
            {
                badExit = true;
            }
            
            // The cancel-transfer message is sent on every exit, including after a full successful
            // download.
            sendFileTransferCancel();

            // Success is reported only when there was no cancel and no failed step; otherwise no
            // status is set here.
            if (!bCancelTransfer && !badExit)
            {
                setFileTransferStatus(FILE_TRANSFER_STATUS.SUCCESSFUL);
            }
            bIsComplete = true;
            if (FileTransferCompleted != null)
            {
                FileTransferCompleted(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sends the request to the FEP to download a file.
        /// </summary>
        /// <returns>TRUE if the request is granted.</returns>
        private bool requestFileDownload()
        {
            bool bAllowedToDownload = false;

            //The transaction
            SolnonexTransaction t = msgEngine.CreateTransaction();
            // The request names fileType, and a grant response is registered as the expected
            // reply.
            t.MessageToSend = new SolnonexFileDownloadRequest(fileType);
            // The completion handler pulses threadLocker so the wait below ends.
            t.TransactionComplete += new SolnonexTransactionEventHandler(fileTrans_TransactionComplete);
            t.ExpectMessageTypes.Add(typeof(SolnonexFileDownloadGrantResponse));
            t.SyncronousTransact();

            // Waits until the transaction completes or CancelTransfer sets the flag; both pulse
            // threadLocker, and the condition is rechecked after each wake.
            lock (threadLocker)
            {
                while (!t.IsComplete & !bCancelTransfer)
                {
                    Monitor.Wait(threadLocker);
                }
            }

            //Respond to the results
            if (!bCancelTransfer)
            {
                if(t.IsSuccess)
                {
                    SolnonexFileDownloadGrantResponse msg = t.ReceivedMessage as SolnonexFileDownloadGrantResponse;
                    if(msg!=null)
                    {
                        fileSize = msg.FileSize;
                        // Rejects files larger than 65535 × 248 = 16,252,680 bytes, the most
                        // 16-bit block numbers can cover, before getTotalBlocksForTransfer casts
                        // its count to UInt16.
                        if (fileSize > (UInt32)UInt16.MaxValue * DOWNLOAD_BLOCK_SIZE)
                        {
                            setFileTransferStatus(FILE_TRANSFER_STATUS.ERROR_GENERIC);
                            return bAllowedToDownload;
                        }
                        // A 1000-byte file gives 1000 / 248 = 4 full blocks plus an 8-byte
                        // remainder, so totalBlocks is 5.
                        totalBlocks = getTotalBlocksForTransfer(fileSize,DOWNLOAD_BLOCK_SIZE);
                        // A zero size gives zero blocks, and the transfer ends with
                        // ERROR_ZERO_LENGTH_FILE.
                        if (totalBlocks > 0)
                        {
                            transferingBytes = new byte[fileSize];
                            setFileTransferStatus(FILE_TRANSFER_STATUS.DOWNLOADING_FILE);
                            bAllowedToDownload = true;
                        }
                        else
                        {
                            setFileTransferStatus(FILE_TRANSFER_STATUS.ERROR_ZERO_LENGTH_FILE);
                        }
                    }
                }
                else
                {
                    // Failure causes are checked in order: timeout, NAK, then network NAK. The NAK
                    // text is passed on with ERROR_GENERIC.
                    if (t.IsTimeout)
                    {
                        setFileTransferStatus(FILE_TRANSFER_STATUS.TIME_OUT);
                    }
                    else if (t.IsNak)
                    {
                        SolnonexNak nak = t.ReceivedMessage as SolnonexNak;
                        if (nak != null)
                        {
                            setFileTransferStatus(FILE_TRANSFER_STATUS.ERROR_GENERIC,nak.MsgDescription());
                        }
                    }
                    else if (t.IsNetNak)
                    {
                        SolnonexNetNak netnak = t.ReceivedMessage as SolnonexNetNak;
                        if (netnak != null)
                        {
                            setFileTransferStatus(FILE_TRANSFER_STATUS.ERROR_GENERIC,netnak.MsgDescription());
                        }
                    }
                }
            }
            else
            {
                // Cancels the transaction this thread stopped waiting for.
                t.Cancel();
                setFileTransferStatus(FILE_TRANSFER_STATUS.CANCELED);
            }


            return bAllowedToDownload;
            
        }


		/// <summary>
		/// Downloads one block of the file from the FEP
		/// </summary>
		/// <param name="reqBlockNumber">Block number to download</param>
		/// <returns>TRUE if the block downloaded properly, These blocks are appended to the byte[] in the same order that the are requested</returns>
		private bool downloadBlock(UInt16 reqBlockNumber)
		{
			// Each block is its own request and reply transaction, and the
			// BeforeTransactionSuccess hook lets a reply with the wrong block number be turned
			// away.
			bool bBlockDownOK = false;
			SolnonexTransaction t = msgEngine.CreateTransaction();
			t.MessageToSend = new SolnonexFileDownloadBlockRequest(reqBlockNumber);
			t.ExpectMessageTypes.Add(typeof(SolnonexFileDownloadBlockResponse));
			t.BeforeTransactionSuccess += new SolnonexBeforeTransSuccessHandler(downloadBlockTrans_BeforeTransactionSuccess);
			t.TransactionComplete += new SolnonexTransactionEventHandler(fileTrans_TransactionComplete);
			t.SyncronousTransact();

			lock (threadLocker)
			{
				while (!t.IsComplete & !bCancelTransfer)
				{
					Monitor.Wait(threadLocker);
				}
			}

			//Respond to the results
			if (!bCancelTransfer)
			{
				if (t.IsSuccess)
				{
					SolnonexFileDownloadBlockResponse msg = t.ReceivedMessage as SolnonexFileDownloadBlockResponse;
					if (msg != null)
					{
						UInt16 blockIndex = msg.BlockIndex;
						// A reply for another block returns false without setting a status, which
						// ends the download.
						if (blockIndex == reqBlockNumber)
						{
							// The sum is taken in long so it can't wrap. The check keeps a block
							// from writing past the buffer sized from the grant: with a 1000-byte
							// file, block 5 starts at fileIndex 992 and may carry at most 8 bytes.
							if (msg.BlockData != null && transferingBytes != null &&
								(long)fileIndex + msg.BlockData.Length <= transferingBytes.Length)
							{
								//Get the bytes for this packet
								for (int i = 0; i < msg.BlockData.Length; i++)
								{
									// Bytes are appended at fileIndex, so the file comes out right
									// only when blocks arrive in order, which the sequential loop
									// and the block-number checks keep.
									transferingBytes[fileIndex] = msg.BlockData[i];
									fileIndex++;
								}
								bBlockDownOK = true;
							}
							else
							{
								setFileTransferStatus(FILE_TRANSFER_STATUS.ERROR_GENERIC);
							}
						}
					}
				}
				else
				{
					if (t.IsTimeout)
					{
						setFileTransferStatus(FILE_TRANSFER_STATUS.TIME_OUT);
					}
					else if (t.IsNak)
					{
						SolnonexNak nak = t.ReceivedMessage as SolnonexNak;
						if (nak != null)
						{
							setFileTransferStatus(FILE_TRANSFER_STATUS.ERROR_GENERIC,nak.MsgDescription());
						}
					}
					else if (t.IsNetNak)
					{
						SolnonexNetNak netnak = t.ReceivedMessage as SolnonexNetNak;
						if (netnak != null)
						{
							setFileTransferStatus(FILE_TRANSFER_STATUS.ERROR_GENERIC, netnak.MsgDescription());
						}
					}
				}
			}
			else
			{
				// Cancels the transaction the worker stopped waiting on before reporting CANCELED.
				t.Cancel();
				setFileTransferStatus(FILE_TRANSFER_STATUS.CANCELED);
			}
			return bBlockDownOK;
		}

		/// <summary>
		/// Runs before a block transaction is accepted as a success; a reply whose block number
		/// differs from the blockIndex field gets Cancel set so it isn't taken as this block's
		/// answer.
		/// </summary>
		void downloadBlockTrans_BeforeTransactionSuccess(object sender, SolnonexBeforeTransSuccessEventArgs args)
		{
			SolnonexTransaction t = sender as SolnonexTransaction;
			if (t != null)
			{
				// Only block replies are checked; any other message type leaves Cancel untouched.
				SolnonexFileDownloadBlockResponse resp = t.ReceivedMessage as SolnonexFileDownloadBlockResponse;
				if (resp != null)
				{
					UInt16 blockIndex = resp.BlockIndex;
					//We want to do something here to verify the correct block index is transfering
				    //for some reason we will get a duplicate block and mess up the bytes array
					//so Ive added the following if block to ward off the duplicate blocks.
					if (blockIndex != this.blockIndex)
					{
						args.Cancel = true;
					}
				}
			}
		}

		/// <summary>
        /// Starts a thread to upload a file from the local PC to the FEP
        /// </summary>
        public void StartUpload()
        {
            if (tTransferWorker != null)
            {
                // Waits for any earlier worker to finish before a new thread reuses the shared
                // buffer and position fields.
                tTransferWorker.Join();
            }
            tTransferWorker = new Thread(new ThreadStart(uploadFileWorker));
            tTransferWorker.IsBackground = true;
            tTransferWorker.Start();
        }

        /// <summary>
        /// Worker task on the thread.  Sends the file to the FEP
        /// </summary>
        private void uploadFileWorker()
        {
            bool badExit = false;
            // requestFileUpload sets totalBlocks and, from the FEP's reply, the first blockIndex
            // to send.
            if (requestFileUpload())
            {
                // blockIndex is never incremented here. Each uploadBlock reply sets it to the
                // block the FEP wants next, so the loop ends once the FEP asks for a block past
                // totalBlocks, or when cancel is set.
                while (blockIndex <= totalBlocks && !bCancelTransfer)
                {
                    bool bUploadBlockDone = uploadBlock(blockIndex);
                    if (bUploadBlockDone)
                    {
                        // The number reported is the block the FEP asked for next, because
                        // parseBlockResponse has already overwritten blockIndex.
                        raiseFileBlockTransferredEvent(blockIndex);
                    }
                    else
                    {
                        badExit = true;
                        break;
                    }
                }
            }
            else
            {
                badExit = true;
            }


            if (!bCancelTransfer && !badExit)
            {
                // The empty final block message is sent without waiting for a reply, and then
                // SUCCESSFUL is reported.
                sendLastUploadMessage();
                setFileTransferStatus(FILE_TRANSFER_STATUS.SUCCESSFUL);
            }
            else
            {
                //Send the special messages for canceling a file transfer.
                sendFileTransferCancel();
                // After a cancel or any failed step, both end messages are sent, each with a short
                // timeout and no retries.
                sendFileUploadComplete();
            }
            bIsComplete = true;
            if (FileTransferCompleted != null)
            {
                FileTransferCompleted(this, EventArgs.Empty);
            }
        }


        public bool requestFileUpload()
        {
            
            bool bAllowedToDownload = false;
            // TransferingBytes must be set first; a null array throws here before any status is
            // set.
            fileSize = (UInt32)transferingBytes.Length;
            // 1000 bytes at 240 per block is 4 full blocks plus 40 bytes, so 5 blocks.
            totalBlocks = getTotalBlocksForTransfer(fileSize, UPLOAD_BLOCK_SIZE);
            if (fileSize != 0)
            {
                setFileTransferStatus(FILE_TRANSFER_STATUS.REQUESTING_FILE_UPLOAD);
                //The transaction
                SolnonexTransaction t = msgEngine.CreateTransaction();
                SolnonexFileUploadRequest requestMsg = new SolnonexFileUploadRequest(fileType, fileSize);
                requestMsg.FirmwareFileHeader = transferingBytes; 
                t.MessageToSend = requestMsg;
                // The grant arrives as a block reply, and parseBlockResponse takes the first block
                // number the FEP wants from it.
                t.ExpectMessageTypes.Add(typeof(SolnonexFileUploadBlockResponse));
                t.TransactionComplete += new SolnonexTransactionEventHandler(fileTrans_TransactionComplete);
                t.SyncronousTransact();

                lock (threadLocker)
                {
                    while (!t.IsComplete & !bCancelTransfer)
                    {
                        Monitor.Wait(threadLocker);
                    }
                }

                //Respond to the results
                if (!bCancelTransfer)
                {
                    if(parseBlockResponse(t))
                    {

                        setFileTransferStatus(FILE_TRANSFER_STATUS.UPLOADING_FILE);
                        bAllowedToDownload = true;
                    }
                }
                else
                {
                    t.Cancel();
                    setFileTransferStatus(FILE_TRANSFER_STATUS.CANCELED);
                }
            }
            else
            {
                setFileTransferStatus(FILE_TRANSFER_STATUS.ERROR_ZERO_LENGTH_FILE);
            }

            return bAllowedToDownload;

        }


        private bool uploadBlock(UInt16 reqBlockNumber)
        {
            bool bBlockUpOK = false;
            byte[] msgBytes = null;
            SolnonexTransaction t = msgEngine.CreateTransaction();
            
            // The offset comes from the blockIndex field, which parseBlockResponse last set and
            // uploadFileWorker also passed as reqBlockNumber; block 3 starts at (3 − 1) × 240 =
            // 480.
            fileIndex =((UInt32)(blockIndex-1)) * UPLOAD_BLOCK_SIZE;
            UInt32 indexPlus = fileIndex + UPLOAD_BLOCK_SIZE;
            // A whole block fits when its end is within the array: for a 1000-byte file, block 3
            // ends at 720 and goes out full as a 242-byte message.
            if ( indexPlus <= transferingBytes.Length)
            {
                msgBytes = new byte[UPLOAD_BLOCK_SIZE + 2];
                // Each message is the block number in two big-endian bytes, followed by the
                // payload.
                ByteShift.PutUShortInBuff(msgBytes, 0, blockIndex, ProcType.BigEndian);
                ByteShift.PutBytesInBuff(
                    msgBytes, 2, ByteShift.CopyBytesFromArray(transferingBytes, (int)fileIndex, (int)UPLOAD_BLOCK_SIZE), UPLOAD_BLOCK_SIZE);
                fileIndex += UPLOAD_BLOCK_SIZE;
            }
            else
            {
                // This is the last, shorter block. Block 5 of a 1000-byte file starts at 960, so
                // 40 bytes go out in a 42-byte message and fileIndex ends at 1000.
                msgBytes = new byte[(transferingBytes.Length - fileIndex) + 2];
                ByteShift.PutUShortInBuff(msgBytes, 0, blockIndex, ProcType.BigEndian);
                ByteShift.PutBytesInBuff(
                    msgBytes, 2, ByteShift.CopyBytesFromArray(transferingBytes, (int)fileIndex, (int)(transferingBytes.Length - fileIndex)), (int)(transferingBytes.Length - fileIndex));
                fileIndex += (UInt16)(transferingBytes.Length - fileIndex);
            }
            t.MessageToSend = new SolnonexFileUploadBlockRequest(msgBytes);
            t.ExpectMessageTypes.Add(typeof(SolnonexFileUploadBlockResponse));
            t.TransactionComplete += new SolnonexTransactionEventHandler(fileTrans_TransactionComplete);
            t.SyncronousTransact();

            lock (threadLocker)
            {
                while (!t.IsComplete & !bCancelTransfer)
                {
                    Monitor.Wait(threadLocker);
                }
            }
            //Respond to the results
            if (!bCancelTransfer)
            {
                // Success means the reply was a block response, and its requested block number now
                // sits in blockIndex.
                if (parseBlockResponse(t))
                {
                    bBlockUpOK = true;
                }
            }
            else
            {
                t.Cancel();
                setFileTransferStatus(FILE_TRANSFER_STATUS.CANCELED);
            }

            return bBlockUpOK;
        }

        /// <summary>
        /// Sends an empty message to the FEP indicating to it that the last block was sent
        /// </summary>
        private void sendLastUploadMessage()
        {
            try
            {
                // Two zero bytes, which in the uploadBlock layout is block number 0 with no
                // payload. They are sent straight through the first comm without a transaction, so
                // no reply is awaited.
                byte[] bytes = new byte[2];
                msgEngine.Comm.Send(new SolnonexFileUploadBlockRequest(bytes));
            }
            catch(Exception ex)
            {
                ErrLg.Write(ex.ToString());
                // Logged then rethrown; on the worker thread this ends the thread before
                // SUCCESSFUL and the completion event are raised.
                throw;
            }
        }

        /// <summary>
        /// Sends a message to the FEP indicating to it that the file upload is finished
        /// </summary>
        private void sendFileUploadComplete()
        {
            SolnonexTransaction t = msgEngine.CreateTransaction();
            // A timeout of 1 and no retries replace the engine's defaults. No completion handler
            // is attached, and the reply isn't checked.
            t.TimeOut = 1;
            t.Retries = 0;
            t.MessageToSend = new SolnonexFileUploadCompleteRequest();
            t.ExpectMessageTypes.Add(typeof(SolnonexAck));
            
            t.SyncronousTransact();

            
        }


        /// <summary>
        /// Shared by requestFileUpload and uploadBlock. On success it stores the FEP's requested
        /// block number in blockIndex and returns true; on failure it sets TIME_OUT or
        /// ERROR_GENERIC with any NAK text. A null transaction, or a success carrying another
        /// message type, returns false with no status set.
        /// </summary>
        private bool parseBlockResponse(SolnonexTransaction trans)
        {
            bool retVal=false;
            if(trans!=null)
            {
                if (trans.IsSuccess)
                {
                    SolnonexFileUploadBlockResponse msg = trans.ReceivedMessage as SolnonexFileUploadBlockResponse;
                    if (msg != null)
                    {
                        blockIndex = msg.BlockRequested;
                        retVal = true;
                    }
                }
                else
                {
                    if (trans.IsTimeout)
                    {
                        setFileTransferStatus(FILE_TRANSFER_STATUS.TIME_OUT);
                    }
                    else if (trans.IsNak)
                    {
                        SolnonexNak nak = trans.ReceivedMessage as SolnonexNak;
                        if(nak!=null)
                        {
                            setFileTransferStatus(FILE_TRANSFER_STATUS.ERROR_GENERIC,nak.MsgDescription());
                        }
                    }
                    else if (trans.IsNetNak)
                    {
                        SolnonexNetNak netnak = trans.ReceivedMessage as SolnonexNetNak;
                        if(netnak!=null)
                        {
                            setFileTransferStatus(FILE_TRANSFER_STATUS.ERROR_GENERIC,netnak.MsgDescription());
                        }
                    }
                }
            }
            return retVal;
        }


        /// <summary>
        /// Cancel the current file transfer
        /// </summary>
        public void CancelTransfer()
        {
            lock (threadLocker)
            {
                // Setting the flag and pulsing under the lock wakes a worker blocked in any of the
                // wait loops, which then cancels its transaction and reports CANCELED.
                bCancelTransfer = true;
                Monitor.PulseAll(threadLocker);
            }
        }

        /// <summary>
        /// Sends a message to the fep to tell it to cancel this transfer.
        /// </summary>
        private void sendFileTransferCancel()
        {
            // Uses the same short timeout and zero retries as sendFileUploadComplete, and the
            // result isn't examined.
            SolnonexTransaction t = msgEngine.CreateTransaction();
            t.TimeOut = 1;
            t.Retries = 0;
            t.MessageToSend = new SolnonexFileCancelTransferRequest();
            t.ExpectMessageTypes.Add(typeof(SolnonexAck));
            
            t.SyncronousTransact();
        }


        /// <summary>
        /// Wakes the transfer thread waiting on the transaction.
        /// </summary>
        /// <param name="sender">Transaction that was expecting the message</param>
        /// <param name="args">The aguments passed for the transaction complete event.</param>
        void fileTrans_TransactionComplete(object sender, SolnonexTransactionEventArgs args)
        {
            lock (threadLocker)
            {
                // Only wakes the waiters; each wait loop reads IsComplete on its own transaction
                // to decide whether to keep waiting.
                Monitor.PulseAll(threadLocker);
            }
        }

        /// <summary>
        /// Given a total file byte size, what are we looking at, in terms of transfer blocks?
        /// </summary>
        /// <param name="size">The file size in bytes</param>
        /// <param name="blockSize">The block size for this transfer context</param>
        /// <returns>Total blocks for this transfer</returns>
        private UInt16 getTotalBlocksForTransfer(UInt32 size, UInt16 blockSize)
        {
            // Rounds size over blockSize up: 480 bytes at 240 gives 2 and 481 gives 3. Any size
            // from 1 to blockSize − 1 gives 1, and 0 gives 0.
            UInt16 totalBlocks = 0;
            try
            {
                if (size == 0) { return 0; }
                else if (size < blockSize)
                {
                    totalBlocks = 1;
                }
                else
                {
                    // The cast has no range check; requestFileDownload caps the size first so the
                    // download count fits.
                    totalBlocks = (UInt16)(size / blockSize);
                    if (size % blockSize != 0)
                    {
                        totalBlocks++;
                    }
                }
            }
            catch(Exception ex)
            {
                ErrLg.Write(ex.ToString());
                throw;
            }
            return totalBlocks;
        }

        /// <summary>
        /// Return the enum value as string
        /// </summary>
        /// <returns></returns>
        public static string GetStatusAsString(FILE_TRANSFER_STATUS status)
        {
            // Values outside the listed cases return an empty string.
            string retVal = "";
            switch (status)
            {
                case FILE_TRANSFER_STATUS.IDLE:
                    retVal = "Idle";
                    break;
                case FILE_TRANSFER_STATUS.REQUESTING_FILE_DOWNLOAD:
                    retVal = "Requesting the file download.";
                    break;
                case FILE_TRANSFER_STATUS.REQUESTING_FILE_UPLOAD:
                    retVal = "Requesting a file upload.";
                    break;
                case FILE_TRANSFER_STATUS.DOWNLOADING_FILE:
                    retVal = "Downloading";
                    break;
                case FILE_TRANSFER_STATUS.UPLOADING_FILE:
                    retVal = "Uploading";
                    break;
                case FILE_TRANSFER_STATUS.ERROR_GENERIC:
                    retVal = "There was an error transfering the file.";
                    break;
                case FILE_TRANSFER_STATUS.ERROR_ZERO_LENGTH_FILE:
                    retVal = "The specified file contains no data.";
                    break;
                case FILE_TRANSFER_STATUS.TIME_OUT:
                    retVal = "The File Transfer has timed out.";
                    break;
                case FILE_TRANSFER_STATUS.CANCELED:
                    retVal = "The File Transfer has been canceled.";
                    break;
                case FILE_TRANSFER_STATUS.SUCCESSFUL:
                    retVal = "The File Transfer is complete";
                    break;
                default:
                    retVal = "";
                    break;
            }
            return retVal;
        }

        private void setFileTransferStatus(FILE_TRANSFER_STATUS transferStatus)
        {
            // The status is stored before the event is raised, so handlers reading TransferStatus
            // see the new value.
            fileTransferStatus = transferStatus;
            if (FileTransferStatusEvent != null)
            {
                FileTransferStatusEvent(this, new SolnonexFileTransferStatusEventArgs(transferStatus));
            }
        }

        private void setFileTransferStatus(FILE_TRANSFER_STATUS transferStatus,string additionalDescription)
        {
            // Same as the overload above, but the args also carry a description, such as a NAK's
            // text, which ToString appends.
            fileTransferStatus = transferStatus;
            if (FileTransferStatusEvent != null)
            {
                FileTransferStatusEvent(this, new SolnonexFileTransferStatusEventArgs(transferStatus,additionalDescription));
            }
        }



        /// <summary>
        /// Raise the progress event to tell anyone listening we have completed a block transfer on a seperate thread.
        /// </summary>
        /// <param name="blockIndex">The block index that just recieved the transfer.</param>
        private void raiseFileBlockTransferredEvent(UInt16 blockIndex)
        {

            if (FileBlockTransferredEvent != null)
            {
                // fileIndex gives the byte count reached so far, alongside the block number.
                FileBlockTransferredEvent(this, new SolnonexFileBlockTransferredEventArgs(blockIndex, (int)fileIndex));
            }
        }


        #region File byte Manipulation functions

        public FILE_TRANSFER_STATUS TransferStatus
        {
            get { return fileTransferStatus; }
        }

        public FILE_TRANSFER_TYPE FileType
        {
            get { return fileType; }
            set { fileType = value; }
        }

        public byte[] TransferingBytes
        {
            get{return transferingBytes;}
            set{transferingBytes = value;}
        }

        public UInt16 TotalBlocks
        {
            get { return totalBlocks; }
        }

        public int TotalBytes
        {
            get
            {
                // Throws if no array has been set.
                return transferingBytes.Length;
            }
        }

        public UInt32 FileIndex
        {
            get { return fileIndex; }
        }

        public bool IsCompleted
        {
            get { return bIsComplete; }
        }

        #endregion



        #region IDisposable Members

        public void Dispose()
        {
            // Sets the cancel flag and wakes any waiting worker, then joins it, so Dispose returns
            // only after the worker has sent its end messages and raised FileTransferCompleted.
            bCancelTransfer = true;
            lock (threadLocker)
            {
                Monitor.PulseAll(threadLocker);
            }
            if (tTransferWorker != null)
            {
                tTransferWorker.Join();
            }
            
        }
        #endregion
    }


    public delegate void SolnonexFileTransferStatusEventHandler(object sender, SolnonexFileTransferStatusEventArgs e);
    public delegate void SolnonexFileBlockTransferredEventHandler(object sender, SolnonexFileBlockTransferredEventArgs e);

    public class SolnonexFileTransferStatusEventArgs : EventArgs
    {
        public FILE_TRANSFER_STATUS FileTransferStatus
        {
            get { return fileTransferStatus; }
            set { fileTransferStatus = value; }
        }

        public string AdditionalDescription
        {
            // Write-only; the description is read back only through ToString.
            set { additionalDescrition = value; }
        }

        private FILE_TRANSFER_STATUS fileTransferStatus = FILE_TRANSFER_STATUS.IDLE;
        private string additionalDescrition = "";

        public SolnonexFileTransferStatusEventArgs(FILE_TRANSFER_STATUS statusType)
        {
            fileTransferStatus = statusType;
        }

        public SolnonexFileTransferStatusEventArgs(FILE_TRANSFER_STATUS statusType, string description)
        {
            fileTransferStatus = statusType;
            additionalDescrition = description;
        }

        public override string ToString()
        {
            StringBuilder value = new StringBuilder();
            value.Append(SolnonexFileTransferEngine.GetStatusAsString(fileTransferStatus));
            // The description is added after a space only when it is non-empty.
            if (additionalDescrition.Length > 0)
            {
                value.Append(" ");
                value.Append(additionalDescrition);
            }
            return value.ToString();
        }
    }
}
