// Stand-in for the modem port of a Solnonex site controller: a TCP server on 127.0.0.1 that speaks
// the modem-port framing of Ralvotor's SolnonexMessageFactory (it frames and parses with that class,
// so both ends keep to one id table) and answers each host request from the state it holds and what
// it was sent: login and supervisor password, the files it serves and receives, the network table,
// PCMCIA cards, application cards, routes, data stream and RTD switches, transponds and resets.
// It is not the site controller: it commands no radio equipment.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Ralvotor;
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Messages;

namespace SiteController
{
	/// <summary>
	/// A frame as the site receives it: the id, sequence number and body of a host message.
	/// </summary>
	public class ModemFrame : FromSolnonexMsg
	{
		public int Id;
		public byte[] Body;

		public override void ParseSolnonexBytes(byte[] frame)
		{
			Id = ByteShift.GetUShortFromBuff(frame, 2, ProcType.BigEndian);
			Body = ByteShift.CopyBytesFromArray(frame, SolnonexMessageFactory.HEADER_LEN,
				frame.Length - SolnonexMessageFactory.HEADER_LEN - SolnonexMessageFactory.CRC_LEN);
		}

		public override SolnonexMsgCategory Category { get { return SolnonexMsgCategory.Transaction; } }
		public override string MsgDescription() { return "Host frame " + Id; }
		public override string MsgTitle() { return "Host frame"; }
	}

	/// <summary>
	/// The modem framing with every good frame handed on whole, whatever its id.
	/// </summary>
	public class ModemFrameFactory : SolnonexMessageFactory
	{
		public override SolnonexMessage Build(byte[] msgBytes)
		{
			ModemFrame f = new ModemFrame();
			f.ParseSolnonexBytes(msgBytes);
			return f;
		}
	}

	public partial class ModemSiteController
	{
		// SolnonexNetNak reasons
		public const ushort NAK_PW = 1;
		public const ushort NAK_NO_ROUTE = 9;
		public const ushort NAK_BAD_CRC = 6;
		public const ushort NAK_FILE_XFER = 10;
		const int DOWNLOAD_BLOCK = 248;
		const int UPLOAD_BLOCK = 240;
		const int FIRMWARE_HEADER_LEN = 40;
		const int FIRMWARE_TYPE = 2;
		const int TABLE_RECORD_LEN = 34;

		// site state
		public string Password = "control";
		public string SiteName = "SITE";
		public byte PasswordType = 1;
		/// <summary>Files the site serves and keeps, by file type.</summary>
		public Dictionary<int, byte[]> Files = new Dictionary<int, byte[]>();
		/// <summary>The site gives up a transfer after this many blocks (0: never).</summary>
		public int GiveUpAfterBlocks = 0;
		/// <summary>Network table rows as uploaded (type, row, record), by type and row.</summary>
		public Dictionary<int, byte[]> TableRows = new Dictionary<int, byte[]>();
		/// <summary>Card one's 12-byte file records.</summary>
		public List<byte[]> CardOneFiles = new List<byte[]>();
		public byte CardTwoType = 1;
		public uint CardTwoTotal = 0x100000;
		public uint CardTwoUsed = 0;
		/// <summary>Application card records, by cage and card.</summary>
		public Dictionary<int, byte[]> Cards = new Dictionary<int, byte[]>();
		/// <summary>Routes as (connected site, router site).</summary>
		public List<KeyValuePair<ushort, ushort>> Routes = new List<KeyValuePair<ushort, ushort>>();
		public bool DataStreamOn = false;
		/// <summary>RTD switch per HSID.</summary>
		public Dictionary<int, bool> Rtd = new Dictionary<int, bool>();
		public int Transponds = 0;
		public int Resets = 0;

		TcpListener listener;
		Thread acceptThread;
		volatile bool stop = false;
		List<Socket> socks = new List<Socket>();
		SolnonexMessageFactory ids = new SolnonexMessageFactory();
		/// <summary>The library keeps this message class to itself.</summary>
		static readonly Type TableUpload = typeof(SolnonexAck).Assembly.GetType("Ralvotor.Solnonex.Communications.Messages.SolnonexNetTableUpload");

		// transfer state (shared by all connections)
		int uploadType = 0;
		byte[] uploadBuf = null;
		int blocksSent = 0;

		public int Port
		{
			get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
		}

		public void Start(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			acceptThread = new Thread(Accept);
			acceptThread.IsBackground = true;
			acceptThread.Start();
		}

		public void Stop()
		{
			stop = true;
			listener.Stop();
			lock (socks)
			{
				foreach (Socket s in socks) s.Close();
			}
		}

		void Accept()
		{
			while (!stop)
			{
				Socket s;
				try { s = listener.AcceptSocket(); }
				catch (SocketException) { break; }
				catch (ObjectDisposedException) { break; }
				lock (socks) socks.Add(s);
				Thread t = new Thread(delegate() { Serve(s); });
				t.IsBackground = true;
				t.Start();
			}
		}

		void Serve(Socket s)
		{
			ModemFrameFactory factory = new ModemFrameFactory();
			int outSeq = 0;
			factory.MessageParsed += delegate(SolnonexMessage m)
			{
				List<byte[]> replies = new List<byte[]>();
				if (m.RequireSeqAck)
				{
					replies.Add(SolnonexMessageFactory.Frame(SolnonexMessageFactory.SEQ_ACK_ID, m.SequencNo, null));
				}
				if (m is ModemFrame)
				{
					lock (this)
					{
						foreach (KeyValuePair<Type, byte[]> r in Answer((ModemFrame)m))
						{
							outSeq = (outSeq % 0xFFFF) + 1;
							replies.Add(SolnonexMessageFactory.Frame(ids.GetMsgId(r.Key), outSeq, r.Value));
						}
					}
				}
				else if (m is SolnonexNetNak)
				{
					outSeq = (outSeq % 0xFFFF) + 1;
					replies.Add(SolnonexMessageFactory.Frame(ids.GetMsgId(typeof(SolnonexNetNak)), outSeq, ByteShift.ToUshortBuf(NAK_BAD_CRC)));
				}
				foreach (byte[] r in replies) s.Send(r);
			};
			byte[] buf = new byte[256];
			try
			{
				int n;
				while (!stop && (n = s.Receive(buf)) > 0)
				{
					factory.ParseRawData(buf, 0, n);
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
			s.Close();
		}

		static KeyValuePair<Type, byte[]> Reply(Type t, byte[] body)
		{
			return new KeyValuePair<Type, byte[]>(t, body);
		}

		/// <summary>
		/// The replies to one host message, from the site's state.
		/// </summary>
		List<KeyValuePair<Type, byte[]>> Answer(ModemFrame f)
		{
			List<KeyValuePair<Type, byte[]>> r = new List<KeyValuePair<Type, byte[]>>();
			byte[] b = f.Body;
			KeyValuePair<Type, byte[]> ack = Reply(typeof(SolnonexAck), null);
			Type t = null;
			foreach (Type candidate in new Type[] {
				typeof(SolnonexLoginRequest), typeof(SolnonexSupPassChangeRequest), typeof(TranspondRequest),
				typeof(SolnonexBreakRouteRequest), typeof(RtdToggle), typeof(SolnonexNetTableRequest),
				TableUpload, typeof(SolnonexPCMCIACardOneFilesRequest),
				typeof(SolnonexPCMCIACardTwoParamsRequest), typeof(SolnonexPCMCIAFormatRequest),
				typeof(SolnonexFileDownloadRequest), typeof(SolnonexFileDownloadBlockRequest),
				typeof(SolnonexFileCancelTransferRequest), typeof(SolnonexFileUploadRequest),
				typeof(SolnonexFileUploadBlockRequest), typeof(SolnonexFileUploadCompleteRequest),
				typeof(SolnonexSendCardUpdate), typeof(SolnonexSendCardDelete),
				typeof(SolnonexResetSiteRequest), typeof(SolnonexSetDataStream) })
			{
				if (ids.GetMsgId(candidate) == f.Id) t = candidate;
			}

			if (t == typeof(SolnonexLoginRequest))
			{
				if (ByteShift.GetStringFromBuf(b, 0, 21, true) == Password)
				{
					byte[] resp = new byte[106];
					resp[0] = PasswordType;
					ByteShift.PutBytesInBuff(resp, 36, Encoding.ASCII.GetBytes(SiteName), 19);
					r.Add(Reply(typeof(SolnonexLoginResponse), resp));
				}
				else r.Add(Reply(typeof(SolnonexNetNak), ByteShift.ToUshortBuf(NAK_PW)));
			}
			else if (t == typeof(SolnonexSupPassChangeRequest))
			{
				if (ByteShift.GetStringFromBuf(b, 21, 21, true) == Password)
				{
					Password = ByteShift.GetStringFromBuf(b, 0, 21, true);
					r.Add(ack);
				}
				else r.Add(Reply(typeof(SolnonexNetNak), ByteShift.ToUshortBuf(NAK_PW)));
			}
			else if (t == typeof(TranspondRequest))
			{
				Transponds++;
				r.Add(ack);
			}
			else if (t == typeof(SolnonexResetSiteRequest))
			{
				Resets++;
				r.Add(ack);
			}
			else if (t == typeof(SolnonexSetDataStream))
			{
				DataStreamOn = (b[0] != 0);
				r.Add(ack);
			}
			else if (t == typeof(RtdToggle))
			{
				Rtd[ByteShift.GetUShortFromBuff(b, 0, ProcType.BigEndian)] = (b[3] != 0);
				r.Add(ack);
			}
			else if (t == typeof(SolnonexBreakRouteRequest))
			{
				KeyValuePair<ushort, ushort> route = new KeyValuePair<ushort, ushort>(
					ByteShift.GetUShortFromBuff(b, 0, ProcType.BigEndian), ByteShift.GetUShortFromBuff(b, 2, ProcType.BigEndian));
				r.Add(Routes.Remove(route) ? ack : Reply(typeof(SolnonexNetNak), ByteShift.ToUshortBuf(NAK_NO_ROUTE)));
			}
			else if (t == typeof(SolnonexSendCardUpdate))
			{
				Cards[(b[CardParser.CAGE_POS] << 8) | b[CardParser.CARD_POS]] = b;
				r.Add(ack);
				CardChanged(b, true, r);
			}
			else if (t == typeof(SolnonexSendCardDelete))
			{
				int key = (ByteShift.GetUShortFromBuff(b, 0, ProcType.BigEndian) << 8) | ByteShift.GetUShortFromBuff(b, 2, ProcType.BigEndian);
				byte[] card;
				r.Add(ack);
				if (Cards.TryGetValue(key, out card))
				{
					Cards.Remove(key);
					CardChanged(card, false, r);
				}
			}
			else if (t == TableUpload)
			{
				TableRows[(b[0] << 16) | ByteShift.GetUShortFromBuff(b, 1, ProcType.BigEndian)] = b;
				r.Add(ack);
			}
			else if (t == typeof(SolnonexNetTableRequest))
			{
				// A row never uploaded is an empty (terminal) record.
				byte[] row;
				if (!TableRows.TryGetValue((b[0] << 16) | ByteShift.GetUShortFromBuff(b, 1, ProcType.BigEndian), out row))
				{
					row = new byte[TABLE_RECORD_LEN];
					ByteShift.PutBytesInBuff(row, 0, b, 3);
				}
				r.Add(Reply(typeof(SolnonexNetTableResponse), row));
			}
			else if (t == typeof(SolnonexPCMCIACardOneFilesRequest))
			{
				// Empty slots are NULL_REC records (type 0xFFFF).
				byte[] resp = new byte[9 * 12];
				for (int i = 0; i < resp.Length; i++) resp[i] = 0xFF;
				for (int i = 0; i < CardOneFiles.Count && i < 9; i++)
					ByteShift.PutBytesInBuff(resp, i * 12, CardOneFiles[i], 12);
				r.Add(Reply(typeof(SolnonexPCMCIACardOneFilesResponse), resp));
			}
			else if (t == typeof(SolnonexPCMCIACardTwoParamsRequest))
			{
				byte[] resp = new byte[9];
				resp[0] = CardTwoType;
				ByteShift.PutUIntInBuff(resp, 1, CardTwoTotal, ProcType.BigEndian);
				ByteShift.PutUIntInBuff(resp, 5, CardTwoTotal - CardTwoUsed, ProcType.BigEndian);
				r.Add(Reply(typeof(SolnonexPCMCIACardTwoParamsResponse), resp));
			}
			else if (t == typeof(SolnonexPCMCIAFormatRequest))
			{
				int card = ByteShift.GetUShortFromBuff(b, 0, ProcType.BigEndian);
				byte[] resp = new byte[81];
				if (card == 1) CardOneFiles.Clear();
				else if (card == 2) CardTwoUsed = 0;
				else resp[0] = 1;
				string status = (resp[0] == 0) ? "Card " + card + " formatted." : "No card " + card + ".";
				ByteShift.PutBytesInBuff(resp, 1, Encoding.ASCII.GetBytes(status.PadRight(80)), 80);
				r.Add(Reply(typeof(SolnonexPCMCIAFormatResponse), resp));
			}
			else if (t == typeof(SolnonexFileDownloadRequest))
			{
				byte[] file;
				blocksSent = 0;
				uploadBuf = null;
				if (Files.TryGetValue(ByteShift.GetUShortFromBuff(b, 0, ProcType.BigEndian), out file))
				{
					uploadType = ByteShift.GetUShortFromBuff(b, 0, ProcType.BigEndian);
					byte[] resp = new byte[4];
					ByteShift.PutUIntInBuff(resp, 0, (uint)file.Length, ProcType.BigEndian);
					r.Add(Reply(typeof(SolnonexFileDownloadGrantResponse), resp));
				}
				else r.Add(Reply(typeof(SolnonexNetNak), ByteShift.ToUshortBuf(NAK_FILE_XFER)));
			}
			else if (t == typeof(SolnonexFileDownloadBlockRequest))
			{
				int block = ByteShift.GetUShortFromBuff(b, 0, ProcType.BigEndian);
				byte[] file = Files[uploadType];
				if (GiveUpAfterBlocks != 0 && ++blocksSent > GiveUpAfterBlocks)
				{
					r.Add(Reply(typeof(SolnonexNetNak), ByteShift.ToUshortBuf(NAK_FILE_XFER)));
				}
				else
				{
					int start = (block - 1) * DOWNLOAD_BLOCK;
					int len = Math.Min(DOWNLOAD_BLOCK, file.Length - start);
					byte[] resp = new byte[2 + len];
					ByteShift.PutUShortInBuff(resp, 0, (ushort)block, ProcType.BigEndian);
					Array.Copy(file, start, resp, 2, len);
					r.Add(Reply(typeof(SolnonexFileDownloadBlockResponse), resp));
				}
			}
			else if (t == typeof(SolnonexFileCancelTransferRequest))
			{
				uploadBuf = null;
				r.Add(Reply(typeof(SolnonexFileCancelTransferResponse), null));
			}
			else if (t == typeof(SolnonexFileUploadCompleteRequest))
			{
				uploadBuf = null;
				r.Add(ack);
			}
			else if (t == typeof(SolnonexFileUploadRequest))
			{
				// A firmware request is the file's first 40 bytes and the size; others give the type.
				bool firmware = (b.Length == FIRMWARE_HEADER_LEN + 4);
				uploadType = firmware ? FIRMWARE_TYPE : ByteShift.GetUShortFromBuff(b, 0, ProcType.BigEndian);
				uploadBuf = new byte[ByteShift.GetUIntFromBuff(b, firmware ? FIRMWARE_HEADER_LEN : 2, ProcType.BigEndian)];
				blocksSent = 0;
				r.Add(Reply(typeof(SolnonexFileUploadBlockResponse), ByteShift.ToUshortBuf(1)));
			}
			else if (t == typeof(SolnonexFileUploadBlockRequest) && uploadBuf != null)
			{
				int block = ByteShift.GetUShortFromBuff(b, 0, ProcType.BigEndian);
				if (block == 0)
				{
					// The end marker: the file is complete.
					Files[uploadType] = uploadBuf;
					uploadBuf = null;
				}
				else if (GiveUpAfterBlocks != 0 && ++blocksSent > GiveUpAfterBlocks)
				{
					uploadBuf = null;
					r.Add(Reply(typeof(SolnonexNetNak), ByteShift.ToUshortBuf(NAK_FILE_XFER)));
				}
				else
				{
					Array.Copy(b, 2, uploadBuf, (block - 1) * UPLOAD_BLOCK, b.Length - 2);
					r.Add(Reply(typeof(SolnonexFileUploadBlockResponse), ByteShift.ToUshortBuf((ushort)(block + 1))));
				}
			}
			else if (t == null)
			{
				AnswerDalbenia(f, r);
			}
			return r;
		}

		/// <summary>
		/// The Dalbenia requests (ModemDalbenia.cs).
		/// </summary>
		partial void AnswerDalbenia(ModemFrame f, List<KeyValuePair<Type, byte[]>> r);
		partial void CardChanged(byte[] record, bool installed, List<KeyValuePair<Type, byte[]>> r);

		/// <summary>
		/// SiteController.exe &lt;port&gt; modem: serves the modem port on 127.0.0.1. Console lines:
		/// "file &lt;type&gt; &lt;path&gt;" gives the site a file to serve; "cardfile &lt;12 hex bytes&gt;" adds
		/// a card-one file record; "route &lt;connected site&gt; &lt;router site&gt;" adds a route; "quit" ends.
		/// </summary>
		public static int Run(int port)
		{
			ModemSiteController site = new ModemSiteController();
			site.Start(port);
			Console.WriteLine("site controller (modem) on 127.0.0.1:{0}; 'file <type> <path>', 'cardfile <12 hex bytes>', 'route <connected> <router>' or 'quit'", site.Port);
			string line;
			while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			{
				string[] w = line.Trim().Split(' ');
				try
				{
					if (w.Length == 3 && w[0] == "file")
					{
						lock (site) site.Files[int.Parse(w[1])] = System.IO.File.ReadAllBytes(w[2]);
						Console.WriteLine("serving {0} as type {1}", w[2], w[1]);
					}
					else if (w.Length == 13 && w[0] == "cardfile")
					{
						lock (site) site.CardOneFiles.Add(new List<string>(w).GetRange(1, 12).ConvertAll(x => Convert.ToByte(x, 16)).ToArray());
						Console.WriteLine("card one holds {0} file records", site.CardOneFiles.Count);
					}
					else if (w.Length == 3 && w[0] == "route")
					{
						lock (site) site.Routes.Add(new KeyValuePair<ushort, ushort>(ushort.Parse(w[1]), ushort.Parse(w[2])));
						Console.WriteLine("route from site {0} through site {1}", w[1], w[2]);
					}
					else Console.WriteLine("unknown command");
				}
				catch (Exception e)
				{
					Console.WriteLine("error: " + e.Message);
				}
			}
			site.Stop();
			return 0;
		}
	}
}
