/*
 * Parses an emergency message that follows the common SiteRunner header. It reads an on/off flag,
 * the declaring user's id, and then a zero-terminated list of big-endian 16-bit HSIDs capped at 70
 * entries. The base class parses the header (site, send time and stamp) first.
 */
using System;
using System.Collections.Generic;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
    [Serializable]
    public class SolnonexSrEmergency:SrFromSolnonexMsg 
    {
        const int EMERGENCY_FLAGS = 14;
        const int SOLNONEX_ID_HSID_POS = 15;
        const int SOLNONEX_ID_TYPE_POS = 17;
        const int SOLNONEX_ID_MIN_POS = 18;

        const int SOLNONEX_HSID_LIST_POS = 20;
        const int SOLNONEX_HSID_LEN = 2;
        const int SOLNONEX_MAX_HSID_RECORDS = 70;

        const int FLAGS_ON_BIT = 0x01;

        private SolnonexId solnonexId;
        private bool isOn;

        /// <summary>
        /// ParseSolnonexBytes only appends to this list and never clears it.
        /// </summary>
        public List<ushort> HsidList = new List<ushort>();

        public SolnonexId Id
        {
            get { return this.solnonexId; }
            set { this.solnonexId = value; }
        }

        public bool IsOn
        {
            get { return this.isOn; }
            set { this.isOn = value; }
        }

        #region SolnonexMessage Members

        public override SolnonexMsgCategory Category
        {
            get { return SolnonexMsgCategory.Rtd; }
        }

        public override string MsgDescription()
        {
            return string.Format("SOLNONEX Emergency declaired by user {0}-{1}", this.solnonexId.Hsid, this.solnonexId.Id);
        }

        public override string MsgTitle()
        {
            return "SOLNONEX SiteRunner Emergency";
        }

        #endregion

        #region Utility Functions

        public override void ParseSolnonexBytes(byte[] fromSolnonex)
        {
            base.ParseSolnonexBytes(fromSolnonex);
            // Only the lowest bit of the flags byte at offset 14 counts: 0x03 means on, and 0x02
            // means off.
            this.isOn = ((fromSolnonex[EMERGENCY_FLAGS] & FLAGS_ON_BIT) > 0); 
            this.solnonexId.Hsid = ByteShift.GetUShortFromBuff(fromSolnonex, SOLNONEX_ID_HSID_POS, ProcType.BigEndian);
            this.solnonexId.Id = ByteShift.GetUShortFromBuff(fromSolnonex, SOLNONEX_ID_MIN_POS, ProcType.BigEndian);
            // The list is read only when the buffer holds at least 22 bytes, so there is room for
            // one value at offset 20.
            if (fromSolnonex.Length > (SOLNONEX_HSID_LIST_POS + 1))
            {
                int currPos = SOLNONEX_HSID_LIST_POS;
                // Seeded with a nonzero value so the loop body runs at least once.
                ushort currHsid = UInt16.MaxValue;
                // Stops on a zero HSID, which is not added, at the end of the buffer, or once 70
                // entries are held. Example: bytes 00 07 00 09 00 00 from offset 20 give [7, 9].
                while (currHsid != 0)
                {
                    currHsid = ByteShift.GetUShortFromBuff(fromSolnonex, currPos, ProcType.BigEndian);
                    if (currHsid > 0)
                        this.HsidList.Add(currHsid);

                    currPos += SOLNONEX_HSID_LEN;
                    if ((currPos < fromSolnonex.Length))
                    {
                        // The cap is checked after each step that leaves bytes remaining, so the
                        // list never grows past 70.
                        if (this.HsidList.Count == SOLNONEX_MAX_HSID_RECORDS)
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        #endregion
    }
}
