using System;
using System.Collections.Generic;

namespace Ralvotor.Solnonex.Communications.Messages
{
    /// <summary>
    /// A repeater of the sending site went all trunks busy (SolnonexAtbAlert). Layout after the SR
    /// header: the repeater's HSID, then the HSIDs it carries, each 2 bytes big-endian, ending
    /// with 0.
    /// </summary>
    [Serializable]
    public class SolnonexAtbActive : SrFromSolnonexMsg
    {
        const int HSID_POS = DATA_POS;
        const int HSID_LIST_POS = DATA_POS + 2;

        private ushort hsid = 0;
        public List<ushort> HsidList = new List<ushort>();

        public ushort Hsid
        {
            get { return this.hsid; }
        }

        public override void ParseSolnonexBytes(byte[] fromSolnonex)
        {
            base.ParseSolnonexBytes(fromSolnonex);
            this.hsid = ByteShift.GetUShortFromBuff(fromSolnonex, HSID_POS, ProcType.BigEndian);
            for (int pos = HSID_LIST_POS; pos + 1 < fromSolnonex.Length; pos += 2)
            {
                ushort id = ByteShift.GetUShortFromBuff(fromSolnonex, pos, ProcType.BigEndian);
                if (id == 0)
                    break;
                this.HsidList.Add(id);
            }
        }

        public override SolnonexMsgCategory Category
        {
            get { return SolnonexMsgCategory.Rtd; }
        }

        public override string MsgDescription()
        {
            return string.Format("Site {0} repeater {1} all trunks busy.", this.FromSite, this.hsid);
        }

        public override string MsgTitle()
        {
            return "ATB Active";
        }
    }
}
