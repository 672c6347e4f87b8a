/*
 * Decodes a real-time display message listing DC repeater states: a two-byte big-endian system
 * HSID followed by fixed 11-byte repeater records. The byte-array constructor runs
 * ParseSolnonexBytes, which keeps the raw array, reads the HSID and passes each record offset to
 * ParseFromBytes. ParseFromBytes fills a RtdDCRepeater and appends it to Repeaters, which ToString
 * then formats.
 */
using System.Collections.Generic;
using System.Text;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages 
{
    /// <summary>
    /// Represents an RTD response for a DC repeater state for one or more mobiles
    /// supported by a repeater.
    /// </summary>
    public class RtdDCRepeaterStatus : FromSolnonexMsg 
    {
        private const int 
            SYS_HSID_POS = 0;

        // starting index for repeater info.
        private const int 
            RECORD_START_POS = 2;

        /// <summary>
        /// Each record spans 11 bytes, and byte 8 of a record is not read. Example: a 24-byte
        /// message holds records at offsets 2 and 13, and the loop stops at 24.
        /// </summary>
        private const int 
            RECORD_LEN = 11;

        private const int
            RPTR_NO_POS = 0;

        private const int 
            HSID_POS = 1;
        
        private const int 
            PROTO_POS = 3;
        
        private const int
            USER_ID_POS = 4;
        
        private const int
            STATE_POS = 6;
        
        private const int 
            STATUS_POS = 7;
        
        /// <summary>
        /// MIN is the last field, at offsets 9 and 10 of a record; MIN_POS also serves as the
        /// length threshold in ParseFromBytes.
        /// </summary>
        private const int
            MIN_POS = 9;
        
        private byte[] 
            rawSolnonexBytes;
        
        private ushort
            systemHsid = 0;
        
        public List<RtdDCRepeater> 
            Repeaters = new List<RtdDCRepeater>();

        public RtdDCRepeaterStatus() { }
        
        public RtdDCRepeaterStatus(byte[] fromSolnonex) 
        {
            ParseSolnonexBytes(fromSolnonex);
        }

        public ushort SystemHsid 
        {
            get {
                return this.systemHsid;
            }

            set {
                this.systemHsid = value;
            }
        }

        public byte[] RawSolnonexBytes 
        {
            get { return rawSolnonexBytes; }
        }

        public override void ParseSolnonexBytes(byte[] fromSolnonex) 
        {
            // The caller's array is kept by reference, not copied, so later changes to it show
            // through RawSolnonexBytes.
            rawSolnonexBytes = fromSolnonex;
            // Reading the HSID needs at least two bytes; a shorter buffer makes GetUShortFromBuff
            // throw.
            this.systemHsid =
                ByteShift.GetUShortFromBuff(fromSolnonex, SYS_HSID_POS, ProcType.BigEndian);

            // A buffer of eight bytes or fewer yields only the system HSID and no repeaters.
            if (fromSolnonex.Length > 8) {
                if (!(fromSolnonex.Length < 2)) {
                    //Record starting position is 2 because hsid is 2 bytes.
                    // length of rr_data structure is 9, add 2 to that for radio id.
                    for (int i = RECORD_START_POS; i < fromSolnonex.Length; i += RECORD_LEN) {
                        // Records are appended to Repeaters without clearing it first, so parsing
                        // a second buffer adds to the earlier entries.
                        ParseFromBytes(fromSolnonex, i);
                    }
                }
            }
        }

        public virtual void ParseFromBytes(byte[] buf, int start) 
        {
            // A new record is created for each offset and passed to the overload below, which adds
            // it to Repeaters only when it is parsed.
            RtdDCRepeater rr = new RtdDCRepeater();
            this.ParseFromBytes(rr, buf, start);
        }

        public virtual void ParseFromBytes(RtdDCRepeater rr, byte[] buf, int start) 
        {
            // More than nine bytes must remain from start; with nine or fewer, as in a trailing
            // fragment, nothing is added.
            if ((buf.Length - start) > MIN_POS) {
                rr.RepeaterNo =
                    buf[start + RPTR_NO_POS];

                rr.UserId.Hsid =
                    ByteShift.GetUShortFromBuff(buf, start + HSID_POS, ProcType.BigEndian);

                rr.UserId.Id =
                    ByteShift.GetUShortFromBuff(buf, start + USER_ID_POS, ProcType.BigEndian);

                // The protocol and status bytes are cast straight to their enums, so byte values
                // outside the defined members pass through unchecked.
                rr.UserId.ProtocolType =
                    (ProtocolTypes)buf[start + PROTO_POS];

                 rr.State = 
                    buf[start + STATE_POS];

                 rr.ChannelStat =
                    (ChannelStatus)buf[start + STATUS_POS];

                rr.MIN =
                    ByteShift.GetUShortFromBuff(buf, start + MIN_POS, ProcType.BigEndian);

                this.Repeaters.Add(rr);
            }
        }

        public override SolnonexMsgCategory Category 
        {
            get { return SolnonexMsgCategory.Rtd; }
        }

        public override string MsgDescription() {
            return "DC Real Time Display message.";
        }

        public override string MsgTitle() {
            return "RTD DC";
        }

        public override string ToString() 
        {
            StringBuilder ret =
                new StringBuilder();

            // Each repeater is printed as a tab-indented block; the system HSID, protocol and MIN
            // are left out.
            foreach (RtdDCRepeater rr in this.Repeaters) {
                ret.Append("RTD:");
                ret.Append("\tRepeater No:");
                ret.Append(rr.RepeaterNo);
                ret.Append("\n\tHSID:");
                ret.Append(rr.UserId.Hsid);
                ret.Append("\n\tID:");
                ret.Append(rr.UserId.Id);
                ret.Append("\n\tState:");
                ret.Append(rr.State);
                ret.Append("\n\tESN:");
                ret.Append(rr.Esn);
                ret.Append("\n\tStatus:");
                ret.Append( ((ChannelStatus)rr.ChannelStat).ToString() );
                ret.Append("\n");
            }

            return ret.ToString();
        }
    }
}
