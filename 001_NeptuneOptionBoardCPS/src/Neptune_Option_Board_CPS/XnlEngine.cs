/*
 * Keeps one TCP link to the radio and runs every radio job over it. TryConnect opens the socket,
 * starts ReceiveLoop on a background thread and then blocks on handshakeDone. Meanwhile
 * HandleMessage moves conMgmtState through the XNL handshake, and each reply it handles sends the
 * next request. After the handshake, every data message is acknowledged and its XCMP content is
 * decoded by HandleXcmp. Replies meant for jobs go into the replies queue, which the running job
 * thread takes one at a time through WaitReply, so jobs share that queue. Every outgoing XCMP
 * message passes through SendXcmp, which stamps it with the addresses learned in the handshake and
 * with the running transaction id and counter.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ralvotor;
using XnlMessageFactory;

namespace Neptune_Option_Board_CPS
{
    /// <summary>
    /// The radio link: the TCP connection to the radio (host and port from the settings), the XNL
    /// handshake and the XCMP jobs of the Device menu. A job starts on a thread of its own, waits
    /// there for the replies that the receive thread hands on and ends with its events; its status
    /// and messages are shown on the form's thread. The model and serial number replies are taken
    /// by the receive thread itself.
    /// </summary>
    public class XnlEngine
    {
        /// <summary>
        /// Handshake progress: each WAIT_ value names the reply that HandleMessage expects next.
        /// DONE and FAILED are the two outcomes that wake TryConnect.
        /// </summary>
        public enum ConMgmtState
        {
            DISCONNECTED,
            WAIT_MASTER_STATUS,
            WAIT_AUTH_KEY,
            WAIT_DEV_CONN,
            WAIT_SYSMAP,
            DONE,
            FAILED
        }

        /// <summary>
        /// Written by the receive thread during the handshake and read by TryConnect once
        /// handshakeDone is set or the wait times out. FlashCPOB reconnects whenever this is not
        /// DONE.
        /// </summary>
        public ConMgmtState conMgmtState = ConMgmtState.DISCONNECTED;

        // option board images that Form1.GetNewestObFiles prepares for FlashCPOB
        public List<byte[]> hexDataPayloads = new List<byte[]>();
        /// <summary>
        /// Firmware image for FlashJob, cut into blocks by SplitBlocks; a null image gives a
        /// session with no data blocks.
        /// </summary>
        public byte[] binData;
        /// <summary>
        /// Boot code image, handled like binData in the last session of FlashJob.
        /// </summary>
        public byte[] bootData;

        /// <summary>
        /// Blocks of the running job: the progress bar's maximum, and after a frequency file read
        /// the number of sites.
        /// </summary>
        public ushort blockCount;


        public event CpUploadCompleteHandler CpUploadCompleteEvent;
        public event FfUploadCompleteHandler FfUploadCompleteEvent;
        public event ObOperationCompleteHandler ObOperationCompleteEvent;
        public event StartProgressEventHandler StartProgressEvent;
        public event UpdateProgressEventHandler UpdateProgressEvent;
        public event RemoveProgessEventHandler RemoveProgressEvent;

        // how long the handshake and each reply are waited for, in ms
        private const int REPLY_TIMEOUT = 3000;

        private Form1 owner;
        private SuTcpConnection tcpConn;
        /// <summary>
        /// Set by HandleMessage on DONE or FAILED, and by ReceiveLoop when the current link ends.
        /// TryConnect resets it before starting the receive thread, so a signal left from an
        /// earlier attempt cannot end the new wait early.
        /// </summary>
        private ManualResetEvent handshakeDone = new ManualResetEvent(false);
        /// <summary>
        /// Filled by the receive thread in HandleXcmp and emptied by the job thread through
        /// WaitReply and StartJob; BlockingCollection lets the two threads share it without a lock
        /// of their own.
        /// </summary>
        private BlockingCollection<XcmpMessage> replies = new BlockingCollection<XcmpMessage>();
        /// <summary>
        /// Source address of the master status broadcast, used as the destination of every XCMP
        /// message.
        /// </summary>
        private ushort masterAddress;
        /// <summary>
        /// Address the radio assigns in a successful device connection reply; it is the source of
        /// every XCMP message and data acknowledgement.
        /// </summary>
        private ushort xnlAddress;
        /// <summary>
        /// Pre-incremented in SendXcmp, so the first message carries 1; as a ushort it wraps from
        /// 65535 back to 0.
        /// </summary>
        private ushort transactionId;
        /// <summary>
        /// Runs 0 to 7 and is copied into the XNL flags of each XCMP message.
        /// </summary>
        private byte counter;

        public XnlEngine(Form1 form)
        {
            owner = form;
        }

        public bool IsSockConnected
        {
            // False before any connection and after TcpDisconnect. Otherwise it reflects the
            // socket's state as of its last operation.
            get { return tcpConn != null && tcpConn.Sock.Connected; }
        }

        #region Connection
        /// <summary>
        /// Connects and runs the XNL handshake: master query, auth key request, device connection
        /// request with the TEA value, sysmap request. DONE when the radio accepted all of it.
        /// </summary>
        public ConMgmtState TryConnect()
        {
            // Drops any earlier link first. Its receive loop then finds conn != tcpConn and leaves
            // the new handshake alone.
            TcpDisconnect();
            try
            {
                Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                sock.Connect(Properties.Settings.Default.RadioHost, Properties.Settings.Default.RadioPort);
                tcpConn = new SuTcpConnection();
                tcpConn.Sock = sock;
                tcpConn.packetStore = new MemoryStream();
                // Reset before the receive thread starts, so only this attempt's outcome can
                // release the wait below.
                handshakeDone.Reset();
                Thread rx = new Thread(ReceiveLoop);
                rx.IsBackground = true;
                rx.Start(tcpConn);

                // From here on the receive thread advances the state; the master status broadcast
                // that answers this query starts the chain in HandleMessage.
                conMgmtState = ConMgmtState.WAIT_MASTER_STATUS;
                Send(new XnlMasterQuery());
                // Returns on DONE, on FAILED, on loss of the link, or after REPLY_TIMEOUT. A
                // time-out leaves whichever WAIT_ state had been reached.
                handshakeDone.WaitOne(REPLY_TIMEOUT);
            }
            catch (Exception ex)
            {
                ErrLg.Write("Exception in TryConnect: " + ex.Message);
            }
            // Captured before TcpDisconnect resets the state to DISCONNECTED, so the caller still
            // sees where the handshake stopped, for example WAIT_AUTH_KEY after a time-out.
            ConMgmtState state = conMgmtState;
            if (state != ConMgmtState.DONE)
                TcpDisconnect();
            return state;
        }

        public void TcpDisconnect()
        {
            if (tcpConn != null)
            {
                // Closing the socket makes the blocked Receive in ReceiveLoop throw, which ends
                // that thread.
                tcpConn.Sock.Close();
                tcpConn = null;
            }
            conMgmtState = ConMgmtState.DISCONNECTED;
        }

        private void ReceiveLoop(object o)
        {
            SuTcpConnection conn = (SuTcpConnection)o;
            try
            {
                int n;
                // Receive returns 0 when the radio closes the connection, which ends the loop just
                // as an exception does.
                while ((n = conn.Sock.Receive(conn.packet)) > 0)
                {
                    // append to the TCP buffer, then take every whole frame out of it
                    long pos = conn.packetStore.Position;
                    conn.packetStore.Seek(0, SeekOrigin.End);
                    conn.packetStore.Write(conn.packet, 0, n);
                    // Restoring the read position lets ProcessPacket resume at the first
                    // unconsumed byte. That byte may start a partial frame left over from the
                    // previous read.
                    conn.packetStore.Position = pos;
                    while (conn.ProcessPacket())
                    {
                        // Rewound so that the opcode peek and the decoders read the frame from its
                        // first byte.
                        conn.ReceivedMessage.Position = 0;
                        HandleMessage(conn.ReceivedMessage);
                    }
                    // Once every byte has been consumed the buffer is emptied so it does not grow
                    // without end. A trailing partial frame keeps it as it is until more data
                    // arrives.
                    if (conn.packetStore.Position == conn.packetStore.Length)
                        conn.packetStore.SetLength(0);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Receive ended: " + ex.Message);
            }
            // Only the current link is closed and signalled here. A loop ended by TcpDisconnect or
            // by a reconnect finds tcpConn changed and does nothing.
            if (conn == tcpConn)
            {
                conn.Sock.Close();
                handshakeDone.Set();    // a handshake still running has failed
            }
        }

        /// <summary>
        /// Dispatches one XNL frame by its opcode. Opcodes not listed here are dropped without a
        /// reply.
        /// </summary>
        private void HandleMessage(MemoryStream ms)
        {
            switch (XnlMessage.PeekOpCode(ms, 0))
            {
                case XnlMasterStatusBrdcst.XNL_OPCODE:
                    XnlMasterStatusBrdcst msb = new XnlMasterStatusBrdcst();
                    msb.Decode(ms);
                    // Later used as the destination of every XCMP message in SendXcmp.
                    masterAddress = msb.SourceAddress;
                    conMgmtState = ConMgmtState.WAIT_AUTH_KEY;
                    Send(new XnlAuthKeyRequest());
                    break;
                case XnlAuthKeyReply.XNL_OPCODE:
                    XnlAuthKeyReply akr = new XnlAuthKeyReply();
                    akr.Decode(ms);
                    conMgmtState = ConMgmtState.WAIT_DEV_CONN;
                    Send(new XnlDevConReq(akr));
                    break;
                case XnlDevConnReply.XNL_OPCODE:
                    XnlDevConnReply dcr = new XnlDevConnReply();
                    dcr.Decode(ms);
                    // Any other result code ends the handshake as FAILED and wakes TryConnect at
                    // once instead of after the time-out.
                    if (dcr.ResultCode == XnlDevConnReply.RESULT_SUCCESS)
                    {
                        xnlAddress = dcr.XnlAddress;
                        conMgmtState = ConMgmtState.WAIT_SYSMAP;
                        Send(new XnlDevSysmapReq());
                    }
                    else
                    {
                        conMgmtState = ConMgmtState.FAILED;
                        handshakeDone.Set();
                    }
                    break;
                // The content of the sysmap broadcast is not decoded; its arrival alone completes
                // the handshake.
                case XnlDevSysmapBrdcst.XNL_OPCODE:
                    conMgmtState = ConMgmtState.DONE;
                    handshakeDone.Set();
                    break;
                case XnlDataMsg.XNL_OPCODE:
                    XnlDataMsg dm = new XnlDataMsg();
                    dm.Decode(ms);
                    // The radio's data message is acknowledged before its XCMP content is handled,
                    // with this device's assigned address as the source.
                    XnlDataMsgAck ack = new XnlDataMsgAck(dm);
                    ack.SourceAddress = xnlAddress;
                    Send(ack);
                    HandleXcmp(ms);
                    break;
            }
        }

        /// <summary>
        /// Reads the XCMP opcode at XCMP_ID_OFFSET inside the frame, then rewinds to 0 so the
        /// chosen message decodes the whole frame.
        /// </summary>
        private void HandleXcmp(MemoryStream ms)
        {
            XcmpMessage msg;
            switch (XnlMessage.PeekOpCode(ms, XcmpMessage.XCMP_ID_OFFSET))
            {
                // Status replies never reach the replies queue; the model and serial number are
                // stored directly, so ReadModelNumber needs no job thread. Failed results and
                // other conditions are ignored.
                case XcmpRadioStatusReply.XCMP_OPCODE:
                    XcmpRadioStatusReply rsr = new XcmpRadioStatusReply();
                    ms.Position = 0;
                    rsr.Decode(ms);
                    if (rsr.Result == XcmpMessage.RESULT_SUCCESS && rsr.Condition == XcmpRadioStatusRequest.MODEL_NUMBER)
                        Form1.ConnectedRadioModelNumber = rsr.Status;
                    else if (rsr.Result == XcmpMessage.RESULT_SUCCESS && rsr.Condition == XcmpRadioStatusRequest.SERIAL_NUMBER)
                        Form1.ConnectedRadioSerialNumber = rsr.Status;
                    return;
                // During ReadSession the radio sends its data blocks as data session requests, so
                // these are queued like replies.
                case XcmpDataSessionRequest.XCMP_OPCODE:
                    msg = new XcmpDataSessionRequest();
                    break;
                case XcmpDataSessionReply.XCMP_OPCODE:
                    msg = new XcmpDataSessionReply();
                    break;
                case XcmpShutdownReply.XCMP_OPCODE:
                    msg = new XcmpShutdownReply();
                    break;
                case XcmpVersionInfoReply.XCMP_OPCODE:
                    msg = new XcmpVersionInfoReply();
                    break;
                // Any other XCMP opcode is dropped, so no job ever waits on it.
                default:
                    return;
            }
            ms.Position = 0;
            msg.Decode(ms);
            replies.Add(msg);
        }

        /// <summary>
        /// Frames the message as a 2-byte length in g_procType byte order followed by the message
        /// bytes; a 20-byte message goes out as 22 bytes.
        /// </summary>
        private void Send(XnlMessage msg)
        {
            byte[] bytes = msg.ToBytes();
            MemoryStream frame = new MemoryStream();
            ByteShift.PutUShortInBuff((ushort)bytes.Length, frame, ByteShift.g_procType);
            frame.Write(bytes, 0, bytes.Length);
            // Taken once into a local, so every step below uses the same connection even if
            // tcpConn is replaced or cleared at the same time.
            SuTcpConnection conn = tcpConn;
            try
            {
                // The receive thread (handshake requests and acknowledgements) and a job thread
                // can both send. The lock keeps their frames from interleaving on the socket.
                lock (conn)
                {
                    conn.Sock.Send(frame.ToArray());
                }
            }
            catch (Exception ex)
            {
                // the link is gone: the job waiting for the reply ends by its time-out
                ErrLg.Write("Exception in XnlEngine.Send: " + ex.Message);
            }
        }

        private void SendXcmp(XcmpMessage msg)
        {
            // Addresses come from the handshake, so XCMP messages are only meaningful once
            // conMgmtState has reached DONE.
            msg.DestinationAddress = masterAddress;
            msg.SourceAddress = xnlAddress;
            msg.TransactionId = ++transactionId;
            msg.xnlFlags.Counter = counter;
            // The counter wraps within three bits: 7 is followed by 0.
            counter = (byte)((counter + 1) & 0x7);
            Send(msg);
        }

        /// <summary>
        /// Returns null when nothing arrives within REPLY_TIMEOUT. Callers cast with as, so a null
        /// and a reply of the wrong type both count as failure.
        /// </summary>
        private XcmpMessage WaitReply()
        {
            XcmpMessage msg;
            replies.TryTake(out msg, REPLY_TIMEOUT);
            return msg;
        }
        #endregion

        #region Data sessions
        /// <summary>
        /// One data session request, true when the radio answered it with success.
        /// </summary>
        private bool SessionRequest(byte function, byte sessionId, byte[] data)
        {
            XcmpDataSessionRequest req = new XcmpDataSessionRequest();
            req.Function = function;
            req.SessionId = sessionId;
            req.DataLength = (ushort)data.Length;
            req.DataPayload = data;
            SendXcmp(req);
            XcmpDataSessionReply reply = WaitReply() as XcmpDataSessionReply;
            // Function and session id must both match. A reply to some other step therefore cannot
            // be taken as success for this one.
            return reply != null && reply.Result == XcmpMessage.RESULT_SUCCESS
                && reply.Function == function && reply.SessionId == sessionId;
        }

        /// <summary>
        /// Writes a session: its header, the blocks (one progress step each), then the end.
        /// </summary>
        private bool WriteSession(byte sessionId, byte[] header, List<byte[]> blocks)
        {
            // Any failed step ends the whole session with false, and no end request is sent.
            if (!SessionRequest(XcmpDataSessionRequest.DATA_SES_FUNC_START, sessionId, header))
                return false;
            foreach (byte[] block in blocks)
            {
                if (!SessionRequest(XcmpDataSessionRequest.DATA_SES_FUNC_DATA, sessionId, block))
                    return false;
                // One progress step per data block and none for the start or end requests, so a
                // blockCount equal to the number of blocks fills the bar exactly.
                if (UpdateProgressEvent != null)
                    UpdateProgressEvent();
            }
            return SessionRequest(XcmpDataSessionRequest.DATA_SES_FUNC_END, sessionId, new byte[0]);
        }

        /// <summary>
        /// Reads a session back, null when the radio has none or does not answer.
        /// </summary>
        private List<byte[]> ReadSession(byte sessionId)
        {
            // The radio answers the read request with a stream of data session requests carrying
            // the blocks, ended by a data session reply.
            List<byte[]> blocks = new List<byte[]>();
            XcmpDataSessionRequest req = new XcmpDataSessionRequest();
            req.Function = XcmpDataSessionRequest.DATA_SES_FUNC_READ;
            req.SessionId = sessionId;
            SendXcmp(req);
            while (true)
            {
                XcmpMessage msg = WaitReply();
                XcmpDataSessionRequest data = msg as XcmpDataSessionRequest;
                if (data != null && data.SessionId == sessionId)
                {
                    byte[] block = new byte[data.DataLength];
                    // Each stored block holds exactly DataLength bytes of the payload.
                    Array.Copy(data.DataPayload, block, data.DataLength);
                    blocks.Add(block);
                    continue;
                }
                XcmpDataSessionReply reply = msg as XcmpDataSessionReply;
                if (reply != null && reply.Result == XcmpMessage.RESULT_SUCCESS && reply.SessionId == sessionId)
                    return blocks;
                // A time-out, an unrelated message, a failed reply or a reply for another session
                // all give null, and the blocks read so far are discarded.
                return null;
            }
        }

        /// <summary>
        /// Splits data into blocks of at most MAX_DATA_LENGTH bytes.
        /// </summary>
        private static List<byte[]> SplitBlocks(byte[] data)
        {
            List<byte[]> blocks = new List<byte[]>();
            // Null or empty data never enters the loop and gives an empty list.
            for (int i = 0; data != null && i < data.Length; i += XcmpDataSessionRequest.MAX_DATA_LENGTH)
            {
                // For data of 2 × MAX_DATA_LENGTH + 1 bytes this gives two full blocks and a last
                // block of one byte.
                byte[] block = new byte[Math.Min(XcmpDataSessionRequest.MAX_DATA_LENGTH, data.Length - i)];
                Array.Copy(data, i, block, 0, block.Length);
                blocks.Add(block);
            }
            return blocks;
        }

        /// <summary>
        /// Removes replies that arrived after an earlier job timed out, so they cannot be taken as
        /// answers to this job. While items remain, each TryTake returns at once.
        /// </summary>
        private void StartJob()
        {
            while (replies.Count > 0)
                WaitReply();    // drop what an earlier job left
        }

        /// <summary>
        /// Called on success and on failure alike, so the form always removes the progress bar and
        /// gets its completion event.
        /// </summary>
        private void EndJob()
        {
            if (RemoveProgressEvent != null)
                RemoveProgressEvent();
            if (ObOperationCompleteEvent != null)
                ObOperationCompleteEvent();
        }

        /// <summary>
        /// Background threads do not keep the process alive if the form closes while a job is still
        /// waiting.
        /// </summary>
        private static void Start(ThreadStart job)
        {
            Thread t = new Thread(job);
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Shows a job's status bar text and message (either may be null) on the form's thread.
        /// </summary>
        private void Report(string status, string message)
        {
            // Invoke blocks the job thread until the form's thread has run the delegate, so
            // messages appear in the order the job reports them.
            owner.Invoke((MethodInvoker)delegate
            {
                if (status != null)
                    owner.UpdateStatusBar(status);
                if (message != null)
                    Form1.ResultDisplay(message);
            });
        }
        #endregion

        #region Jobs
        /// <summary>
        /// Asks for the model and serial number; the receive thread fills
        /// Form1.ConnectedRadioModelNumber and ConnectedRadioSerialNumber when they come.
        /// </summary>
        public void ReadModelNumber()
        {
            // Both requests are sent at once on the caller's thread without waiting; the answers
            // arrive later through HandleXcmp.
            XcmpRadioStatusRequest req = new XcmpRadioStatusRequest();
            req.Condition = XcmpRadioStatusRequest.MODEL_NUMBER;
            SendXcmp(req);
            req = new XcmpRadioStatusRequest();
            req.Condition = XcmpRadioStatusRequest.SERIAL_NUMBER;
            SendXcmp(req);
        }

        public void ReadCodeplug()
        {
            Start(ReadCodeplugJob);
        }

        private void ReadCodeplugJob()
        {
            StartJob();
            List<byte[]> blocks = ReadSession(XcmpDataSessionRequest.DATA_SES_ID_CODEPLUG);
            if (blocks != null && blocks.Count > 0)
            {
                MemoryStream ms = new MemoryStream();
                foreach (byte[] block in blocks)
                    ms.Write(block, 0, block.Length);
                try
                {
                    Codeplug cp = new Codeplug();
                    // The blocks are joined in order and read as UTF-8 text. Any error while
                    // building the codeplug is caught below and reported as an invalid read.
                    cp.UpdateFromFile(Encoding.UTF8.GetString(ms.ToArray()));
                    Form1.Cp = cp;
                    if (CpUploadCompleteEvent != null)
                        CpUploadCompleteEvent();
                }
                catch (Exception ex)
                {
                    ErrLg.Write("Exception in ReadCodeplug: " + ex.ToString());
                    Report(null, "The codeplug read from the radio is not valid.");
                }
            }
            else
                Report(null, "Unable to read the codeplug from the radio.");
            // Reached on every path, including after a reported error.
            EndJob();
        }

        /// <summary>
        /// The first block holds the version and the network id (shifted left by 4), then one
        /// block per site in the form FrequencyFile.Decode reads.
        /// </summary>
        public void ReadFrequencyFile()
        {
            Start(ReadFrequencyFileJob);
        }

        private void ReadFrequencyFileJob()
        {
            StartJob();
            List<byte[]> blocks = ReadSession(XcmpDataSessionRequest.DATA_SES_ID_FREQUENCY_FILE);
            if (blocks != null && blocks.Count > 0)
            {
                FrequencyFile ff = new FrequencyFile();
                MemoryStream header = new MemoryStream(blocks[0]);
                // Example: a second header word of 0x0120 gives NetworkId 0x12, because the low 4
                // bits are shifted out.
                ff.Version = ByteShift.GetUShortFromBuff(header);
                ff.NetworkId = (ushort)(ByteShift.GetUShortFromBuff(header) >> 4);
                MemoryStream ms = new MemoryStream();
                for (int i = 1; i < blocks.Count; i++)
                    ms.Write(blocks[i], 0, blocks[i].Length);
                ms.Position = 0;
                // Every block after the header describes one site, so the number of sites is the
                // block count minus one.
                blockCount = (ushort)(blocks.Count - 1);
                ff.Decode(ms, blockCount);
                Form1.FreqFile = ff;
                if (FfUploadCompleteEvent != null)
                    FfUploadCompleteEvent();
            }
            else
                Report(null, "Unable to read the frequency file from the radio.");
            EndJob();
        }

        /// <summary>
        /// Writes the codeplug XML. A clone keeps the serial number of the radio written to and
        /// does not copy the OTA settings.
        /// </summary>
        public void WriteCodeplug(Codeplug cp, bool clone)
        {
            if (clone)
            {
                cp = (Codeplug)cp.Clone();
                cp.RadioSerialNumber = Form1.ConnectedRadioSerialNumber;
                foreach (Zone zone in cp.Zones)
                {
                    zone.EnableOtaFileTransfer = false;
                    zone.OtaUpdateOnCompletion = false;
                }
            }
            // The XML is composed on the caller's thread before the job starts; the job only sends
            // the blocks.
            byte[] xml = Encoding.UTF8.GetBytes(cp.ComposeXml());

            List<byte[]> blocks = SplitBlocks(xml);
            Start(delegate
            {
                StartJob();
                // Set on the job thread before StartProgressEvent, so the handler reads the right
                // maximum.
                blockCount = (ushort)blocks.Count;
                if (StartProgressEvent != null)
                    StartProgressEvent();
                // The codeplug session starts with an empty header.
                if (WriteSession(XcmpDataSessionRequest.DATA_SES_ID_CODEPLUG, new byte[0], blocks))
                    Report(clone ? "Codeplug cloned." : "Codeplug written.", null);
                else
                    Report(null, "Unable to write the codeplug to the radio.");
                EndJob();
            });
        }

        /// <summary>
        /// Writes the version (from its major, minor and build parts), then one block per site
        /// as FrequencyFile.Encode builds them.
        /// </summary>
        public void WriteFrequencyFile(FrequencyFile ff)
        {
            // The sizes in Form1.FileBlockMessageSizeList decide how the encoded file is cut. If
            // the stream runs short, Read fills fewer bytes and the rest of that block stays zero.
            MemoryStream ms = ff.Encode(ff.NetworkId);
            ms.Position = 0;
            List<byte[]> blocks = new List<byte[]>();
            foreach (int size in Form1.FileBlockMessageSizeList)
            {
                byte[] block = new byte[size];
                ms.Read(block, 0, size);
                blocks.Add(block);
            }
            MemoryStream header = new MemoryStream();
            // Major takes 3 bits, minor 3 bits and build 10 bits. Major 2, minor 1 and build 5
            // give 0x4000 | 0x0400 | 5 = 0x4405; out-of-range parts are masked, so build 1030
            // becomes 6.
            ByteShift.PutUShortInBuff((ushort)(((ff.MajorVer & 7) << 13) | ((ff.MinorVer & 7) << 10) | (ff.BuildVer & 0x3FF)), header);

            Start(delegate
            {
                StartJob();
                blockCount = (ushort)blocks.Count;
                if (StartProgressEvent != null)
                    StartProgressEvent();
                if (WriteSession(XcmpDataSessionRequest.DATA_SES_ID_FREQUENCY_FILE, header.ToArray(), blocks))
                    Report("Frequency file written.", null);
                else
                    Report(null, "Unable to write the frequency file to the radio.");
                EndJob();
            });
        }

        /// <summary>
        /// Flashes the option board: the .hex payloads, then the firmware (.tfo) and the boot code
        /// (.tbf), each of these two sessions headed by its version, then resets the board and
        /// asks for the firmware version it runs.
        /// </summary>
        public void FlashCPOB()
        {
            // Reconnects when the handshake has not completed or the socket has dropped, and does
            // so on the caller's thread before any job starts.
            if (conMgmtState != ConMgmtState.DONE || IsSockConnected == false)
            {
                if (TryConnect() != ConMgmtState.DONE)
                {
                    Form1.ResultDisplay("Unable to connect to the radio.");
                    owner.UpdateStatusBar("");
                    // EndJob runs even when no job was started, so the form still gets its
                    // progress removal and completion events.
                    EndJob();
                    return;
                }
            }
            Start(FlashJob);
        }

        private void FlashJob()
        {
            // The progress bar spans all three sessions, so their blocks are counted together
            // before the first one is sent.
            StartJob();
            List<byte[]> hexBlocks = new List<byte[]>();
            foreach (byte[] payload in hexDataPayloads)
                hexBlocks.AddRange(SplitBlocks(payload));
            List<byte[]> binBlocks = SplitBlocks(binData);
            List<byte[]> bootBlocks = SplitBlocks(bootData);
            MemoryStream binHeader = new MemoryStream();
            ByteShift.PutUShortInBuff(Form1.FirmwareVersion, binHeader);
            MemoryStream bootHeader = new MemoryStream();
            ByteShift.PutUShortInBuff(Form1.BootcodeVersion, bootHeader);

            blockCount = (ushort)(hexBlocks.Count + binBlocks.Count + bootBlocks.Count);
            if (StartProgressEvent != null)
                StartProgressEvent();
            // The && chain stops at the first failed session, so later images are never sent after
            // a failure.
            bool ok = WriteSession(XcmpDataSessionRequest.DATA_SES_ID_OB_HEX, new byte[0], hexBlocks)
                && WriteSession(XcmpDataSessionRequest.DATA_SES_ID_OB_FIRMWARE, binHeader.ToArray(), binBlocks)
                && WriteSession(XcmpDataSessionRequest.DATA_SES_ID_OB_BOOT, bootHeader.ToArray(), bootBlocks);
            if (ok)
            {
                // The reset is sent only after all three sessions succeed. Its reply must report
                // success before the version is asked for.
                XcmpShutdownRequest reset = new XcmpShutdownRequest();
                reset.Operation = XcmpShutdownRequest.RESET;
                SendXcmp(reset);
                XcmpShutdownReply resetReply = WaitReply() as XcmpShutdownReply;
                ok = resetReply != null && resetReply.Result == XcmpMessage.RESULT_SUCCESS;
            }
            if (ok)
            {
                // Reading the firmware version back confirms that the board runs again after the
                // reset, and gives the version shown in the status bar.
                XcmpVersionInfoRequest version = new XcmpVersionInfoRequest();
                version.Type = XcmpVersionInfoRequest.OPTION_BOARD_FIRMWARE_VERSION;
                SendXcmp(version);
                XcmpVersionInfoReply versionReply = WaitReply() as XcmpVersionInfoReply;
                ok = versionReply != null && versionReply.Result == XcmpMessage.RESULT_SUCCESS;
                if (ok)
                    Report("Option board flashed, firmware " + versionReply.Value, null);
            }
            // Covers a failed session, reset or version request. The empty status clears the
            // status bar text.
            if (!ok)
                Report("", "Unable to flash the option board.");
            EndJob();
        }
        #endregion
    }
}
