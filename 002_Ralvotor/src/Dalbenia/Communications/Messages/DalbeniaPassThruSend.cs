/*
 * Packs a pass-through payload behind a two-byte big-endian destination HSID, filed under the
 * PassThru category. The body is 2 plus the payload length in bytes. The size limit is checked
 * only by the Payload setter. Serialization failures are logged and then rethrown to the caller.
 */
using System;

using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Dalbenia.Communications.Messages
{
	/// <summary>
	/// This message holds a payload that is to be delivered to an Dalbenia Network Client.
	/// </summary>
	public class DalbeniaPassThruSend : ToSolnonexMsg
	{
        /// <summary>
        /// At this limit the largest body is 146 bytes: the 2 HSID bytes plus 144 payload bytes.
        /// </summary>
        public const int MAX_PAYLOAD_LEN = 144;

        private const int HSID_LEN = 2;

        private const int BODY_START_POS = 0;
        private const int HSID_POS = BODY_START_POS + 0;
        /// <summary>
        /// The payload begins at byte 2, right after the HSID.
        /// </summary>
        private const int PAYLOAD_POS = BODY_START_POS + HSID_LEN;
        
        private ushort destHSID;
        public ushort DestHSID
        {
            get { return destHSID; }
            set { destHSID = value; }
        }
        
        private byte[] payload;
        
        public byte[] Payload
        {
            get { return payload; }
            set
            {
                // A payload of exactly 144 bytes is accepted, and one of 145 bytes throws.
                if (!(value.Length > MAX_PAYLOAD_LEN))
                {
                    payload = value;
                }
                else
                {
                    throw new Exception("The DalbeniaPassThruSend msg may not have a payload that exceeds " + MAX_PAYLOAD_LEN + " bytes.");
                }  
            }
        }

        public DalbeniaPassThruSend()
        {
        }

        public DalbeniaPassThruSend(byte[] inPayload)
        {
            // Stores the array directly, without the MAX_PAYLOAD_LEN check that the Payload setter
            // applies.
            payload = inPayload;
        }

        public override byte[] ToSolnonexBytes()
        {
            try
            {
                // The buffer is sized from the payload. For example, HSID 0x0102 with a 3-byte
                // payload gives 01 02 p0 p1 p2. If no payload was ever set, payload.Length throws
                // NullReferenceException, which the catch logs and rethrows.
                byte[] buff = new byte[HSID_LEN + payload.Length];

                ByteShift.PutUShortInBuff(buff, HSID_POS, destHSID, ProcType.BigEndian);

                ByteShift.PutBytesInBuff(buff, PAYLOAD_POS, payload, payload.Length);
                return buff;
            }
            catch (Exception e)
            {
                // "throw;" rethrows the same exception after logging, keeping its original stack
                // trace.
                ErrLg.Write(e.ToString());
                throw;
            }
        }

        public override SolnonexMsgCategory Category
        {
            get { return SolnonexMsgCategory.PassThru; }
        }

        public override string MsgDescription()
        {
            return "Dalbenia PassThru Message.  This message is bounced by the Master Card to another site where it is consumed by a connected client.";
        }

        public override string MsgTitle()
        {
            return "Dalbenia PassThru Message";
        }
	}
}
