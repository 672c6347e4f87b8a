// Stand-in for the radio with its option board (see Program.cs): one client at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Neptune_Option_Board_CPS;
using Ralvotor;
using XnlMessageFactory;

namespace Radio
{
    public class RadioServer
    {
        private const ushort MASTER_ADDRESS = 0x0001;
        private const ushort DEVICE_ADDRESS = 0x0002;
        private const byte DEV_TYPE_RADIO = 0x01;

        private string modelNumber;
        private string serialNumber;
        private com.pritatro.xcmp.Tea tea;
        private TcpListener listener;
        private Thread acceptThread;
        private Random random = new Random();

        // what was written to the radio: the header and blocks of each session
        private Dictionary<byte, byte[]> headers = new Dictionary<byte, byte[]>();
        private Dictionary<byte, List<byte[]>> sessions = new Dictionary<byte, List<byte[]>>();
        private Dictionary<byte, List<byte[]>> incoming = new Dictionary<byte, List<byte[]>>();
        private string firmwareVersion;

        // per connection
        private Socket sock;
        private byte[] clearAuthValue;
        private bool connected;
        private byte counter;

        public int Port;

        public RadioServer(string modelNumber, string serialNumber, string authKey)
        {
            this.modelNumber = modelNumber;
            this.serialNumber = serialNumber;
            tea = authKey == null ? new com.pritatro.xcmp.Tea() : new com.pritatro.xcmp.Tea(authKey);
        }

        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            acceptThread = new Thread(AcceptLoop);
            acceptThread.IsBackground = true;
            acceptThread.Start();
        }

        public void Wait()
        {
            acceptThread.Join();
        }

        public void Stop()
        {
            listener.Stop();
            Socket s = sock;
            if (s != null)
                s.Close();
            acceptThread.Join();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                try
                {
                    sock = listener.AcceptSocket();
                }
                catch (Exception)
                {
                    return;     // stopped
                }
                Serve();
            }
        }

        private void Serve()
        {
            SuTcpConnection conn = new SuTcpConnection();
            conn.Sock = sock;
            conn.packetStore = new MemoryStream();
            connected = false;
            try
            {
                int n;
                while ((n = sock.Receive(conn.packet)) > 0)
                {
                    long pos = conn.packetStore.Position;
                    conn.packetStore.Seek(0, SeekOrigin.End);
                    conn.packetStore.Write(conn.packet, 0, n);
                    conn.packetStore.Position = pos;
                    while (conn.ProcessPacket())
                    {
                        conn.ReceivedMessage.Position = 0;
                        if (!Handle(conn.ReceivedMessage))
                            return;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("connection closed: " + ex.Message);
            }
            finally
            {
                sock.Close();
            }
        }

        /// <summary>
        /// Answers one message; false closes the connection.
        /// </summary>
        private bool Handle(MemoryStream ms)
        {
            switch (XnlMessage.PeekOpCode(ms, 0))
            {
                case XnlMasterQuery.XNL_OPCODE:
                    XnlMasterStatusBrdcst msb = new XnlMasterStatusBrdcst();
                    msb.SourceAddress = MASTER_ADDRESS;
                    Send(msb);
                    break;
                case XnlAuthKeyRequest.XNL_OPCODE:
                    XnlAuthKeyReply akr = new XnlAuthKeyReply();
                    random.NextBytes(akr.ClearAuthValue);
                    clearAuthValue = akr.ClearAuthValue;
                    akr.SourceAddress = MASTER_ADDRESS;
                    Send(akr);
                    break;
                case XnlDevConReq.XNL_OPCODE:
                    XnlDevConReq dcr = new XnlDevConReq();
                    dcr.Decode(ms);
                    XnlDevConnReply dcrep = new XnlDevConnReply();
                    dcrep.SourceAddress = MASTER_ADDRESS;
                    connected = clearAuthValue != null && tea.Encrypt(clearAuthValue).SequenceEqual(dcr.EncAuthValue);
                    dcrep.ResultCode = connected ? XnlDevConnReply.RESULT_SUCCESS : XnlDevConnReply.RESULT_FAILURE;
                    dcrep.XnlAddress = connected ? DEVICE_ADDRESS : (ushort)0;
                    Send(dcrep);
                    if (!connected)
                    {
                        Console.WriteLine("wrong authentication value: connection refused");
                        return false;
                    }
                    break;
                case XnlDevSysmapReq.XNL_OPCODE:
                    if (connected)
                    {
                        XnlDevSysmapBrdcst sysmap = new XnlDevSysmapBrdcst();
                        sysmap.SourceAddress = MASTER_ADDRESS;
                        sysmap.Devices.Add(new ObXnlId { DevType = DEV_TYPE_RADIO, DevNumber = 1 });
                        sysmap.Devices.Add(new ObXnlId { DevType = XnlDevConReq.DEV_TYPE_IP_PERIPHERAL, DevNumber = 1 });
                        Send(sysmap);
                    }
                    break;
                case XnlDataMsg.XNL_OPCODE:
                    if (connected)
                    {
                        XnlDataMsg dm = new XnlDataMsg();
                        dm.Decode(ms);
                        XnlDataMsgAck ack = new XnlDataMsgAck(dm);
                        ack.SourceAddress = MASTER_ADDRESS;
                        Send(ack);
                        ms.Position = 0;
                        HandleXcmp(ms, dm.TransactionId);
                    }
                    break;
            }
            return true;
        }

        private void HandleXcmp(MemoryStream ms, ushort transId)
        {
            switch (XnlMessage.PeekOpCode(ms, XcmpMessage.XCMP_ID_OFFSET))
            {
                case XcmpRadioStatusRequest.XCMP_OPCODE:
                    XcmpRadioStatusRequest rsr = new XcmpRadioStatusRequest();
                    rsr.Decode(ms);
                    XcmpRadioStatusReply rsrep = new XcmpRadioStatusReply();
                    rsrep.Condition = rsr.Condition;
                    // Only two status conditions are answered here: the model and serial number
                    // given on the command line. Any other condition gets a failure result with a
                    // null status, unlike a real radio, which reports many more conditions.
                    rsrep.Status = rsr.Condition == XcmpRadioStatusRequest.MODEL_NUMBER ? modelNumber
                        : rsr.Condition == XcmpRadioStatusRequest.SERIAL_NUMBER ? serialNumber : null;
                    rsrep.Result = rsrep.Status != null ? XcmpMessage.RESULT_SUCCESS : XcmpMessage.RESULT_FAILURE;
                    SendXcmp(rsrep, transId);
                    break;
                case XcmpVersionInfoRequest.XCMP_OPCODE:
                    XcmpVersionInfoRequest vir = new XcmpVersionInfoRequest();
                    vir.Decode(ms);
                    XcmpVersionInfoReply virep = new XcmpVersionInfoReply();
                    // Only the option board firmware version is reported. It stays null, and so
                    // fails, until a firmware session has been written and a reset requested.
                    // Every other version type fails here, including the radio's own firmware,
                    // which a real radio reports.
                    virep.Value = vir.Type == XcmpVersionInfoRequest.OPTION_BOARD_FIRMWARE_VERSION ? firmwareVersion : null;
                    virep.Result = virep.Value != null ? XcmpMessage.RESULT_SUCCESS : XcmpMessage.RESULT_FAILURE;
                    SendXcmp(virep, transId);
                    break;
                case XcmpDataSessionRequest.XCMP_OPCODE:
                    XcmpDataSessionRequest dsr = new XcmpDataSessionRequest();
                    dsr.Decode(ms);
                    HandleDataSession(dsr, transId);
                    break;
                case XcmpShutdownRequest.XCMP_OPCODE:
                    XcmpShutdownRequest sr = new XcmpShutdownRequest();
                    sr.Decode(ms);
                    if (sr.Operation == XcmpShutdownRequest.RESET && headers.ContainsKey(XcmpDataSessionRequest.DATA_SES_ID_OB_FIRMWARE))
                    {
                        // the option board restarts on the flashed firmware
                        ushort v = ByteShift.GetUShortFromBuff(headers[XcmpDataSessionRequest.DATA_SES_ID_OB_FIRMWARE], 0, ByteShift.g_procType);
                        firmwareVersion = ((v & 0xE000) >> 13) + "." + ((v & 0x1C00) >> 10) + "." + (v & 0x03FF);
                    }
                    XcmpShutdownReply srep = new XcmpShutdownReply();
                    srep.Result = XcmpMessage.RESULT_SUCCESS;
                    srep.Operation = sr.Operation;
                    SendXcmp(srep, transId);
                    break;
            }
        }

        private void HandleDataSession(XcmpDataSessionRequest dsr, ushort transId)
        {
            byte result = XcmpMessage.RESULT_SUCCESS;
            byte[] data = new byte[dsr.DataLength];
            Array.Copy(dsr.DataPayload, data, dsr.DataLength);
            switch (dsr.Function)
            {
                case XcmpDataSessionRequest.DATA_SES_FUNC_START:
                    incoming[dsr.SessionId] = new List<byte[]>();
                    incoming[dsr.SessionId].Add(data);
                    break;
                case XcmpDataSessionRequest.DATA_SES_FUNC_DATA:
                    if (incoming.ContainsKey(dsr.SessionId))
                        incoming[dsr.SessionId].Add(data);
                    else
                        result = XcmpMessage.RESULT_FAILURE;
                    break;
                case XcmpDataSessionRequest.DATA_SES_FUNC_END:
                    if (incoming.ContainsKey(dsr.SessionId))
                    {
                        List<byte[]> blocks = incoming[dsr.SessionId];
                        incoming.Remove(dsr.SessionId);
                        headers[dsr.SessionId] = blocks[0];
                        blocks.RemoveAt(0);
                        sessions[dsr.SessionId] = blocks;
                    }
                    else
                        result = XcmpMessage.RESULT_FAILURE;
                    break;
                case XcmpDataSessionRequest.DATA_SES_FUNC_READ:
                    if (sessions.ContainsKey(dsr.SessionId))
                    {
                        foreach (byte[] block in ReadBlocks(dsr.SessionId))
                        {
                            XcmpDataSessionRequest reply = new XcmpDataSessionRequest();
                            reply.Function = XcmpDataSessionRequest.DATA_SES_FUNC_DATA;
                            reply.SessionId = dsr.SessionId;
                            reply.DataLength = (ushort)block.Length;
                            reply.DataPayload = block;
                            SendXcmp(reply, transId);
                        }
                    }
                    else
                        result = XcmpMessage.RESULT_FAILURE;
                    break;
                default:
                    result = XcmpMessage.RESULT_FAILURE;
                    break;
            }
            XcmpDataSessionReply dsrep = new XcmpDataSessionReply();
            dsrep.Result = result;
            dsrep.Function = dsr.Function;
            dsrep.SessionId = dsr.SessionId;
            SendXcmp(dsrep, transId);
        }

        /// <summary>
        /// A session as it is read back. The frequency file comes as a header block (version,
        /// network id shifted left by 4) and per site a channel count and the channel records.
        /// </summary>
        private List<byte[]> ReadBlocks(byte sessionId)
        {
            if (sessionId != XcmpDataSessionRequest.DATA_SES_ID_FREQUENCY_FILE)
                return sessions[sessionId];

            List<byte[]> sites = sessions[sessionId];
            List<byte[]> blocks = new List<byte[]>();
            byte[] header = new byte[4];
            Array.Copy(headers[sessionId], header, 2);
            if (sites.Count > 0)
                Array.Copy(sites[0], 0, header, 2, 2);
            blocks.Add(header);
            foreach (byte[] site in sites)
            {
                byte[] block = new byte[site.Length - 1];
                block[0] = (byte)((site.Length - 2) / 9);
                Array.Copy(site, 2, block, 1, site.Length - 2);
                blocks.Add(block);
            }
            return blocks;
        }

        private void SendXcmp(XcmpMessage msg, ushort transId)
        {
            msg.SourceAddress = MASTER_ADDRESS;
            msg.DestinationAddress = DEVICE_ADDRESS;
            msg.TransactionId = transId;
            msg.xnlFlags.Counter = counter;
            counter = (byte)((counter + 1) & 0x7);
            Send(msg);
        }

        private void Send(XnlMessage msg)
        {
            byte[] bytes = msg.ToBytes();
            MemoryStream frame = new MemoryStream();
            ByteShift.PutUShortInBuff((ushort)bytes.Length, frame, ByteShift.g_procType);
            frame.Write(bytes, 0, bytes.Length);
            sock.Send(frame.ToArray());
        }
    }
}
