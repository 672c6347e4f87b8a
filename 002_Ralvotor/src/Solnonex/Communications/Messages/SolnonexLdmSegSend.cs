using System;
using System.Text;
using System.IO;
using Ralvotor.Solnonex.Communications;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// Encapsulates sending an Segmented SDM to a single unit.
	/// </summary>
    [Serializable()]
    public class SolnonexLdmSegSend : ToSolnonexMsg, ITinyBinFormattable
    {
        //Constants
        private const int ATT_POS  = 0;
        private const int MIN_POS  = 1;
        private const int HSID_POS = 3;
        private const int STAT_POS = 5;
        private const int SUBJ_POS = 6;
        private const int TEXT_POS = 25;

        /// <summary>
        /// Kept with MSSG_LEN as limits on the body, though ToSolnonexBytes does not enforce them.
        /// </summary>
        private const int BODY_LEN = 140;  //Maximum number of SSMs
        private const int MSSG_LEN = 130;

        private const int STAT_READ_RCPT_POS  = 0;
        private const int STAT_DELV_RCPT_POS = 1;
        
        /**
         * Base implementation starts here
         */
        byte sendAttempts = 2;
		byte mssgStatus = 0x00;
		byte segXofExpected = 0x00;
		byte msgId = 0x00;
		int unitMin = 0;
		int unitHsid = 0;
		string msgBody = null;			//Make sure this gets translated from Char [] to byte []


        /// <summary>
        /// Creates an SolnonexLdmSegSend via serialization only
        /// </summary>
        public SolnonexLdmSegSend() : base() {}

        /// <summary>
        /// Creates an SolnonexLdmSegSend from scratch.
        /// </summary>
        /// <param name="min">unit's min</param>
        /// <param name="hsid">unit's hsid</param>
        /// <param name="status">byte mssg status bits</param>
        /// <param name="xofY">byte total number of segments to be sent</param>
        /// <param name="id">byte the unique ID for this particular message</param>
        /// <param name="mssg">the actual message content</param>
        public SolnonexLdmSegSend(int min, int hsid, byte status, byte xofY, byte id, string mssg) : base() {
            unitMin = min;
            unitHsid = hsid;
			mssgStatus = status;
            segXofExpected = xofY;
            msgId = id;
            msgBody = mssg;
        }

        ///<summary>
        ///Property Min. Represents unit Min for this message. Publically accessible integer.
        ///</summary>
        public int Min
        {
            get { return unitMin; }
            set { unitMin = value; }
        }

        ///<summary>
        ///Property Hsid. Represents unit HSID for this message. Publically accessible integer.
        ///</summary>
        public int Hsid
        {
            get { return unitHsid; }
            set { unitHsid = value; }
        }

        ///<summary>
        ///Property Body. Represents unit SSM Body for this message. Publically accessible string.
        ///</summary>
        public string Body
        {
            get { return msgBody; }
            set { msgBody = value; }
        }
        /// <summary>
        /// Indicates whether a read receipt is requested for this SSM. (3.0.8.19 doesn't implement this)
        /// </summary>
        public bool RequestReadRcpt
        {
            get
            {
                // Bit 0 holds the read receipt flag and bit 1 the delivery receipt flag; bits 5 to
                // 7 hold the priority.
                return ((mssgStatus & 0x01) == 0x01);
            }
            set
            {
                if (value == true)
                {
                    mssgStatus |= 0x01;
                }
                else
                {
                    mssgStatus = (byte)(mssgStatus & 0xFE);
                }
            }
        }
        /// <summary>
        /// Indicates whether a delivery receipt is requested for this SSM. (3.0.8.19 doesn't implement this)
        /// </summary>
        public bool RequestDelvRcpt
        {
            get
            {
                return ((mssgStatus & 0x02) == 0x02);
            }
            set
            {
                if (value == true)
                {
                    mssgStatus |= 0x02;
                }
                else
                {
                    mssgStatus = (byte)(mssgStatus & 0xFD);
                }
            }
        }
        /// <summary>
        /// Sets the message's priority. (3.0.8.15 doesn't implement this)
        /// </summary>
        public int Priority
        {
            get
            {
                return mssgStatus >> 5;
            }
            set
            {
                // Clears bits 5 to 7 and keeps the receipt bits, so priority is limited to 0 to 7;
                // for example 9 << 5 truncated to a byte is 0x20, which stores priority 1.
                mssgStatus = (byte)(mssgStatus & 0x1F);
                byte tempByte = (byte)(value << 5);
                mssgStatus |= tempByte;
            }
        }

        /// <summary>
        /// Translates this structure into a format that is sendable through a communications channel.
        /// </summary>
        public override byte[] ToSolnonexBytes(){
            Encoding e = Encoding.ASCII;
            MemoryStream ms = new MemoryStream(256);
            ms.WriteByte(sendAttempts);
            // The int fields are cast to ushort, so values above 65535 wrap around on the wire.
            ms.Write(ByteShift.ToUshortBuf((ushort)unitMin),0, 2);
            ms.Write(ByteShift.ToUshortBuf((ushort)unitHsid), 0, 2);
            ms.WriteByte(mssgStatus);
            ms.WriteByte(segXofExpected);
            ms.WriteByte(msgId);
            // The body length is used as the byte count, which matches because ASCII gives one
            // byte per char; characters outside ASCII are sent as '?'. A null body throws here.
            ms.Write(e.GetBytes(msgBody), 0, msgBody.Length);
            return ms.ToArray();
        }

        /// <summary>
        /// Determines the category that this message falls into. Most often this will be either SDM or RTD
        /// </summary>
        public override SolnonexMsgCategory Category
        {
            get
            {
                return (SolnonexMsgCategory.Rtd);
            }
        }
        /// <summary>
        /// This method is used to provide a simple string that is useful for identifying an output message.
        /// </summary>
        public override string MsgTitle()
        {
            return ("SDM send request.");
        }
        /// <summary>
        /// This method is used to provide a descriptive string that is useful for identifying an output message.
        /// </summary>
        public override string MsgDescription()
        {
            return ("SDM send request.");
        }


        /// <summary>
        ///Creates a compact representation of this object. This can be used for tasks like
        ///binary serialization. TinySerialize can be much more efficient (smaller payload) than
        ///BinarySerialization or SOAP serialization or other serialization methods provided with
        ///the .NET framework. It also has the advantage that it's easy to port to other languages
        ///and different hardware architectures.
        ///</summary>
        public override byte[] TinySeralize()
        {
            MemoryStream ms = new MemoryStream(256);
            BinaryWriter bw = new BinaryWriter(ms);
            // The field order must match TinyDeseralize exactly, and the base part goes first.
            bw.Write(base.TinySeralize());
            bw.Write(sendAttempts);
            bw.Write(mssgStatus);
            bw.Write(segXofExpected);
            bw.Write(msgId);
            bw.Write(unitMin);
            bw.Write(unitHsid);
            // BinaryWriter prefixes the string with its length, and a null body throws.
            bw.Write(msgBody);
            return ms.ToArray();
        }

        /// <summary>
        ///Recreates this object from a tiny-binary representation.
        ///Populates this object instance with data that was created using TinySerialize.
        ///Meant to be used after instanitiate by SolnonexMessageFactory.CreateFromType()
        ///</summary>
        public override void TinyDeseralize(Stream s)
        {
            // The reader is made before the base reads from the same stream; BinaryReader does not
            // buffer ahead, so the base's reads leave the stream where this reader continues.
            BinaryReader br = new BinaryReader(s);
            base.TinyDeseralize(s);
            sendAttempts = br.ReadByte();
            mssgStatus = br.ReadByte();
            segXofExpected = br.ReadByte();
            msgId = br.ReadByte();
            unitMin = br.ReadInt32();
            unitHsid = br.ReadInt32();
            msgBody = br.ReadString();
        }

        /// <summary>
        /// overload from a byte array instead of a stream
        /// </summary>
        public override void TinyDeseralize(byte[] buf)
        {
            TinyDeseralize(new MemoryStream(buf));
        }
        /// <summary>
        /// overload from a byte array instead of a stream
        /// </summary>
        public override void TinyDeseralize(byte[] buf, int start)
        {
            // The stream covers the buffer from start to its end, so trailing data after this
            // object is allowed.
            TinyDeseralize(new MemoryStream(buf, start, buf.Length - start));
        }
    }
}
