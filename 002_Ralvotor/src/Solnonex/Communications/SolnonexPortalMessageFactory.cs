/*
 * Frames portal serial traffic in both directions. ParseRawData feeds bytes one at a time through
 * a state machine that keeps its state between calls, so a frame may span several buffers. The
 * frame is four sync bytes, a sequence number, a type byte, a length byte, the body, and a
 * checksum. A frame with a valid checksum goes to Build, which looks up its id byte in MessageIds
 * and creates the matching inbound message. ToSolnonexBytes does the reverse for outgoing
 * messages, using the same table and ChecksumMessage. The checksum is the inverted low byte of the
 * sum of every byte after the sync bytes.
 */
using System;
using System.Collections.Generic;
using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Solnonex.Communications
{
        /// <summary>
        /// States follow the order of the fields in a frame. After the checksum byte the machine
        /// always returns to Sync1.
        /// </summary>
        enum PortalRecStates
        {
            Sync1,
            Sync2,
            Sync3,
            Sync4,
            SequenceNumber,
            MessageType,
            Length,
            Body,
            CheckSum
        }
        
	public class SolnonexPortalMessageFactory : SolnonexSerialFactory
	{

		/// <summary>
		/// Matched on input and written first on every outgoing frame; ChecksumMessage skips these
		/// four bytes.
		/// </summary>
		public static readonly byte[] portalSync = new byte[]{0xEB, 0x23, 0x32, 0xBE};
        const int MSG_TYPE_POS = 0;

        /// <summary>
        /// Write index into msgBuf; it is reset to 0 each time a full sync pattern is seen.
        /// </summary>
        int mbi;
        int mlen;
        DateTime firstSyncSeen;
        /// <summary>
        /// msgBuf holds the sequence, type and length bytes followed by the body. The length byte
        /// is at most 255, so at most 258 bytes are stored in the 512-byte buffer.
        /// </summary>
        byte[] msgBuf = new byte[512];
        volatile bool isDupe = false;

        /// <summary>
        /// msgLen is the received length byte; curMsgLen counts the body bytes taken so far.
        /// </summary>
        byte msgLen = 0;
        byte curMsgLen = 0;
        /// <summary>
        /// Sequence number of the last frame with a good checksum. Zero counts as none, so a frame
        /// with sequence 0 is never treated as a duplicate.
        /// </summary>
        int lastSeqNum = 0;
        int outSeqNum = 0;

        /// <summary>
        /// Maps a message type to its id. The table is used for outgoing ids and for building
        /// incoming messages, and one id may belong to several types.
        /// </summary>
        Dictionary<Type, int> MessageIds = new Dictionary<Type, int>();
        volatile PortalRecStates recState = PortalRecStates.Sync1;

        public SolnonexPortalMessageFactory()
		{
			MessageIds.Add(typeof(SolnonexAck), 0xFE);					// 254
			MessageIds.Add(typeof(SolnonexNak), 0xFF);					// 255
			MessageIds.Add(typeof(SolnonexGpsMsgTs), 0x51);				// 81
			MessageIds.Add(typeof(SolnonexGpsMsg), 0x03);				// 3 
			MessageIds.Add(typeof(SolnonexSDMtransmit), 0x04);			// 4
			MessageIds.Add(typeof(SolnonexTextRecptMssg),0x08);			// 8
			// 0x0D and 0x09 are each mapped to two types, one per direction. An incoming frame is
			// built as the inbound (FromSolnonexMsg) type.
			MessageIds.Add(typeof(ShortDataFactory),0x05);			/* short data used for both */
            MessageIds.Add(typeof(SolnonexAlarmStatusMsg), 0x0A);        // 10
            MessageIds.Add(typeof(SolnonexError), 0x0B);                 // 11

            MessageIds.Add(typeof(SolnonexAlarmMsg), 0x0C);              // 12
            MessageIds.Add(typeof(SolnonexNetTableRequest), 0x0D);       // 13
            MessageIds.Add(typeof(SrSolnonexNetTableResponse), 0x0D);       // 13

            MessageIds.Add(typeof(ALinkTabReq), 0x09);              // 09
            MessageIds.Add(typeof(SrAlinkTabResp), 0x09);            // 9


            MessageIds.Add(typeof(SolnonexSrInfo), 0x0E);                // 14
            MessageIds.Add(typeof(SolnonexPortalPing), 0xFD);            // 253

            MessageIds.Add(typeof(SubsRangeStatusMssg), 0x06);		// 6

            // GetMsgId casts this value to a byte, which gives 0xFF on the wire.
            MessageIds.Add(typeof(SolnonexSeqAck), 0xFFFF);              // 65535
            MessageIds.Add(typeof(SolnonexRequestAlarmStatus), 0x0F);
            MessageIds.Add(typeof(SolnonexSiteUp), 0x10);                // 16

            MessageIds.Add(typeof(SolnonexAtbActive), 0x11);             // 17
            MessageIds.Add(typeof(SolnonexAtbInactive), 0x12);           // 18
            MessageIds.Add(typeof(SrMsgAck), 0xFC);                // 252
            MessageIds.Add(typeof(SolnonexTelemetryMsg), 0x50);          // 080
            MessageIds.Add(typeof(SolnonexGpsTelemetry), 0x52);          // 082   
            MessageIds.Add(typeof(SolnonexSrEmergency), 0x13);       // 19
            MessageIds.Add(typeof(SolnonexSrT1Txpt), 0x14); // 20

			MessageIds.Add(typeof(SolnonexBulkUploadRequest),0x60);      // 96
			MessageIds.Add(typeof(SolnonexBulkUploadGrant),0x61);		// 97
			MessageIds.Add(typeof(SolnonexBulkPacket),0x62);				// 98
			MessageIds.Add(typeof(SolnonexBulkPacketResult),0x63);		// 99

		}

		#region SolnonexSerialFactory implemented functions

        public override void ParseRawData(byte[] buf, int startIndex, int len)
        {
            // len is used as an end index, not a count: startIndex 2 and len 5 process bytes 2, 3
            // and 4.
            for (int startLen = startIndex; startLen < len; startLen++)
            {
                switch (recState)
                {
                    case PortalRecStates.Sync1:
                        if (buf[startLen] == portalSync[0])
                        {
                            firstSyncSeen = DateTime.Now;
                            recState = PortalRecStates.Sync2;
                        }
                        break;

                    case PortalRecStates.Sync2:
                        if (buf[startLen] == portalSync[1])
                        {
                            recState = PortalRecStates.Sync3;
                        }
                        else
                        {
                            // On a mismatch the frame hunt starts over from the first sync byte.
                            recState = PortalRecStates.Sync1;
                        }
                        break;

                    case PortalRecStates.Sync3:
                        if (buf[startLen] == portalSync[2])
                        {
                            recState = PortalRecStates.Sync4;
                        }
                        else
                        {
                            recState = PortalRecStates.Sync1;
                        }
                        break;

                    case PortalRecStates.Sync4:
                        if (buf[startLen] == portalSync[3])
                        {
                            this.recState = PortalRecStates.SequenceNumber;
                            // Each frame starts with a new buffer and zeroed counters.
                            this.msgBuf = new byte[512];
                            msgLen = curMsgLen = 0;
                            this.mbi = 0;
                        }
                        else
                        {
                            recState = PortalRecStates.Sync1;
                        }
                        break;

                    case PortalRecStates.SequenceNumber:
                        // Only the most recently accepted sequence number is compared, so a repeat
                        // is caught only when it follows its original directly.
                        if (lastSeqNum == 0 || buf[startLen] != lastSeqNum)
                        {
                            isDupe = false;
                        }
                        else
                        {
                            isDupe = true;
                        }
                        msgBuf[mbi++] = buf[startLen];
                        recState = PortalRecStates.MessageType;
                        break;

                    case PortalRecStates.MessageType:
                        // Only type 0x01 is accepted; any other type byte drops the frame and the
                        // hunt restarts.
                        if (buf[startLen] == 0x01)
                        {
                            msgBuf[mbi++] = buf[startLen];
                            recState = PortalRecStates.Length;
                        }
                        else
                        {
                            recState = PortalRecStates.Sync1;
                        }
                        break;

                    case PortalRecStates.Length:
                        msgBuf[mbi++] = buf[startLen];
                        // The length covers the id byte plus the body. A length of 5 means one id
                        // byte and 4 body bytes.
                        msgLen = buf[startLen];

                        recState = PortalRecStates.Body;
                        break;

                    case PortalRecStates.Body:
                        msgBuf[mbi++] = buf[startLen];
                        curMsgLen++;
                        // curMsgLen is a byte, so a length byte of 0 is not matched until the
                        // count wraps past 255, after 256 body bytes.
                        if (curMsgLen == msgLen) recState = PortalRecStates.CheckSum;
                        break;

                    case PortalRecStates.CheckSum:
                        int sum = 0;
                        // Sums msgBuf[0] through msgBuf[msgLen+2], which are the sequence, type
                        // and length bytes plus the body. For 01 01 02 0A 05 the sum is 0x13, and
                        // its inverted low byte, 0xEC, must match.
                        for (int i = 0; i < msgLen + 3; i++) sum += msgBuf[i];
                        sum = sum & 0xff;
                        sum = ~sum;
                        sum = sum & 0xff;
                        if (sum == buf[startLen])
                        {
                            // Updated for every frame with a good checksum, duplicates included,
                            // before the duplicate check below.
                            lastSeqNum = msgBuf[0];
                            if (!isDupe)
                            {
                                // Build gets the whole buffer; the message id is at index 3.
                                SolnonexMessage msg = Build(msgBuf);
                                if (msg != null)
                                {
                                    if (MessageParsed != null)
                                    {
                                        // The built message is handed on with its sequence number
                                        // and flagged for a sequence acknowledgement, and only
                                        // when there is a subscriber.
                                        msg.SequencNo = lastSeqNum;
                                        msg.RequireSeqAck = true;
                                        MessageParsed(msg);
                                    }
                                }
                                else
                                {
                                    // this is used as an acknowledgement to aborded packets
                                    msg = new SolnonexDummy();
                                    // When Build returns null, a SolnonexDummy carries the
                                    // sequence number so a sequence acknowledgement is still asked
                                    // for.
                                    msg.SequencNo = lastSeqNum;
                                    msg.RequireSeqAck = true;
                                    if (MessageParsed != null)
                                        MessageParsed(msg);
                                }
                            }
                            else
                            {
                                // used to handle acknowledgements for dupes
                                SolnonexDummy dum = new SolnonexDummy();
                                // Duplicates are never rebuilt; only a dummy carrying the sequence
                                // number is raised.
                                dum.SequencNo = lastSeqNum;
                                dum.RequireSeqAck = true;
                                if (MessageParsed != null)
                                    MessageParsed(dum);
                            }
                        }
                       // A frame with a bad checksum raises nothing and is dropped here.
                       recState = PortalRecStates.Sync1;
                        break;
                }
            }
        }

		/// <summary>
		/// This is the function that hands us a buffer of bytes that
		/// is to be interpreted as an SOLNONEX message and returned as an SolnonexMessage
		/// </summary>
		/// <param name="msgBytes"></param>
		/// <returns></returns>
		/// <remarks>
		/// The entry buffer starts with the sequence number, message type and length bytes,
		/// followed by the message id byte and the message body.
		/// </remarks>
		public override SolnonexMessage Build(byte[] msgBytes)
		{
			// len is the length byte minus 2. For a length byte of 5 this copies 3 bytes starting
			// at index 4. Length bytes 0 and 1 give a negative len and a null result.
			int len = (byte)msgBytes[2] -2;
			if (len < 0 || msgBytes.Length < len + 4)
			{
				return (null);
			}
			
            // message length with seqnum deducted

			int msgId= (byte)msgBytes[3];
			// message body starts at the 5th byte
			FromSolnonexMsg msg = null;
			byte[] msgBody = new byte[len];
			
            // Stripping off message body
			
            for(int i=0;i<len;i++)
			{
				msgBody[i]=(byte)msgBytes[i+4];
			}
		
		
           
            // msgId is the key in the dictionary we are interested
			foreach(KeyValuePair<Type, int> kv in MessageIds)
			{
				if(msgId == kv.Value && typeof(FromSolnonexMsg).IsAssignableFrom(kv.Key))
				{
					// The first inbound type with this id is the one used. An id with no inbound
					// type returns null.
					msg = Activator.CreateInstance(kv.Key) as FromSolnonexMsg;
					if(msg!=null)
					{
						if(msgBody!=null)
						{
							// msgBody contains Message Text 
							try
							{
								// If parsing throws, msg becomes null, and ParseRawData then
								// raises a dummy instead.
								msg.ParseSolnonexBytes(msgBody);
							}
							catch (Exception){msg = null;}
						}
						break;
					}
				}
			}
			return(msg);
        
        }

		/// <summary>
		/// Used to return a buffer that would be sent out on the wire.
		/// </summary>
		/// <param name="msg"></param>
		/// <returns></returns>
		public override byte[] ToSolnonexBytes(ToSolnonexMsg msg)
		{
			// Outgoing layout: sync bytes, sequence, type, length, id, body, checksum. A 4-byte
			// body gives a 13-byte frame.
			System.IO.MemoryStream stream = new System.IO.MemoryStream(256);
			stream.Write(portalSync, 0, portalSync.Length);

			// A SolnonexSeqAck carries its own sequence number and type 0x02; every other message
			// uses outSeqNum and type 0x01.
			if (msg is SolnonexSeqAck)
			{
                stream.WriteByte((byte)((SolnonexSeqAck)msg).outSeqNo);
				stream.WriteByte((byte)02);
			}
			else
			{
				stream.WriteByte((byte)outSeqNum);
				stream.WriteByte((byte)01);
			}

			byte[] body = msg.ToSolnonexBytes();
			if (body != null)
			{
				// Counts the id byte plus the body, so a 4-byte body gives 5. A null body gives 1,
				// for the id byte alone.
				stream.WriteByte((byte)(body.Length + 1));
			}
			else
			{
				stream.WriteByte((byte)1);
			}

			// Throws for a type that has no entry in MessageIds, before the frame is returned.
			stream.WriteByte(this.GetMsgId(msg));
			if (body != null)
			{
				stream.Write(body, 0, body.Length);
			}
			// Computed over everything written so far; ChecksumMessage skips the sync bytes,
			// matching the sum the receiver takes over msgBuf.
			stream.WriteByte(ChecksumMessage(stream.ToArray()));
			
            return stream.ToArray();
		}

		private byte GetMsgId(ToSolnonexMsg msg)
		{
			Type msgType = msg.GetType();
			byte msgId = 0;
			// The lookup uses the exact runtime type, so a subclass of a mapped type is not found.
			if (MessageIds.ContainsKey(msgType))
			{
				msgId = (byte)MessageIds[msgType];
			}
			else
			{
				throw new System.Exception(string.Format(
					"Could not find a message id for the outgoing message {0}.",
					msgType.ToString()
					));
			}
			return (msgId);
		}



		/// <summary>
		/// This function computes the checksum on a buffer that contains the
		/// entire message (sync through everything else).  Then it returns the
		/// byte that is to be placed as the trailing checksum byte.
		/// </summary>
		/// <param name="fullMsg"></param>
		/// <returns></returns>
		public static byte ChecksumMessage(byte[] fullMsg)
		{
			int sum = 0x00;
			// Starting at index 4 skips the four sync bytes.
			for (int index = 4; index < fullMsg.Length; index++)
			{
				sum += fullMsg[index];
			}

			sum = sum & 0xFF;
			// Inverting and then masking keeps only the low 8 bits of the complement.
			sum = ~sum;
			sum = sum & 0xFF;
			return (byte)sum;
		}
		#endregion SolnonexSerialFactory implemented functions


    }
}
