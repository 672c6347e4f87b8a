/*
 * Re-reads an existing repeater status into Dalbenia repeater records, each extended with a group
 * ID and a MIN. The constructor passes the source status's raw bytes back through
 * ParseSolnonexBytes. Each ParseFromBytes call appends one record to Repeaters.
 */
using System;
using System.Collections.Generic;

using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Dalbenia.Communications.Messages
{
	/// <summary>
    /// Summary description for DalbeniaRtdRepeaterStatus.
	/// </summary>
    public class DalbeniaRtdRepeaterStatus : RtdRepeaterStatus
    {
        /// <summary>
        /// Offset of the big-endian 16-bit MIN, counted from the start of one repeater record.
        /// </summary>
        private const int MIN_POS = 13;     // RTD_REPEATER_LEN

        /// <summary>
        /// A field initializer runs before the constructor body, so the list exists before the
        /// parse appends to it.
        /// </summary>
        public List<DalbeniaRtdRepeater> Repeaters = new List<DalbeniaRtdRepeater>();

        public DalbeniaRtdRepeaterStatus(RtdRepeaterStatus repeaterStatus)
        {
            this.ParseSolnonexBytes(repeaterStatus.RawSolnonexBytes);
        }

        /// <summary>
        /// The repeater built here is added to Repeaters.
        /// </summary>
        public override void ParseFromBytes(byte[] buf, int start)
        {
            try
            {
                DalbeniaRtdRepeater Repeater = new DalbeniaRtdRepeater();

                base.ParseFromBytes(Repeater, buf, start);

                // Parse out Network unique data.
                Repeater.GroupID = Repeater.UserId.Id;
                // Reads the two bytes at start + 13. For example, a record starting at 20 takes
                // its MIN from bytes 33 and 34.
                Repeater.MIN = ByteShift.GetUShortFromBuff(buf, start + MIN_POS, ProcType.BigEndian);

                Repeaters.Add(Repeater);
            }
            catch (Exception e)
            {
                ErrLg.Write(e.ToString());
                // Logs and then rethrows. A bad record therefore stops the parse, and the caller
                // sees the original exception.
                throw;
            }
        }
    }
}
