// Stand-in for a Solnonex site controller reached through its portal card over TCP (a terminal
// server in front of the portal port). It is not the device: it holds a small state (sites with
// their alarm words and ALink records, the network tables, subscriber units) and answers what the
// host sends from that state, in the portal framing of SolnonexPortalMessageFactory:
//   EB 23 32 BE | seq | type | L | id | body | cks,  cks = ~(sum of seq..last byte) & 0xFF.
// Host frames carry L = 1 + body. The host's parser hands on only L - 2 bytes after the id
// (SolnonexPortalMessageFactory.Build), so every frame sent from here carries one pad byte after
// the body and L = body + 2. Frames it sends use sequence numbers 1..255 (0 is skipped); each
// message frame of the host is acked with a type-2 frame carrying its sequence number.
// Real-time frames (GPS, telemetry, alarms, site up, emergency, ...) are pushed on a command
// (Command, or a line typed on the console), built from the state and the command's values.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Ralvotor;
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Messages;

namespace SiteController
{
	public class PortalSiteController
	{
		public class Site
		{
			public ushort Major;
			public ushort Minor;
			// ALink records: type, cage, card, channel, far site
			public List<int[]> Links = new List<int[]>();
		}

		public class Unit
		{
			public ushort Hsid;
			public ushort Min;
			public ushort Site;
			public double Lat;
			public double Lon;
			public ushort Heading;
			public ushort Speed;
			public List<ushort> Groups = new List<ushort>();
			public byte[] Telemetry = new byte[40];
			public List<string> Texts = new List<string>();
		}

		public Dictionary<ushort, Site> Sites = new Dictionary<ushort, Site>();
		public Dictionary<ushort, Unit> Units = new Dictionary<ushort, Unit>();
		/// <summary>Network table rows per row type (NetRowType byte), each the record part of a row (TRC offsets).</summary>
		public Dictionary<byte, List<byte[]>> NetTable = new Dictionary<byte, List<byte[]>>();
		public List<byte[]> BulkPackets = new List<byte[]>();
		/// <summary>False: pings are not answered (the host then drops the link after its unanswered pings).</summary>
		public bool AnswerPings = true;
		/// <summary>The site the portal card sits in: the sender of the table rows.</summary>
		public ushort LocalSite = 1;
		public int PingsReceived;
		public int SeqAcksReceived;
		public int SrAcksReceived;

		static readonly byte[] Sync = SolnonexPortalMessageFactory.portalSync;

		TcpListener listener;
		Thread acceptThread;
		List<Socket> hosts = new List<Socket>();
		volatile bool stop;
		byte outSeq = 0;
		object sendLock = new object();

		public int Port
		{
			get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
		}

		public int HostCount
		{
			get { lock (hosts) { return hosts.Count; } }
		}

		/// <summary>Listens on 127.0.0.1 at port (0: any free port, see Port).</summary>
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
			DropHosts();
			acceptThread.Join(1000);
		}

		/// <summary>Closes every host connection (the site going away).</summary>
		public void DropHosts()
		{
			lock (hosts)
			{
				foreach (Socket s in hosts)
					s.Close();
				hosts.Clear();
			}
		}

		void Accept()
		{
			while (!stop)
			{
				try
				{
					Socket s = listener.AcceptSocket();
					lock (hosts)
						hosts.Add(s);
					Thread t = new Thread(() => Read(s));
					t.IsBackground = true;
					t.Start();
				}
				catch (Exception)
				{
					if (stop) return;
				}
			}
		}

		#region host -> site
		void Read(Socket s)
		{
			byte[] buf = new byte[512];
			List<byte> frame = new List<byte>();
			try
			{
				int n;
				while (!stop && (n = s.Receive(buf)) > 0)
				{
					for (int i = 0; i < n; i++)
					{
						frame.Add(buf[i]);
						// hunt for the sync bytes, then wait for seq, type, L, L bytes and cks
						if (frame.Count <= 4 && buf[i] != Sync[frame.Count - 1])
						{
							frame.Clear();
							if (buf[i] == Sync[0])
								frame.Add(buf[i]);
						}
						if (frame.Count > 7 && frame.Count == 8 + frame[6])
						{
							HandleFrame(s, frame.ToArray());
							frame.Clear();
						}
					}
				}
			}
			catch (Exception)
			{
			}
			lock (hosts)
				hosts.Remove(s);
			s.Close();
		}

		void HandleFrame(Socket s, byte[] f)
		{
			byte[] withoutCks = new byte[f.Length - 1];
			Array.Copy(f, withoutCks, withoutCks.Length);
			if (SolnonexPortalMessageFactory.ChecksumMessage(withoutCks) != f[f.Length - 1])
				return;
			if (f[5] == 0x02)
			{
				SeqAcksReceived++;
				return;
			}
			// every message frame of the host is acked by its sequence number, as the host acks ours
			byte[] ack = new SolnonexPortalMessageFactory().ToSolnonexBytes(new SolnonexSeqAck(f[4]));
			lock (sendLock)
				s.Send(ack);
			byte id = f[7];
			byte[] body = new byte[f[6] - 1];
			Array.Copy(f, 8, body, 0, body.Length);
			Answer(s, id, body);
		}

		void Answer(Socket s, byte id, byte[] body)
		{
			Site site;
			switch (id)
			{
				case 0xFD:	// SolnonexPortalPing
					PingsReceived++;
					if (AnswerPings)
						Send(s, 0xFE, new byte[0]);
					break;
				case 0xFC:	// SrMsgAck
					SrAcksReceived++;
					break;
				case 0x0F:	// SolnonexRequestAlarmStatus -> SolnonexAlarmStatusMsg
					if (Sites.TryGetValue(Be16(body, 0), out site))
						Send(s, 0x0A, Sr(Be16(body, 0), ByteShift.ToUshortBuf(site.Major), ByteShift.ToUshortBuf(site.Minor)));
					else
						Send(s, 0xFF, new byte[0]);
					break;
				case 0x09:	// ALinkTabReq -> SrAlinkTabResp
					if (Sites.TryGetValue(Be16(body, 0), out site))
					{
						MemoryStream ms = new MemoryStream();
						ms.Write(body, 0, 2);
						foreach (int[] l in site.Links)
							ms.Write(new byte[] { (byte)l[0], (byte)l[1], (byte)l[2], (byte)l[3], (byte)(l[4] >> 8), (byte)l[4], 0, 0 }, 0, 8);
						if (site.Links.Count < 8)
							ms.Write(new byte[8], 0, 8);	// far site 0 ends the table
						Send(s, 0x09, Sr(Be16(body, 0), ms.ToArray()));
					}
					else
						Send(s, 0xFF, new byte[0]);
					break;
				case 0x0D:	// SolnonexNetTableRequest -> SrSolnonexNetTableResponse
					{
						List<byte[]> rows;
						int row = Be16(body, 1);
						byte[] rec = new byte[TRC.SYS_ASID_POS + 1];	// zeros: the terminal record
						if (NetTable.TryGetValue(body[0], out rows) && row < rows.Count)
							rec = rows[row];
						byte[] resp = (byte[])rec.Clone();
						Array.Copy(body, resp, TRC.REC_START);
						Send(s, 0x0D, Sr(LocalSite, resp));
					}
					break;
				case 0x04:	// SolnonexSDMtransmit -> SolnonexTextRecptMssg
					{
						ushort min = Be16(body, 1), hsid = Be16(body, 3);
						byte status = body[5];
						string text = Encoding.ASCII.GetString(body, 6, body.Length - 6);
						Unit u;
						if (!Units.TryGetValue(hsid, out u) || u.Min != min)
							Send(s, 0x08, Receipt(min, hsid, 4, text));
						else
						{
							u.Texts.Add(text);
							if ((status & 0x02) != 0)
								Send(s, 0x08, Receipt(min, hsid, 1, text));
							if ((status & 0x01) != 0)
								Send(s, 0x08, Receipt(min, hsid, 2, text));
						}
					}
					break;
				case 0x60:	// SolnonexBulkUploadRequest -> SolnonexBulkUploadGrant
					BulkPackets.Clear();
					Send(s, 0x61, new byte[0]);
					break;
				case 0x62:	// SolnonexBulkPacket -> SolnonexBulkPacketResult
					{
						bool ok = body.Length >= 2 && body.Length - 2 == body[1];
						if (ok)
							BulkPackets.Add(body);
						Send(s, 0x63, new byte[] { (byte)(ok ? 1 : 0), 0, body[0] });
					}
					break;
			}
		}

		static byte[] Receipt(ushort min, ushort hsid, byte status, string text)
		{
			byte[] r = new byte[10 + 16];
			ByteShift.PutUShortInBuff(r, 0, min, ProcType.BigEndian);
			ByteShift.PutUShortInBuff(r, 2, hsid, ProcType.BigEndian);
			r[4] = status;
			byte[] subj = Encoding.ASCII.GetBytes(text.Length > 15 ? text.Substring(0, 15) : text);
			Array.Copy(subj, 0, r, 10, subj.Length);
			return r;
		}
		#endregion

		#region site -> host
		/// <summary>Sends one portal frame (id + body + pad) to every host, or to the one given.</summary>
		public void Send(Socket to, byte id, byte[] body)
		{
			lock (sendLock)
			{
				if (++outSeq == 0) outSeq = 1;
				MemoryStream ms = new MemoryStream();
				ms.Write(Sync, 0, 4);
				ms.WriteByte(outSeq);
				ms.WriteByte(0x01);
				ms.WriteByte((byte)(body.Length + 2));
				ms.WriteByte(id);
				ms.Write(body, 0, body.Length);
				ms.WriteByte(0);
				ms.WriteByte(SolnonexPortalMessageFactory.ChecksumMessage(ms.ToArray()));
				byte[] frame = ms.ToArray();
				List<Socket> targets = new List<Socket>();
				if (to != null)
					targets.Add(to);
				else
					lock (hosts)
						targets.AddRange(hosts);
				foreach (Socket t in targets)
				{
					try { t.Send(frame); }
					catch (Exception) { }
				}
			}
		}

		/// <summary>SR header: from site, time sent, ticks and data length, then the data.</summary>
		static byte[] Sr(ushort fromSite, params byte[][] data)
		{
			MemoryStream ms = new MemoryStream();
			DateTime now = DateTime.Now;
			ms.Write(ByteShift.ToUshortBuf(fromSite), 0, 2);
			ms.Write(new byte[] { (byte)now.Hour, (byte)now.Minute, (byte)now.Second, (byte)now.Month, (byte)now.Day }, 0, 5);
			ms.Write(ByteShift.ToUshortBuf((ushort)now.Year), 0, 2);
			ms.Write(ByteShift.ToUIntBuf((uint)Environment.TickCount), 0, 4);
			int len = 0;
			foreach (byte[] d in data) len += d.Length;
			ms.WriteByte((byte)len);
			foreach (byte[] d in data) ms.Write(d, 0, d.Length);
			return ms.ToArray();
		}

		static ushort Be16(byte[] b, int pos)
		{
			return ByteShift.GetUShortFromBuff(b, pos, ProcType.BigEndian);
		}

		static byte Bcd(int v)
		{
			return (byte)(((v / 10) << 4) | (v % 10));
		}

		static byte[] BcdTime(DateTime t)
		{
			return new byte[] { Bcd(t.Hour), Bcd(t.Minute), Bcd(t.Second), Bcd(t.Month), Bcd(t.Day), Bcd(t.Year % 100) };
		}

		/// <summary>Degrees as the GPS word (DDMM or DDDMM, bit 15 south/west) and 1/1000 minute.</summary>
		static byte[] Coordinate(double deg)
		{
			double a = Math.Abs(deg);
			int d = (int)a;
			double minutes = (a - d) * 60.0;
			int m = (int)minutes;
			int word = d * 100 + m | (deg < 0 ? 0x8000 : 0);
			int frac = (int)Math.Round((minutes - m) * 1000.0);
			return new byte[] { (byte)(word >> 8), (byte)word, (byte)(frac >> 8), (byte)frac };
		}

		/// <summary>The 17 bytes the GPS messages share: MIN, HSID, lat, lon, heading, speed, HDOP.</summary>
		static byte[] Gps(Unit u, byte hdop)
		{
			MemoryStream ms = new MemoryStream();
			ms.Write(ByteShift.ToUshortBuf(u.Min), 0, 2);
			ms.Write(ByteShift.ToUshortBuf(u.Hsid), 0, 2);
			ms.Write(Coordinate(u.Lat), 0, 4);
			ms.Write(Coordinate(u.Lon), 0, 4);
			ms.Write(ByteShift.ToUshortBuf(u.Heading), 0, 2);
			ms.Write(ByteShift.ToUshortBuf(u.Speed), 0, 2);
			ms.WriteByte(hdop);
			return ms.ToArray();
		}

		static byte[] Join(params byte[][] parts)
		{
			MemoryStream ms = new MemoryStream();
			foreach (byte[] p in parts) ms.Write(p, 0, p.Length);
			return ms.ToArray();
		}

		static byte[] Ascii(string text, int len)
		{
			byte[] r = new byte[len];
			byte[] t = Encoding.ASCII.GetBytes(text);
			Array.Copy(t, r, Math.Min(len, t.Length));
			return r;
		}

		static byte[] Ids(List<ushort> ids)
		{
			MemoryStream ms = new MemoryStream();
			foreach (ushort id in ids) ms.Write(ByteShift.ToUshortBuf(id), 0, 2);
			ms.Write(ByteShift.ToUshortBuf(0), 0, 2);
			return ms.ToArray();
		}
		#endregion

		#region commands
		/// <summary>
		/// One console command; returns a line to show. State:
		///   site N MAJOR MINOR | link SITE TYPE CAGE CARD CHAN FARSITE | unit HSID MIN SITE LAT LON [HEADING SPEED]
		///   group HSID GID | telemetry HSID TEXT | ahs ASID HSID SITE | nlink CAGE CARD CHAN SITE
		///   neighbor NEAR FAR | system COLL GRP HSID GID NAME | pings on|off | drop
		/// Pushed frames:
		///   gps|gpsts|gpstel|tel HSID | range HSID STATUS | error SITE NO TEXT
		///   alarm SITE ALARM CAGE CARD CHAN ON | info SITE TYPE CAGE CARD CHAN HSID TEXT | siteup SITE
		///   emergency HSID ON | t1 SITE CAGE CARD CHAN HSID COUNT SECONDS | atbon|atboff HSID
		/// </summary>
		public string Command(string line)
		{
			string[] a = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0) return "";
			Func<int, ushort> n = i => ushort.Parse(a[i]);
			Func<int, string> rest = i => string.Join(" ", a, i, a.Length - i);
			Unit u = null;
			if (a.Length > 1 && a[0] != "unit" && a[0] != "site" && Array.IndexOf(new string[] { "gps", "gpsts", "gpstel", "tel", "range", "group", "telemetry", "emergency", "atbon", "atboff" }, a[0]) >= 0)
			{
				if (!Units.TryGetValue(n(1), out u))
					return "no unit " + a[1];
			}
			DateTime now = DateTime.Now;
			switch (a[0])
			{
				case "site":
					Site s;
					if (!Sites.TryGetValue(n(1), out s))
						Sites[n(1)] = s = new Site();
					s.Major = n(2);
					s.Minor = n(3);
					break;
				case "link":
					Sites[n(1)].Links.Add(new int[] { n(2), n(3), n(4), n(5), n(6) });
					break;
				case "unit":
					u = new Unit();
					u.Hsid = n(1); u.Min = n(2); u.Site = n(3);
					u.Lat = double.Parse(a[4], System.Globalization.CultureInfo.InvariantCulture);
					u.Lon = double.Parse(a[5], System.Globalization.CultureInfo.InvariantCulture);
					if (a.Length > 7) { u.Heading = n(6); u.Speed = n(7); }
					Units[u.Hsid] = u;
					break;
				case "group":
					u.Groups.Add(n(2));
					break;
				case "telemetry":
					u.Telemetry = Ascii(rest(2), 40);
					break;
				case "ahs":
					AddRow(0, new byte[] { 0, 0, 0, (byte)n(1), (byte)(n(2) >> 8), (byte)n(2), 0, 0, 0, 0, (byte)(n(3) >> 8), (byte)n(3) });
					break;
				case "nlink":
					AddRow(1, new byte[] { 0, 0, 0, 3, (byte)n(1), (byte)n(2), (byte)n(3), (byte)(n(4) >> 8), (byte)n(4) });
					break;
				case "neighbor":
					AddRow(2, Join(new byte[3], ByteShift.ToUshortBuf(n(1)), ByteShift.ToUshortBuf(n(2))));
					break;
				case "system":
					AddRow(3, Join(new byte[] { 0, 0, 0, (byte)n(1), (byte)n(2) }, ByteShift.ToUshortBuf(n(3)), ByteShift.ToUshortBuf(n(4)), Ascii(rest(5), TRC.SYS_NAM_LEN), new byte[6]));
					break;
				case "pings":
					AnswerPings = a[1] == "on";
					break;
				case "drop":
					DropHosts();
					break;
				case "gps":
					Send(null, 0x03, Join(Gps(u, 12), ByteShift.ToUshortBuf(u.Hsid)));
					break;
				case "gpsts":
					Send(null, 0x51, Join(Gps(u, 12), BcdTime(now.ToUniversalTime()), ByteShift.ToUshortBuf(u.Hsid)));
					break;
				case "gpstel":
					Send(null, 0x52, Join(Gps(u, 12), BcdTime(now.ToUniversalTime()), u.Telemetry, ByteShift.ToUshortBuf(u.Hsid)));
					break;
				case "tel":
					Send(null, 0x50, Join(ByteShift.ToUshortBuf(u.Min), ByteShift.ToUshortBuf(u.Hsid), u.Telemetry));
					break;
				case "range":
					Send(null, 0x06, Join(ByteShift.ToUshortBuf(u.Min), ByteShift.ToUshortBuf(u.Hsid), new byte[] { (byte)n(2) }));
					break;
				case "error":
					Send(null, 0x0B, Sr(n(1), ByteShift.ToUshortBuf(n(2)), Ascii(rest(3), 60)));
					break;
				case "alarm":
					Send(null, 0x0C, Sr(n(1), ByteShift.ToUshortBuf(n(2)), new byte[] { (byte)(n(3) << 4 | n(4)), (byte)n(5), 0, 0, (byte)n(6) }));
					break;
				case "info":
					{
						Unit iu;
						Units.TryGetValue(n(6), out iu);
						byte[] t = n(2) == 1 || n(2) == 2 ? Join(ByteShift.ToUshortBuf(n(7)), new byte[58]) : Ascii(rest(7), 60);
						Send(null, 0x0E, Sr(n(1), ByteShift.ToUshortBuf(n(2)), new byte[] { (byte)(n(3) << 4 | n(4)), (byte)n(5), 0, 0 }, ByteShift.ToUshortBuf(n(6)), new byte[1], ByteShift.ToUshortBuf(iu == null ? (ushort)0 : iu.Min), t));
					}
					break;
				case "siteup":
					Send(null, 0x10, Sr(n(1), ByteShift.ToUshortBuf(n(1))));
					break;
				case "emergency":
					Send(null, 0x13, Sr(u.Site, new byte[] { (byte)(a[2] == "on" ? 1 : 0) }, ByteShift.ToUshortBuf(u.Hsid), new byte[1], ByteShift.ToUshortBuf(u.Min), Ids(u.Groups)));
					break;
				case "t1":
					Send(null, 0x14, Sr(n(1), new byte[] { (byte)now.Hour, (byte)now.Minute, (byte)now.Second, (byte)now.Month, (byte)now.Day }, ByteShift.ToUshortBuf((ushort)now.Year),
						new byte[] { (byte)(n(2) << 4 | n(3)), (byte)n(4) }, ByteShift.ToUshortBuf(n(5)), ByteShift.ToUIntBuf(uint.Parse(a[6])), ByteShift.ToUshortBuf(n(7))));
					break;
				case "atbon":
				case "atboff":
					Send(null, (byte)(a[0] == "atbon" ? 0x11 : 0x12), Sr(u.Site, ByteShift.ToUshortBuf(u.Hsid), Ids(u.Groups)));
					break;
				default:
					return "unknown command " + a[0];
			}
			return "ok";
		}

		void AddRow(byte type, byte[] rec)
		{
			List<byte[]> rows;
			if (!NetTable.TryGetValue(type, out rows))
				NetTable[type] = rows = new List<byte[]>();
			byte[] full = new byte[Math.Max(rec.Length, TRC.SYS_ASID_POS + 1)];
			Array.Copy(rec, full, rec.Length);
			rows.Add(full);
		}
		#endregion
	}
}
