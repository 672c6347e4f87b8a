// The Dalbenia side of the modem-port stand-in (see ModemSiteController.cs): the CPU card's macros
// and DTMF prefix, pulses, card status on card changes, and the Dalbenia network nodes behind the
// site that pass-through messages are addressed to (each acks the parts it gets and keeps the net
// messages they make up).
using System;
using System.Collections.Generic;
using System.Text;
using Ralvotor;
using Ralvotor.Dalbenia.Communications.Messages;
using Ralvotor.Dalbenia.Networking;
using Ralvotor.Dalbenia.Networking.Messages;
using Ralvotor.Solnonex.Communications.Messages;

namespace SiteController
{
	public partial class ModemSiteController
	{
		/// <summary>Macros as saved (macro id at bytes 0-1), by macro id.</summary>
		public SortedDictionary<ushort, byte[]> Macros = new SortedDictionary<ushort, byte[]>();
		public string DtmfPrefix = "";
		public int Pulses = 0;
		/// <summary>Net messages the nodes behind the site received, whole.</summary>
		public List<DalbeniaNetMsg> NetMsgs = new List<DalbeniaNetMsg>();
		Dictionary<ushort, DalbeniaNetMsgFactory> nodes = new Dictionary<ushort, DalbeniaNetMsgFactory>();

		partial void AnswerDalbenia(ModemFrame f, List<KeyValuePair<Type, byte[]>> r)
		{
			byte[] b = f.Body;
			KeyValuePair<Type, byte[]> ack = Reply(typeof(SolnonexAck), null);
			int id = f.Id;
			if (id == ids.GetMsgId(typeof(DalbeniaPassThruSend)))
			{
				r.Add(ack);
				ushort hsid = ByteShift.GetUShortFromBuff(b, 0, ProcType.BigEndian);
				byte[] payload = ByteShift.CopyBytesFromArray(b, 2, b.Length - 2);
				DalbeniaNetMsgFactory node;
				if (!nodes.TryGetValue(hsid, out node))
				{
					node = new DalbeniaNetMsgFactory(hsid);
					node.NetMsgPackaged += delegate(object s, DalbeniaNetMsgPackagedEventArgs e) { NetMsgs.Add(e.Message); };
					nodes[hsid] = node;
				}
				DalbeniaNetMsgPart part = node.UnwrapNetMsg(new DalbeniaPassThruReceive(payload));
				if (!node.IsAckID(part.MsgID))
				{
					DalbeniaNetAck netAck = new DalbeniaNetAck(part);
					netAck.DestHSID = part.SourceHSID;
					foreach (KeyValuePair<int, DalbeniaNetMsgPart> p in node.WrapNetMsg(netAck).MsgParts)
						r.Add(Reply(typeof(DalbeniaPassThruReceive), p.Value.ToBytes()));
				}
			}
			else if (id == ids.GetMsgId(typeof(DalbeniaPulseRequest)))
			{
				Pulses++;
				r.Add(Reply(typeof(DalbeniaPulseResponse), null));
			}
			else if (id == ids.GetMsgId(typeof(DalbeniaMacroSaveRequest)))
			{
				Macros[ByteShift.GetUShortFromBuff(b, 0, ProcType.BigEndian)] = b;
				r.Add(ack);
			}
			else if (id == ids.GetMsgId(typeof(DalbeniaMacroKillRequest)))
			{
				Macros.Remove(ByteShift.GetUShortFromBuff(b, 0, ProcType.BigEndian));
				r.Add(ack);
			}
			else if (id == ids.GetMsgId(typeof(DalbeniaMacroKillAllRequest)))
			{
				Macros.Clear();
				r.Add(ack);
			}
			else if (id == ids.GetMsgId(typeof(DalbeniaMacroRunCommand)))
			{
				r.Add(ack);
			}
			else if (id == ids.GetMsgId(typeof(DalbeniaMacroCountRequest)))
			{
				byte[] resp = new byte[2];
				ByteShift.PutUShortInBuff(resp, 0, (ushort)Macros.Count, ProcType.BigEndian);
				r.Add(Reply(typeof(DalbeniaMacroCountResponse), resp));
			}
			else if (id == ids.GetMsgId(typeof(DalbeniaMacroRequest)))
			{
				// By index (in macro id order) or by macro id; none there ends the list.
				ushort info = ByteShift.GetUShortFromBuff(b, 1, ProcType.BigEndian);
				byte[] macro = null;
				if (b[0] == (byte)DalbeniaMacroRequest.REQUEST_TYPE.BY_MACRO_ID) Macros.TryGetValue(info, out macro);
				else if (info < Macros.Count) macro = new List<byte[]>(Macros.Values)[info];
				r.Add(macro != null ? Reply(typeof(DalbeniaMacroResponse), macro) : Reply(typeof(DalbeniaMacroEOTResponse), null));
			}
			else if (id == ids.GetMsgId(typeof(DalbeniaMacroSaveDTMFDigRequest)))
			{
				DtmfPrefix = ByteShift.GetStringFromBuf(b, 0, 3, true);
				r.Add(ack);
			}
			else if (id == ids.GetMsgId(typeof(DalbeniaMacroDTMFDigRequest)))
			{
				byte[] resp = new byte[3];
				ByteShift.PutBytesInBuff(resp, 0, Encoding.ASCII.GetBytes(DtmfPrefix), 3);
				r.Add(Reply(typeof(DalbeniaMacroDTMFDigResponse), resp));
			}
			else if (id == ids.GetMsgId(typeof(DalbeniaRebuildURRequest)))
			{
				r.Add(ack);
			}
		}

		/// <summary>
		/// A card update installs a card, a delete removes it: the CPU card reports its status.
		/// </summary>
		partial void CardChanged(byte[] record, bool installed, List<KeyValuePair<Type, byte[]>> r)
		{
			byte[] status = new byte[5];
			status[0] = (byte)(installed ? 1 : 0);
			status[1] = record[CardParser.CAGE_POS];
			status[2] = record[CardParser.CARD_POS];
			status[4] = record[CardParser.DEV_TYPE_POS];
			r.Add(Reply(typeof(DalbeniaCardStatusReceive), status));
		}
	}
}
