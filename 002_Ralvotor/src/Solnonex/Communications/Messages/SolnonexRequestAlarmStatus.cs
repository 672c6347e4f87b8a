/*
 * Builds the request for the current alarm status of one site. The whole body is the site number
 * as a big-endian ushort.
 */
using System;
using Ralvotor.Solnonex.Data;
using Ralvotor.Solnonex.Communications.Events;

namespace Ralvotor.Solnonex.Communications.Messages
{
    /// <summary>
    /// Request current RTD alarm status
    /// </summary>
    public class SolnonexRequestAlarmStatus : ToSolnonexMsg
    {
        private UInt16 site = 0;

        public SolnonexRequestAlarmStatus(UInt16 site)
        {
            this.site = site;
        }

        public UInt16 Site
        {
            get { return this.site; }
            set { this.site = value; }
        }

        /// <summary>
        /// For example, site 258 (0x0102) gives the bytes 0x01, 0x02.
        /// </summary>
        public override byte[] ToSolnonexBytes()
        {
            Byte[] toSolnonexBuff = new Byte[2];
            ByteShift.PutUShortInBuff(toSolnonexBuff, 0, site, ProcType.BigEndian);

            return toSolnonexBuff;
        }

        public override SolnonexMsgCategory Category
        {
            get { return SolnonexMsgCategory.Rtd; }
        }

        public override string MsgDescription()
        {
            return "Request Alarm Status.";
        }

        public override string MsgTitle()
        {
            return "Request Alarm Status";
        }
    }
}
