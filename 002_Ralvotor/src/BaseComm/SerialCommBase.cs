#region File Documentation
/**
 * Filename: SerialCommBase.cs
 * 
 * Abstract: Provides base serial communication functionality
 * 
 * Revision History:
 * 12/12/2003 - Created.
 * 08/16/2004 - Added capibility to modify receive buffer sise.  If 
 *              a communications DLL uses text instead of a message
 *              type, the capibility to receive the text is also provided.
 */
#endregion

using System;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.IO.Ports;

namespace Ralvotor.BaseComm
{
    using Ralvotor.Solnonex.Data;
    using Ralvotor.Solnonex.Communications;

    public class SerialCommBase : CommBase
    {
        /// <summary>
        /// This is the starting capacity of inTextBuf; a StringBuilder can still grow past it.
        /// </summary>
        protected const Int32 TEXT_BUF_LEN = 2048;
        public const Int32 SERIAL_BUFFER_SIZE = 512;
        public const Int32 RECEIVE_THRESHOLD = 1;
        public const Int32 RECEIVE_TIMEOUT = 100; // msec

        DateTime msgInTime;
        /// <summary>
        /// This is the framing layer: raw bytes go into ParseRawData, finished messages come back
        /// through MessageParsed, and outgoing messages are turned into bytes with ToBytes.
        /// </summary>
        protected MsgFactoryBase factory = null;
        /// <summary>
        /// Both are volatile so the background loops see a flag change made on another thread
        /// without a lock.
        /// </summary>
        volatile private bool qReaderDie = false;
        volatile private bool qWriterDie = false;
        private System.Threading.Thread writerThread = null;
        private System.Threading.Thread readerThread = null;

        public System.IO.Ports.SerialPort port = new SerialPort();

        /// <summary>
        /// Setting this to true will delegate the serial messages to listeners as ASCII text
        /// </summary>
        protected Boolean portTextMode = false;
        /// <summary>
        /// Text received while the reader is in text mode is appended here.
        /// </summary>
        protected StringBuilder inTextBuf = new StringBuilder(TEXT_BUF_LEN);

        /// <summary>
        /// When true, a successful Connect opens the port without raising the connected event.
        /// </summary>
        protected bool supressConnectedEvent = false;

        private int lastMsgAcked = 0;

        /// <summary>
        /// The handler is subscribed before the threads start, so no parsed message is missed. Both
        /// threads start at once, before any port is opened; the reader skips work while the port
        /// is closed, and a writer failure on a closed port is logged and the message dropped.
        /// </summary>
        public SerialCommBase(MsgFactoryBase factory)
        {
            this.factory = factory;
            factory.MessageParsed += new MessageParsedHandler(this.MessageHandler);
            writerThread = new Thread(new ThreadStart(Writer));
            writerThread.IsBackground = true;
            writerThread.Start();

            port.PinChanged += new SerialPinChangedEventHandler(this.port_PinChanged);
            port.ReadBufferSize = 1024; // do not allocate excessive memory

            // Set the read timeout
            port.ReadTimeout = 0;

            readerThread = new Thread(new ThreadStart(Reader));
            readerThread.IsBackground = true;
            readerThread.Start();  
        }

        #region Serial Port Interaction
        protected void port_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
        }
        /// <summary>
        /// Polls the port on its own thread. It drains all pending bytes, then sleeps 25 ms when a
        /// pass ends with nothing left to read, which polls an idle port about 40 times a second.
        /// Parsed messages come back through MessageHandler on this thread.
        /// </summary>
        private void Reader()
        {
            int toBeRead,bytesRead;
            byte[] readfrompipe = new byte[256];

            while (!qWriterDie)
            {
                toBeRead = 0;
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
                                // Reads are capped at the 256-byte scratch buffer. For example,
                                // 600 pending bytes are read as 256, 256 and then 88.
                                toBeRead = port.BytesToRead > readfrompipe.Length ? readfrompipe.Length : port.BytesToRead;
                                while (toBeRead != 0)
                                {
                                    bytesRead = port.Read(readfrompipe, 0, toBeRead);
                                    bytesReceived += (ulong)bytesRead;
                                    // Only the first bytesRead bytes are valid in the reused
                                    // buffer, so the count is passed on rather than the buffer
                                    // length.
                                    factory.ParseRawData(readfrompipe, 0, bytesRead);
                                    toBeRead = port.BytesToRead > readfrompipe.Length ? readfrompipe.Length : port.BytesToRead;

                                }
                            }
                        }
                    }
                }
                catch (System.InvalidOperationException) { }
                catch (System.TimeoutException) { }
                catch (ThreadAbortException) { }
                catch (Exception exp)
                {
                    Console.Write(exp.ToString());
                    ErrLg.Write(exp.ToString());
                }

                // sleep while nothing is left to be read
                if (toBeRead == 0)
                    Thread.Sleep(25);
            }
        }


        /// <summary>
        /// An event-driven version of the reader's loop. In text mode it appends under a lock on
        /// inTextBuf and pulses any thread waiting on that lock. Unexpected exceptions are logged
        /// and rethrown, not swallowed.
        /// </summary>
        private void port_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            int toBeRead, bytesRead;
            byte[] readfrompipe = new byte[256];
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
                    toBeRead = port.BytesToRead > readfrompipe.Length ? readfrompipe.Length : port.BytesToRead;
                    while (toBeRead != 0 )
					{
						// read the available bytes
						bytesRead = port.Read(readfrompipe,0,toBeRead);
						
						//readfrompipe is a byte array we read        
						factory.ParseRawData(readfrompipe, 0, bytesRead); 
						// collect the remaining to be read
                        toBeRead = port.BytesToRead > readfrompipe.Length ? readfrompipe.Length : port.BytesToRead;
					}
				}
			}
            catch (System.InvalidOperationException) {}
            catch (System.TimeoutException) {}
            catch (ThreadAbortException) { /* Expected during shutdown, so ignore */}
            catch (Exception exp)
            {
                ErrLg.Write(exp.ToString());
                throw;
            }
        }

        /// <summary>
        /// The message is queued under the inMsgQ lock, but the events are raised after the lock is
        /// released, so handlers do not hold it.
        /// </summary>
        protected void MessageHandler(CommMsgBase msg)
        {
            lock (inMsgQ)
			{
				inMsgQ.Enqueue(msg);
                msgsReceived++;
			}

            FireReceive(this, null);
            FireNewMessage(this, new CommMessageReceivedArgs(msg));
        }

        /// <summary>
        /// checks for stuff to write to the serial port
        /// </summary>
        private void Writer()
        {
            // The queue is drained under the outMsgQ lock, so any other code that locks outMsgQ
            // waits while a message is written.
            while (!qWriterDie)
            {
                
                lock (outMsgQ)
                {
                    while (outMsgQ.Count > 0)
                    {
                        // Items that are not CommMsgBase are dequeued and thrown away.
                        CommMsgBase msg = outMsgQ.Dequeue() as CommMsgBase;

                        if (msg != null)
                        {
                            
                            try
                            {
                                Byte[] b = factory.ToBytes(msg);
                                port.Write(b, 0, b.Length);
                                port.BaseStream.Flush();
                            }
                            catch (System.TimeoutException)
                            {
                                Console.WriteLine("Timed Out");
                            }
                            catch (Exception ex)
                            {
                                // port closed: the message is dropped
                                ErrLg.Write(ex.ToString());
                            }
                        }
                    }

                    // Wait releases the lock and wakes on a Pulse or after 500 ms, so a queued
                    // message with no pulse waits at most that long.
                    Monitor.Wait(outMsgQ, 500);
                }
            }
        }

        #endregion
        #region Overrides
        /// <summary>
        /// Only SolnonexSerialConnectionArgs are accepted; anything else throws ArgumentException.
        /// All line settings are applied before Open, and DTR is forced on.
        /// </summary>
        public override void Connect(Object args)
        {
            SolnonexSerialConnectionArgs sArgs = args as SolnonexSerialConnectionArgs;

            if (sArgs != null)
            {
                try
                {
                    port.PortName = sArgs.portName;
                    port.DataBits = sArgs.dataBits;
                    port.Parity = sArgs.parity;
                    port.StopBits = sArgs.stopBits;
                    port.Handshake = sArgs.handshake;
                    port.BaudRate = sArgs.baudRate;
                    port.DtrEnable = true;
                    port.Open();

                    if (!supressConnectedEvent)
                        FireConnected(this, new CommConnectedEventArgs(port.BaudRate.ToString(), args));
                    
                }
                catch (System.IO.IOException ioE)
                {
                    if (port.IsOpen)
                        port.Close();

                    // This one IOException text is turned into a port-in-use message; any other
                    // IOException is rethrown unchanged.
                    if (ioE.Message.Contains("Insufficient system resources"))
                    {
                        throw new System.IO.IOException(port.PortName + " is currently in use by another process.");
                    }
                    else
                    {
                        throw;
                    }
                }
                catch(Exception e)
                {
                    if (port.IsOpen)
                        port.Close();
                    ErrLg.Write(e.ToString());
                }
            }
            else
            {
                throw new ArgumentException("SolnonexSerialComm can only accept SolnonexSerialConnectionArgs for connection.");
            }
        }

        /// <summary>
        /// Closes the port and raises the disconnected event; a failure is logged and rethrown.
        /// </summary>
        public override void Disconnect(Object args)
        {
            try
            {
                if (port != null)
                {
                    port.Close();
                    FireDisconnected(this, null);
                }
            }
            catch (Exception e)
            {
                ErrLg.Write(e.ToString());
                throw;
            }
        }

        public override bool IsPortOpen
        {
            get { return port.IsOpen; }
        }
        /// <summary>
        /// Setting qWriterDie ends both background loops, since each one checks it. Join can take
        /// up to 500 ms, because the writer only sees the flag after its Monitor.Wait wakes.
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
                        writerThread.Join();
                    }
                    if (port.IsOpen)
                        port.Close();
                }
            }
            catch (Exception e)
            {
                ErrLg.Write(e.ToString());
                throw;
            }
        }
        #endregion
        /// <summary>
        /// Writes from offSet to the end of buf; for example, a 10-byte buffer with offSet 4 sends
        /// 6 bytes. Timeouts are ignored, while other errors are logged and rethrown.
        /// </summary>
        public void WriteToPort(byte[] buf, int offSet)
        {
            try
            {
                port.Write(buf, offSet, buf.Length - offSet);
            }
            catch (System.TimeoutException) { }
            catch (Exception e)
            {
                ErrLg.Write(e.ToString());
                throw;
            }
        }
        public void WriteToPort(string text)
        {
            try
            {
                // Encoding.ASCII turns any character outside 0–127 into '?'.
                Byte[] buf = Encoding.ASCII.GetBytes(text);

                WriteToPort(buf, 0);
            }
            catch (System.TimeoutException) { }
            catch (Exception e)
            {
                ErrLg.Write(e.ToString());
            }
        }

        /// <summary>
        /// The text and the carriage return are sent as two separate port writes.
        /// </summary>
        public void WriteLineToPort(string text)
        {
            WriteToPort(text);
            WriteToPort("\r");
        }

        public bool PortTextMode
        {
            get { return this.portTextMode; }
            set { this.portTextMode = value; }
        }

        public Boolean DtrEnable
        {
            get { return port.DtrEnable; }
            set { port.DtrEnable = value; }
        }

        /// <summary>
        /// Reports the current state of the port's carrier-detect line.
        /// </summary>
        public Boolean CdHolding
        {
            get { return port.CDHolding; }
        }
    }
}
