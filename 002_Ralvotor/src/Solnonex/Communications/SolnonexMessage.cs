/*
 * Base for all device messages. It holds a creation time stamp, a sequence number and an
 * acknowledgement flag. TinySeralize writes the time stamp ticks as 8 bytes and then the sequence
 * number as 4, for 12 bytes. Each TinyDeseralize overload reads those fields back in the same
 * order, from a stream, a whole buffer or a buffer offset. Subclasses that override these methods
 * must keep the base fields first.
 */
using System;
using Ralvotor.Solnonex;
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Messages;
using System.IO;

namespace Ralvotor.Solnonex.Communications
{
    [Serializable]
    public abstract class SolnonexMessage: ITinyBinFormattable
    {
        // Public Props
        private DateTime timeStamp = DateTime.Now;
        public DateTime Timestamp
        {
            get { return this.timeStamp; }
            set { this.timeStamp = value; }
        }

        private int sequenceNo = 0;
        public int SequencNo
        {
            get { return this.sequenceNo; }
            set { this.sequenceNo = value; }
        }

        /// <summary>
        /// Not part of the tiny binary form, so it returns to false after a round trip.
        /// </summary>
        private bool requireSeqAck = false;
        public bool RequireSeqAck
        {
            get { return this.requireSeqAck; }
            set { this.requireSeqAck = value; }
        }

        public SolnonexMessage()
        {
        }

        public abstract SolnonexMsgCategory Category { get; }
        public abstract string MsgDescription();
        public abstract string MsgTitle();




        public virtual byte[] TinySeralize()
        {
            // Serialize the base fields
            MemoryStream ms = new MemoryStream(10);
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write(this.timeStamp.Ticks);
            bw.Write(this.sequenceNo);

            byte[] bytes = ms.ToArray();
            return bytes;
        }

        public virtual void TinyDeseralize(System.IO.Stream s)
        {
            // Deserialize the base params.
            BinaryReader br = new BinaryReader(s); 
            // A DateTime rebuilt from ticks has Kind Unspecified, although the default value came
            // from DateTime.Now.
            this.timeStamp = new DateTime(br.ReadInt64());
            this.sequenceNo = br.ReadInt32();
 
        }

        public virtual void TinyDeseralize(byte[] buf)
        {
            MemoryStream ms = new MemoryStream(buf);
            this.TinyDeseralize(ms);

        }

        public virtual void TinyDeseralize(byte[] buf, int start)
        {
            // The stream runs from start to the end of the buffer: a start of 4 in a 20-byte
            // buffer gives a 16-byte stream.
            MemoryStream ms = new MemoryStream(buf, start, (buf.Length - start));
            this.TinyDeseralize(ms);
        }
    }
}
