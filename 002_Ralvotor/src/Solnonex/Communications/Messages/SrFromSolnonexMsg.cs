/*
 * Reads the common SiteRunner header. It holds the big-endian source site at offset 0, the send
 * time from offset 2 (hour, minute, second, month, day, then a big-endian year at 7), a big-endian
 * 32-bit tick count at 9, and message data from offset 14. Subclasses call this parse first and
 * then read their own fields. CompareTimeStamps orders messages by send time, then by ticks.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
    [Serializable]
    public abstract class SrFromSolnonexMsg:FromSolnonexMsg, ISrAckable
    {

        private const int FROM_SITE_POS = 0;
        private const int TIME_STAMP_POS = 2;
        private const int TIME_HR = 2;
        private const int TIME_MIN = 3;
        private const int TIME_SEC = 4;
        private const int TIME_MON = 5;
        private const int TIME_DAY = 6;
        private const int TIME_YEAR = 7;
        private const int TIME_TICKS = 9;
        private const int DATA_LEN_POS = 13;

        // Process To Msg start here.
        protected const int DATA_POS = 14;



        // Private Variables
        private ushort fromSite = 0;
        private DateTime timeSent;
        private uint ticks = 0;

        // Public Properties
        public ushort FromSite
        {
            get { return this.fromSite; }
        }

        public DateTime TimeSent
        {
            get { return this.timeSent; }
        }

        /// <summary>
        /// Raw copy of the 11 header bytes at offsets 2 to 12, covering time, year and ticks; each
        /// parse overwrites it in place.
        /// </summary>
        protected byte[] msgStamp = new byte[11];
        public byte[] MessageStamp
        {
            get { return this.msgStamp; }
        }

        public uint Ticks
        {
            get { return this.ticks; }
        }


        public override void ParseSolnonexBytes(byte[] fromSolnonex)
        {
            this.fromSite = ByteShift.GetUShortFromBuff(fromSolnonex, FROM_SITE_POS, ProcType.BigEndian);
            int epochYear = ByteShift.GetUShortFromBuff(fromSolnonex, TIME_YEAR, ProcType.BigEndian);
            int epochMonth = fromSolnonex[TIME_MON];
            int epochDay = fromSolnonex[TIME_DAY];
            int epochHour = fromSolnonex[TIME_HR];
            int epochMinute = fromSolnonex[TIME_MIN];
            int epochSecond = fromSolnonex[TIME_SEC];
            // The DateTime constructor throws ArgumentOutOfRangeException for out-of-range fields
            // such as month 0, so a malformed header fails the whole parse.
            this.timeSent = new DateTime(epochYear, epochMonth, epochDay, epochHour, epochMinute, epochSecond);

            this.ticks = ByteShift.GetUIntFromBuff(fromSolnonex, TIME_TICKS, ProcType.BigEndian);

            for (int x = 0; x < this.msgStamp.Length; x++)
            {
                this.msgStamp[x] = fromSolnonex[TIME_HR + x];
            }
        }

        /// <summary>
        /// Send times have one-second resolution, so messages sent in the same second are ordered
        /// by their tick counts.
        /// </summary>
        public int CompareTimeStamps(SrFromSolnonexMsg compareTo)
        {
            int ret = 0;
            ret = this.TimeSent.CompareTo(compareTo.TimeSent);
            if (ret == 0)
            {
                ret = this.ticks.CompareTo(compareTo.Ticks);
            }

            return ret;
        }

    }
}
