/*
 * Holds one part of a network message. It is an 8-byte header of four big-endian 16-bit fields
 * (source HSID, UMID, part number, total parts) followed by the body bytes. ParseBytes fills the
 * fields from a received buffer, and ToBytes writes them back in the same layout. DestHSID and the
 * two ack flags live only in memory and are never read from or written to the bytes.
 */
using System.Runtime.Remoting.Messaging;

namespace Ralvotor.Dalbenia.Networking
{
    /// <summary>
    /// Summary description for DalbeniaNetMsgPart.
    /// </summary>
    public class DalbeniaNetMsgPart
    {
        /// <summary>
        /// ParseBytes ignores any buffer shorter than this.
        /// </summary>
        public const int HEADER_LEN = 8;

        /// <summary>
        /// The maximum number of bytes that a network message can occupy.
        /// </summary>
        public const int MAX_BODY_SIZE = 136;

        // Buff position constants.
        //
        protected const int SOURCE_HSID_POS = 0;
        /// <summary>
        /// Each header field is two bytes wide, so the positions step by 2: 0, 2, 4, 6.
        /// </summary>
        protected const int UMID_POS = 2;
        protected const int MSG_PART_NUM_POS = 4;
        protected const int TOTAL_MSG_PARTS_POS = 6;
        protected const int MSG_BYTES_START_POS = 8;	// Header is 8 bytes long.

        /// <summary>
        /// Neither ParseBytes nor ToBytes touches this field. It only changes through the property.
        /// </summary>
        protected ushort destHSID;
        protected ushort sourceHSID = 0;
        protected ushort umid = 0;
        protected ushort msgPartNumber = 0;
        protected ushort totalMsgParts = 0;
        /// <summary>
        /// Stays null until it is set or parsed. ToBytes hands it straight to ConcatByteArrays.
        /// </summary>
        protected byte[] msgBytes = null;

        /// <summary>
        /// Only the properties change these flags.
        /// </summary>
        protected bool bIsComAcked = false;
        protected bool bIsNetAcked = false;

        /// <summary>
        ///  Constructor for class
        /// </summary>
        public DalbeniaNetMsgPart()
        {
            // Do nothing.
        }

        /// <summary>
        /// If the buffer is shorter than HEADER_LEN, every field keeps its default value.
        /// </summary>
        public DalbeniaNetMsgPart(byte[] buff)
        {
            ParseBytes(buff);
        }

        #region Properties

        public ushort DestHSID
        {
            get
            {
                return this.destHSID;
            }
            set
            {
                this.destHSID = value;
            }
        }

        public ushort SourceHSID
        {
            get
            {
                return this.sourceHSID;
            }
            set
            {
                this.sourceHSID = value;
            }
        }

        public ushort UMID
        {
            get
            {
                return this.umid;
            }

            set
            {
                this.umid = value;
            }
        }

        public ushort MsgPartNumber
        {
            get
            {
                return this.msgPartNumber;
            }

            set
            {
                this.msgPartNumber = value;
            }
        }

        public ushort TotalMsgParts
        {
            get
            {
                return this.totalMsgParts;
            }

            set
            {
                this.totalMsgParts = value;
            }
        }

        /// <summary>
        ///  MsgBytes property
        /// </summary>
        public byte[] MsgBytes
        {
            get
            {
                return msgBytes;
            }

            set
            {
                msgBytes = value;
            }
        }

        /// <summary>
        ///  IsComAcked property.
        /// </summary>
        public bool IsComAcked
        {
            get
            {
                return bIsComAcked;
            }

            set
            {
                bIsComAcked = value;
            }
        }

        /// <summary>
        ///  IsNetAcked property.
        /// </summary>
        public bool IsNetAcked
        {
            get
            {
                return bIsNetAcked;
            }

            set
            {
                bIsNetAcked = value;
            }
        }

        /// <summary>
        /// Only a single-part message (part 0 of 1) yields an ID, read big-endian from the first
        /// two body bytes. For example, body bytes 0x01 0x2C give 300. Every other combination of
        /// part number and total returns 0.
        /// </summary>
        public ushort MsgID
        {
            get 
            {
                ushort msgID = 0;

                if ((this.msgPartNumber == 0) && (this.totalMsgParts == 1))
                {
                    msgID = ByteShift.GetUShortFromBuff(this.msgBytes, 0, ProcType.BigEndian);
                }

                return (msgID);
            }
        }

        #endregion    // Properties

        /// <summary>
        ///  ParseBytes reads bytes from a byte array into the NetMsg object.
        /// </summary>
        public void ParseBytes(byte[] buff)
        {
            // Verify that byte array is a legal length.
            if (buff.Length < HEADER_LEN)
            {
                // A short buffer returns silently and leaves any earlier field values in place
                // rather than clearing them.
                return;
            }

            // Header Items.
            sourceHSID = ByteShift.GetUShortFromBuff(buff, SOURCE_HSID_POS, ProcType.BigEndian);
            umid = ByteShift.GetUShortFromBuff(buff, UMID_POS, ProcType.BigEndian);
            msgPartNumber = ByteShift.GetUShortFromBuff(buff, MSG_PART_NUM_POS, ProcType.BigEndian);
            totalMsgParts = ByteShift.GetUShortFromBuff(buff, TOTAL_MSG_PARTS_POS, ProcType.BigEndian);

            // The body is everything after the header, of length buff.Length - 8. For example, a
            // 20-byte buffer gives a 12-byte body.
            msgBytes = ByteShift.CopyBytesFromArray(buff, MSG_BYTES_START_POS, buff.Length - MSG_BYTES_START_POS);
        }

        public byte[] ToBytes()
        {
            // The header goes into a fresh 8-byte buffer first, and the body is appended after it.
            byte[] buff = new byte[HEADER_LEN];

            // Header Items.
            ByteShift.PutUShortInBuff(buff, SOURCE_HSID_POS, sourceHSID, ProcType.BigEndian);
            ByteShift.PutUShortInBuff(buff, UMID_POS, umid, ProcType.BigEndian);
            ByteShift.PutUShortInBuff(buff, MSG_PART_NUM_POS, msgPartNumber, ProcType.BigEndian);
            ByteShift.PutUShortInBuff(buff, TOTAL_MSG_PARTS_POS, totalMsgParts, ProcType.BigEndian);

            buff = ByteShift.ConcatByteArrays(buff, msgBytes);
            return buff;
        }
    }

}   // end DalbeniaNetMsgPart
