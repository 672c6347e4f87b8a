/*
 * Holds the parts of one dalbeNia network message, identified by source HSID and UMID and kept in
 * a SortedList by part number. A sender fills it from a whole message with ParseNetMsg, which cuts
 * the serialized bytes into 136-byte parts. A receiver adds parts one at a time with AddMsgPart
 * and checks IsMessageComplete. Each part carries a TotalMsgParts count that the holder restamps
 * from its own part count, plus com and net ack flags that the IsAllParts methods summarize.
 */
using System;

using Ralvotor.Dalbenia.Communications.Messages;

namespace Ralvotor.Dalbenia.Networking
{
	public class DalbeniaNetMsgHolder
	{
		protected ushort                    sourceHSID;
		protected ushort                    umid;
		protected DateTime                  creationDT;
		
		public ushort SourceHSID
		{
			get { return sourceHSID; }
			set { sourceHSID = value; }
		}

		public ushort UMID
		{
			get { return umid; }
			set { umid = value; }
		}

		public DateTime CreationDT
		{
			get { return creationDT; }
		}

		/// <summary>
		/// Source and UMID joined by a colon; for example, source 12 and UMID 7 give "12:7".
		/// </summary>
		public string Key
		{
			get 
			{ 
				System.Text.StringBuilder ret = new System.Text.StringBuilder();
				ret.Append(sourceHSID.ToString());
				ret.Append(":");
				ret.Append(umid.ToString());
				return ret.ToString();
			}
		}
		
		protected System.Collections.Generic.SortedList<int, DalbeniaNetMsgPart>  msgParts = new System.Collections.Generic.SortedList<int, DalbeniaNetMsgPart>();
		
		public				DalbeniaNetMsgHolder                                ()
		{
			creationDT = DateTime.Now;
		}

		public				DalbeniaNetMsgHolder		(ushort inSourceHSID, ushort inUMID)
		{
			creationDT = DateTime.Now;
			sourceHSID = inSourceHSID;
			umid = inUMID;
		}

		public				DalbeniaNetMsgHolder		(ushort inSourceHSID, ushort inUMID, DalbeniaNetMsg netMsg)
		{
			creationDT = DateTime.Now;
			sourceHSID = inSourceHSID;
			umid = inUMID;
			ParseNetMsg(netMsg);
		}

		public System.Collections.Generic.SortedList<int, DalbeniaNetMsgPart>  MsgParts
		{
			get { return msgParts; }
		}

		/// <summary>
		/// Returns false for null, for a part from another source or UMID, and for a part number
		/// already held, so the first part with a given number wins.
		/// </summary>
		public bool AddMsgPart(DalbeniaNetMsgPart msgPart)
		{
			bool ret = false;
			if (msgPart != null)
			{
				if (sourceHSID == msgPart.SourceHSID && umid == msgPart.UMID)
				{
					if (!msgParts.ContainsKey(msgPart.MsgPartNumber))
					{
						msgParts.Add(msgPart.MsgPartNumber, msgPart);
						sourceHSID = msgPart.SourceHSID;
						ret = true;
					}
				}
			}
			return ret;
		}

		private void updateMsgParts()
		{
			foreach (System.Collections.Generic.KeyValuePair<int, DalbeniaNetMsgPart> pair in msgParts)
			{
				pair.Value.TotalMsgParts = (ushort)msgParts.Count;
			}
		}

		public bool RemoveMsgPart(DalbeniaNetMsgPart msgPart)
		{
			bool ret = false;
			if (msgPart != null)
			{
				if (sourceHSID == msgPart.SourceHSID && umid == msgPart.UMID)
				{
					if (msgParts.ContainsKey(msgPart.MsgPartNumber))
					{
						msgParts.Remove(msgPart.MsgPartNumber);
						ret = true;
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Completeness is judged by count. If part 0 reports 3 in total, holding parts 0, 1 and 2
		/// returns true, while holding 0 and 2 returns false. Without part 0 the result is false.
		/// </summary>
		public bool IsMessageComplete()
		{
			bool ret = false;

			if (msgParts != null)
			{
				//zero index
				if (msgParts.ContainsKey(0))
				{
					DalbeniaNetMsgPart part0 = msgParts[0];
					if (part0.TotalMsgParts == msgParts.Count )
					{
						ret = true;
					}
				}
			}

			return ret;
		}

		public bool IsAllPartsComAcked()
		{
			// An empty holder counts as fully acked, here and in IsAllPartsNetAcked.
			bool ret = true;

			foreach (System.Collections.Generic.KeyValuePair<int, DalbeniaNetMsgPart> pair in msgParts)
			{
				if (!pair.Value.IsComAcked)
				{
					ret = false;
					break;
				}
			}

			return ret;
		}

		public bool IsAllPartsNetAcked()
		{
			bool ret = true;

			foreach (System.Collections.Generic.KeyValuePair<int, DalbeniaNetMsgPart> pair in msgParts)
			{
				if (!pair.Value.IsNetAcked)
				{
					ret = false;
					break;
				}
			}

			return ret;
		}

		//will take a net message and break it into its constituent parts
		public bool ParseNetMsg(DalbeniaNetMsg msg)
		{
			bool ret = false;
			int i = 0;
			ushort partCount = 0;
			// Throws if msg is null; an empty serialization yields no parts and returns false.
			// ToBytes adds its body length to MsgLen, so a message wrapped again (a retry) starts
			// from zero.
			msg.MsgLen = 0;
			byte[] bytes = msg.ToBytes();
			// For 300 bytes this makes parts 0, 1 and 2 starting at offsets 0, 136 and 272, and
			// updateMsgParts then stamps each with a total of 3. Part numbers already held are
			// skipped by AddMsgPart.
			while (i < bytes.Length)
			{
				DalbeniaNetMsgPart part = new DalbeniaNetMsgPart();
				part.UMID = umid;
				//the last one will likely have the remainder of a block
				part.MsgBytes = ByteShift.CopyBytesFromArray(bytes, i, 136);
				part.SourceHSID = sourceHSID;
				part.DestHSID = msg.DestHSID;
				part.MsgPartNumber = partCount;
				AddMsgPart(part);
				i += 136;
				partCount++;
			}
			updateMsgParts();
			// True whenever the holder has any part afterwards, including parts added before this
			// call.
			if (msgParts.Count > 0)
			{
				ret = true;
			}
			return ret;
		}

		//will convert the message parts to one byte array for transmission
		public byte[] ToMsgBytes()
		{
			// With no parts, this empty array is returned.
			byte[] ret = new byte[0];
			try
			{
				DalbeniaNetMsgPart msgPart;
				foreach (System.Collections.Generic.KeyValuePair<int, DalbeniaNetMsgPart> pair in msgParts)
				{
					msgPart = pair.Value;
					// The count is restamped so every part agrees with the number actually
					// concatenated.
					msgPart.TotalMsgParts = (ushort)msgParts.Count;
					ret = ByteShift.ConcatByteArrays(ret, msgPart.MsgBytes);
				}
			}
			catch (Exception e)
			{
				ErrLg.Write(e.ToString());
				throw;
			}
			return ret;
		}
		
	}
}
