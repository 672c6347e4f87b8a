/*
 * Carries framed messages over a serial port on two background threads that the constructor
 * starts. Reader polls the open port and passes raw bytes to a factory chosen by connection
 * target, and the factory's MessageParsed event lands in MessageHandler, which queues sequence
 * acknowledgements on outMsgQ and delivers other than dummy messages to inMsgQ and listeners.
 * Writer drains outMsgQ under its lock, turns each message into bytes through the same factory and
 * writes them out. Connect or TryConnect configures and opens the port, Disconnect closes it while
 * both loops keep running, and Dispose ends the loops through qWriterDie. The WriteToPort methods
 * send raw bytes or ASCII text straight to the port, around the queue.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO.Ports;
using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Solnonex.Communications
{
    public class SolnonexSerialComm : SolnonexComm
    {
        #region Contants.
                /// <summary>
                /// Initial capacity for inTextBuf; the StringBuilder grows past it when more text
                /// arrives.
                /// </summary>
                protected const int TEXT_BUF_LEN = 2048;
        #endregion

   #region Public Constants.
                    public const int SERIAL_BUFFER_SIZE = 512;
                    public const int RECEIVE_THRESHOLD = 1;
                    public const int RECEIVE_TIMEOUT = 100;
        #endregion

        #region Data members.

                    /// <summary>
                    /// Arrival time of the last message that needed a sequence acknowledgement;
                    /// written by MessageHandler under the outMsgQ lock and read by Writer, under
                    /// the same lock, when it sends a SolnonexSeqAck.
                    /// </summary>
                    DateTime msgInTime;

                    /// <summary>
                    /// Frames outgoing messages and parses incoming bytes; every branch of the
                    /// constructor's switch assigns it and wires its MessageParsed event, so it is
                    /// set once construction ends.
                    /// </summary>
                    protected SolnonexSerialFactory factory = null;

                    /// <summary>
                    /// This will notify other thread to die
                    /// </summary>
                    volatile bool qWriterDie = false;
                    /// <summary>
                    /// Both threads run loops that test qWriterDie; Dispose sets the flag and waits
                    /// only for writerThread.
                    /// </summary>
                    private Thread writerThread = null;
                    private Thread readerThread = null;

                    /// <summary>
                    /// Do not forget to attach the event PortDataReceived  after the connection is established.
                    /// </summary>
                    public System.IO.Ports.SerialPort port = new System.IO.Ports.SerialPort();
            #endregion

        #region Constructor/Destructors
        /// <summary>
        /// The target picks the factory: SolnonexPortalCard gets SolnonexPortalMessageFactory,
        /// while SolnonexModemPort and any other value get SolnonexMessageFactory.
        /// </summary>
        public SolnonexSerialComm(SolnonexSerialConTarget target)
        {
            switch (target)
            {
                case SolnonexSerialConTarget.SolnonexModemPort:
                    factory = new SolnonexMessageFactory();
                    break;
                case SolnonexSerialConTarget.SolnonexPortalCard:
                    factory = new SolnonexPortalMessageFactory();
                    break;
                default:
                    factory = new SolnonexMessageFactory();
                    break;
            }
            // Wired before any bytes can be parsed, so every parsed message reaches
            // MessageHandler.
            factory.MessageParsed += new MessageParsedHandler(this.MessageHandler);
            // Both threads start before the port is open: Reader skips reading while port.IsOpen
            // is false, and Writer still wakes every 500 ms, so a message queued before Connect
            // fails to write, is logged and is dropped.
            writerThread = new Thread(new ThreadStart(this.Writer));
            writerThread.Start();

            port.PinChanged += new SerialPinChangedEventHandler(port_PinChanged);
            port.ReadBufferSize = 1024;
            // With a zero timeout a read with nothing waiting gives up at once; Reader reads only
            // while BytesToRead is positive and swallows TimeoutException.
            port.ReadTimeout = 0;
            readerThread = new Thread(new ThreadStart(Reader));
            readerThread.Start();
        }
        #endregion

        void port_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
        }

            #region Communication Functions
            /// <summary>
            /// Runs until qWriterDie is set; in binary mode all waiting bytes go to
            /// factory.ParseRawData in chunks of at most inBuf.Length, and in text mode they are
            /// appended to inTextBuf and echoed to the console.
            /// </summary>
            private void Reader()
            {
                int bufSz = 0, cnt;
                byte[] inBuf = new byte[256];

                while (!qWriterDie)
                {
                    bufSz = 0;
                    try
                    {
                        if (port.IsOpen)
                        {
                            while (port.BytesToRead > 0)
                            {
                                if (textMode)
                                {
                                    inTextBuf.Append(port.ReadExisting());
                                    Console.WriteLine(inTextBuf.ToString());
                                }
                                else
                                {
                                    // bufSz is the smaller of BytesToRead and inBuf.Length: with
                                    // 600 bytes waiting the chunks are 256, 256 and 88, and the
                                    // loop ends when BytesToRead is 0; cnt may still come back
                                    // lower than bufSz.
                                    while ((bufSz = port.BytesToRead > inBuf.Length ? inBuf.Length : port.BytesToRead) > 0)
                                    {
                                        StringBuilder sb = new StringBuilder();
                                        cnt = port.Read(inBuf, 0, bufSz);
                                        if (comDebugMode)
                                        {
                                            sb.Append("Received at ");
                                            sb.Append(System.DateTime.Now);
                                            sb.Append("\r\n");
                                            for (int i = 0; i < cnt; i++)
                                            {
                                                sb.Append(String.Format("{0:x2} ", inBuf[i]));
                                                // Because the test uses i % 32, a line break follows
                                                // byte 0 and then bytes 32, 64 and so on.
                                                if (i % 32 == 0) sb.Append("\r\n");
                                            }
                                            ErrLg.Write(sb.ToString());
                                        }
                                        // Counted before parsing, whatever the factory makes of
                                        // the bytes.
                                        bytesReceived += (ulong)cnt;
                                        // Only the first cnt bytes are valid; the rest of inBuf
                                        // still holds data from earlier reads.
                                        factory.ParseRawData(inBuf, 0, cnt);
                                        if (comDebugMode)
                                        {
                                            ErrLg.Write("Last Message Parsed!");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (InvalidOperationException) { }//port must have closed; ignore read request.
                    catch (TimeoutException) { }
                    catch (ThreadAbortException) { }
                    catch (Exception e)
                    {
                        // Other exceptions are printed and logged but do not end the loop, so the
                        // next pass tries again.
                        Console.Write(e.ToString());
                        ErrLg.Write(e.ToString());
                    }
                    // bufSz is 0 after the chunk loop runs to its end, in text mode, or while the
                    // port is closed, so the thread sleeps 25 ms between polls; an exception
                    // thrown in the middle of a chunk skips the sleep and the next pass starts at
                    // once.
                    if (bufSz == 0)
                        Thread.Sleep(25);
                }
            }

            private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
            {
                int bufSz, cnt;
                byte[] inBuf = new byte[256];

                try
                {
                    if (textMode)
                    {
                        lock (inTextBuf)
                        {
                            inTextBuf.Append(port.ReadExisting());
                            Monitor.Pulse(inTextBuf);
                        }
                    }
                    else
                    {
                        while ((bufSz = port.BytesToRead > inBuf.Length ? inBuf.Length : port.BytesToRead) > 0)
                        {
                            cnt = port.Read(inBuf, 0, bufSz);
                            factory.ParseRawData(inBuf, 0, cnt);
                        }
                    }
                }
                catch (InvalidOperationException) { }//port must have closed; ignore read request.
                catch (TimeoutException) { }
                catch (ThreadAbortException) { }
                catch (Exception ex)
                {
                    ErrLg.Write(ex.ToString());
                    throw;
                }
            }

            /// <summary>
            /// Queues an acknowledgement of lastMsgAcked again, which is 0 before any message has
            /// been acknowledged; it does not pulse outMsgQ, so Writer sends it when it next wakes,
            /// within about 500 ms.
            /// </summary>
            public void SendLastSeqAck()
            {
            lock (outMsgQ)
            {
            //Lateest Msg ACK must be sent otherwise; Comm error must alert.
            SolnonexSeqAck ack = new SolnonexSeqAck(lastMsgAcked);
            outMsgQ.Enqueue(ack);
            }
            }
            /// <summary>
            /// Called for each message the factory raises through MessageParsed; acknowledgements
            /// are queued first, then the message is handed on.
            /// </summary>
            private void MessageHandler(SolnonexMessage msg)
            {
                SolnonexSeqAck ack;
                if (msg.RequireSeqAck)
                {

                    lock (outMsgQ)
                    {
                        msgInTime = System.DateTime.Now;
                        Console.WriteLine(msg.GetType().Name );
                        //Latest Msg ACK must be sent otherwise; Comm error must alert.
                        ack = new SolnonexSeqAck(msg.SequencNo);
                        outMsgQ.Enqueue(ack);
                        // Recorded under the same lock as the enqueue, so SendLastSeqAck always
                        // repeats an ack that has already been queued.
                        this.lastMsgAcked = msg.SequencNo;
                        // The sequence ack is queued before the SrMsgAck, so Writer sends them in
                        // that order.
                        if (msg is ISrAckable)
                        {
                            SrMsgAck srAck = new SrMsgAck((ISrAckable)msg);
                            Console.WriteLine("SRQ ACK>>>");
                            outMsgQ.Enqueue(srAck);
                        }
                        // Wakes Writer out of its 500 ms wait so the acks go out without delay;
                        // Writer can only run once this lock is released.
                        Monitor.Pulse(outMsgQ);
                    }
                }

                // Dummy messages may still be acknowledged above, but are neither queued nor
                // announced.
                if (!(msg is SolnonexDummy))
                {
                    lock (inMsgQ)
                    {
                        inMsgQ.Enqueue(msg);
                        msgsReceived++;
                    }

                    // Both events are raised after the inMsgQ lock has been released; FireReceive
                    // gets null arguments, so listeners that need the message itself use the
                    // arguments of FireNewMessage or read inMsgQ.
                    base.FireReceive(this, null);
                    FireNewMessage(this, new SolnonexMessageReceivedArgs(msg));
                }
            }

            /// <summary>
            /// Drains outMsgQ while holding its lock, then waits up to 500 ms for a pulse. Entries
            /// that are not ToSolnonexMsg are dequeued and dropped. A write timeout drops only that
            /// message, and the loop goes on.
            /// </summary>
            private void Writer()
            {
                ToSolnonexMsg curMsg;
                byte[] outBuf;
                TimeSpan elapTime;

                while (!qWriterDie)
                {
                    lock (outMsgQ)
                    {
                        while (outMsgQ.Count > 0)
                        {
                            curMsg = outMsgQ.Dequeue() as ToSolnonexMsg;
                            if (curMsg != null)
                            {
                                try
                                {
                                    // Each message is encoded and written in its own try, so one
                                    // failed message does not stop the rest of the queue from
                                    // being sent.
                                    outBuf = factory.ToSolnonexBytes(curMsg);

                                    Console.WriteLine("Writing {0} on Port {1}", curMsg.ToString(), port.PortName);

                                    port.Write(outBuf, 0, outBuf.Length);

                                    // Pushes the written bytes out of the stream buffer before the
                                    // next message is taken from the queue.
                                    port.BaseStream.Flush();
                                    if (curMsg is SolnonexSeqAck)
                                    {
                                        elapTime = System.DateTime.Now.Subtract(msgInTime);
                                    }
                                }
                                catch (TimeoutException)
                                {
                                Console.WriteLine("Timed Out");
                                }
                                catch (Exception ex)
                                {
                                    // port closed or no message id: the message is dropped
                                    ErrLg.Write(ex.ToString());
                                }
                            }
                        }
                        // Wait releases the outMsgQ lock so MessageHandler and SendLastSeqAck can
                        // enqueue, then takes it back after a pulse or after 500 ms; the loop then
                        // checks qWriterDie again, so stopping can take up to about half a second.
                        Monitor.Wait(outMsgQ, 500);
                    }
                }
            }

            /// <summary>
            /// Establish a new connection to Solnonex
            /// </summary>
            /// <param name="args">SolnonexSerialConnectionArgs</param>
            public override void Connect(object args)
            {
                // Any other argument type throws ArgumentException; the port settings are copied
                // from the arguments before Open, because Open uses them.
                SolnonexSerialConnectionArgs connectionArgs = args as SolnonexSerialConnectionArgs;
                if (connectionArgs != null)
                {
                    try
                    {
                        port.PortName = connectionArgs.portName;
                        port.DataBits = connectionArgs.dataBits;
                        port.Parity = connectionArgs.parity;
                        port.StopBits = connectionArgs.stopBits;
                        port.Handshake = connectionArgs.handshake;
                        port.BaudRate = connectionArgs.baudRate;
                        // DTR is raised on each connect, whatever DtrEnable was set to before.
                        port.DtrEnable = true;
                        port.Open();
                        // When supressConnectedEvent is true the port opens without raising
                        // Connected.
                        if (!supressConnectedEvent)
                            base.FireConnected(this, new SolnonexConnectedEventArgs(port.BaudRate.ToString(), args));
                    }
                    catch (System.IO.IOException ex)
                    {
                        if (port.IsOpen) port.Close();
                        // An IOException whose message contains this text is rethrown as a
                        // port-in-use error; any other IOException is rethrown as it is, after the
                        // port has been closed.
                        if (ex.Message.Contains("Insufficient system resources"))
                        {
                            throw new System.IO.IOException(port.PortName + " is currently in use by another process.");
                        }
                        else
                        {
                            throw;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Other exceptions are logged and not rethrown, so Connect returns
                        // normally, with the port closed and no Connected event.
                        if (port.IsOpen) port.Close();

                        ErrLg.Write(ex.ToString());
                    }
                }
                else
                {
                    throw new ArgumentException("SolnonexSerialComm can only accept SolnonexSerilConnectionArgs for connection.");
                }
            }

            /// <summary>
            /// Does the same steps as Connect but reports failure instead of throwing: null means
            /// the port opened, otherwise the text says why not, such as "COM3 is currently in
            /// use." for the resource error.
            /// </summary>
            public override string TryConnect(object args)
            {

                string retValue = null;
                SolnonexSerialConnectionArgs connectionArgs = args as SolnonexSerialConnectionArgs;
                if (connectionArgs != null)
                {
                    try
                    {
                        port.PortName = connectionArgs.portName;
                        port.DataBits = connectionArgs.dataBits;
                        port.Parity = connectionArgs.parity;
                        port.StopBits = connectionArgs.stopBits;
                        port.Handshake = connectionArgs.handshake;
                        port.BaudRate = connectionArgs.baudRate;
                        port.DtrEnable = true;
                        port.Open();
                        if (!supressConnectedEvent)
                            base.FireConnected(this, new SolnonexConnectedEventArgs(port.BaudRate.ToString(), args));
                    }
                    catch (System.IO.IOException ex)
                    {
                        if (port.IsOpen) port.Close();
                        if (ex.Message.Contains("Insufficient system resources"))
                        {
                            retValue = String.Format("{0} is currently in use.", port.PortName);
                        }
                        else
                        {
                            retValue = String.Format("Unable to open {0}.", port.PortName);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        if (port.IsOpen) port.Close();
                        ErrLg.Write(ex.ToString());
                        retValue = String.Format("Unable to open {0}.", port.PortName);
                    }
                }
                else
                {
                    retValue = "Unable to open port.";
                }
                return retValue;
            }

            /// <summary>
            /// Close connection with Solnonex
            /// </summary>
            public override void Disconnect(object args)
            {
                try
                {
                    // Closes the SerialPort but keeps the object and both threads, so a later
                    // Connect can open it again and Reader picks it up on its next poll.
                    if (port != null)
                    {
                        port.Close();
                        base.FireDisconnected(this, null);
                    }
                }
                catch (Exception ex)
                {
                    ErrLg.Write(ex.ToString());
                    throw;
                }
            }

            public override bool IsPortOpen
            {
                get { return port.IsOpen; }
            }

                        #endregion
        #region IDisposable Members

        /// <summary>
        /// Sets qWriterDie, which both loops test, then waits for Writer to leave its loop before
        /// the port is closed.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                if (port != null)
                {
                    qWriterDie = true;
                    if (writerThread != null)
                    {
                        // Can block up to the 500 ms wait plus any write in progress.
                        writerThread.Join();
                    }

                    if (port.IsOpen)
                        port.Close();
                }
            }
            catch (Exception ex)
            {
                ErrLg.Write(ex.ToString());
                throw;
            }
        }

        #endregion

        #region Public Write API
        /// <summary>
        /// This is used by modem initilization procedure
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="offSet"></param>
        public void WriteToPort(byte[] buf, int offSet)
        {
            try
            {
                // Sends from offSet to the end of buf: offSet 2 on a 10-byte array writes 8 bytes,
                // with no factory framing and no use of outMsgQ.
                port.Write(buf, offSet, buf.Length - offSet);
            }
            catch (System.TimeoutException)
            {
            }
            catch (Exception ex)
            {
                ErrLg.Write(ex.ToString());
                throw;
            }
        }

        public void WriteToPort(string text)
        {
            try
            {
                // ASCII encoding turns each character outside ASCII into a question mark.
                byte[] outBuff = Encoding.ASCII.GetBytes(text);
                WriteToPort(outBuff, 0);
            }
            catch (System.TimeoutException)
            {
            }
            catch (System.Exception ex)
            {
                // Unlike the byte overload, errors are only logged here, so the caller is never
                // told of a failed write.
                ErrLg.Write(ex.ToString());
            }
        }

        public void WriteLineToPort(String text)
        {
            WriteToPort(text);
            // The carriage return goes out as a separate write after the text.
            WriteToPort("\r");
        }

        public bool PortTextMode
        {
            get { return portTextMode; }
            set { portTextMode = value; }
        }

        public bool DtrEnable
        {
            get { return port.DtrEnable; }
            set 
            {
                port.DtrEnable = value;
            }
        }


        public bool CdHolding
        {
            // Reports the carrier detect line as read from the port.
            get { return port.CDHolding; }
        }

        #endregion

        #region Buffers & Buffer Operations.
        /// <summary>
        /// In case that we need to capture text from the port instead of processing binary.
        /// When port is in this mode, text parser will only react when there is a return.
        /// When port is put back to binary mode, the buffer containing text will be discarded.
        /// </summary>
        protected bool portTextMode = false;
        /// <summary>
        /// Appended to by Reader in text mode; Reader does not clear it.
        /// </summary>
        protected StringBuilder inTextBuf = new StringBuilder(TEXT_BUF_LEN);

        /// <summary>
        /// When true, Connect and TryConnect open the port without raising Connected.
        /// </summary>
        protected bool supressConnectedEvent = false;

        #endregion

        #region Private members.
        /// <summary>
        /// Sequence number of the last acknowledged incoming message; starts at 0 and is set by
        /// MessageHandler.
        /// </summary>
        private int lastMsgAcked = 0;
        #endregion

        /// <summary>
        /// When true, Reader logs a timestamped hex dump of each chunk and a note after it is
        /// parsed.
        /// </summary>
        bool comDebugMode = false;
        public bool ComDebugMode
        {
            get
            {
                return comDebugMode;
            }
            set
            {
                comDebugMode = value;
            }
        }
    }

    /// <summary>
    /// this is used for arguments to Connect(object args) for SolnonexComm class. 
    /// </summary>
    public class SolnonexSerialConnectionArgs
    {
        /// <summary>
        /// Defaults give COM1 at 57600 baud, 8 data bits, no parity, one stop bit and no handshake;
        /// Connect and TryConnect copy each field into the SerialPort.
        /// </summary>
        public String portName = "COM1";
        public int dataBits = 8;
        public StopBits stopBits = StopBits.One;
        public Parity parity = Parity.None;
        public Handshake handshake = Handshake.None;
        public int baudRate = 57600;
    }
}
