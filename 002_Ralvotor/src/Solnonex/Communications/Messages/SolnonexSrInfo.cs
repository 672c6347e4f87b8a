/*
 * Parses a SiteRunner info message after the common header. It reads a big-endian message type, a
 * cage/card/channel address, and the user id. Next come either 60 ASCII text bytes or, for the two
 * T1 ATB types, a far-site number. Last come optional HSIDs in fixed 5-byte records. Parsed values
 * are exposed through settable properties.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
    [Serializable]
    public class SolnonexSrInfo:SrFromSolnonexMsg 
    {
        // Private Constants
        private const int MSG_TYPE_POS = 14;
        private const int CAGE_POS = 16;
        private const int CARD_POS = 16;
        private const int CHNL_POS = 17;
        private const int CHNL_HSID_POS = 18;
        private const int USER_HSID_POS = 20;
        private const int USER_TYPE_POS = 22;
        private const int USER_MIN_POS = 23;
        private const int TEXT_POS = 25;
        private const int HSID_START = 85;
        private const int HSID_REC_SIZE = 5;

        /// <summary>
        /// Holds None until a message is parsed.
        /// </summary>
        private SrInfoMsgType msgId = SrInfoMsgType.None;
        private SolnonexId solnonexId;
        /// <summary>
        /// Created here so parsing can assign Cage, Card and Channel on it directly.
        /// </summary>
        private SolnonexAddress address = new SolnonexAddress();
        private string text = "";
        private int farSite = 0;
        /// <summary>
        /// Parsing appends to this list and never clears it.
        /// </summary>
        private List<ushort> hsidList = new List<ushort>();

        public int FarSite
        {
            get { return farSite; }
            set { farSite = value; }
        }

        public SrInfoMsgType MsgId
        {
            get { return this.msgId; }
            set { this.msgId = value; }
        }

        public SolnonexAddress Address
        {
            get { return this.address; }
            set { this.address = value; }
        }

        public SolnonexId UserId
        {
            get { return this.solnonexId; }
            set { this.solnonexId = value; }
        }

        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }

        public List<ushort> HsidList
        {
            get { return this.hsidList; }
            set { this.hsidList = value; }
        }


        #region SolnonexMessage Members

        public override SolnonexMsgCategory Category
        {
            get { return SolnonexMsgCategory.Rtd; }
        }

        public override string MsgDescription()
        {
            return "Site Runner Info Message.";
        }

        public override string MsgTitle()
        {
            return "Site Runner Info";
        }

        #endregion

        #region Utility Functions

        public override void ParseSolnonexBytes(byte[] fromSolnonex)
        {
            base.ParseSolnonexBytes(fromSolnonex);

            // The 16-bit value at offset 14 is cast straight to SrInfoMsgType, so numbers the enum
            // does not name are kept as raw values.
            this.msgId = (SrInfoMsgType)ByteShift.GetUShortFromBuff(fromSolnonex, MSG_TYPE_POS, ProcType.BigEndian);
            // One byte packs the cage in its high nibble and the card in its low nibble: 0x2B
            // gives cage 2, card 11.
            this.address.Cage = fromSolnonex[CAGE_POS] >> 4;
            this.address.Card = fromSolnonex[CAGE_POS] & 0x0f;
            this.address.Channel = fromSolnonex[CHNL_POS];
            // The user HSID is read from offsets 20 to 21 and the Id from 23 to 24, both
            // big-endian.
            this.solnonexId.Hsid = ByteShift.GetUShortFromBuff(fromSolnonex, USER_HSID_POS, ProcType.BigEndian);
            this.solnonexId.Id = ByteShift.GetUShortFromBuff(fromSolnonex, USER_MIN_POS, ProcType.BigEndian);

            // For T1AtbOff and T1AtbOn, bytes 25 to 26 hold a big-endian far-site number. Every
            // other type reads 60 bytes from offset 25 as ASCII with no trimming, so the buffer
            // must reach offset 85.
            if (this.msgId != SrInfoMsgType.T1AtbOff && this.msgId != SrInfoMsgType.T1AtbOn)
                this.text = System.Text.Encoding.ASCII.GetString(fromSolnonex, TEXT_POS, 60);
            else
                this.farSite = ByteShift.GetUShortFromBuff(fromSolnonex, TEXT_POS, ProcType.BigEndian);


            // Records start at offset 85 and step by 5; only the first two bytes of each are read,
            // and zero values are also added. Example: a 95-byte buffer reads at 85 and 90, giving
            // two entries.
            if (fromSolnonex.Length > 86)
            {
                ushort hsid = 0;
                for (int x = HSID_START; x < fromSolnonex.Length - 1; x += HSID_REC_SIZE)
                {
                    hsid = ByteShift.GetUShortFromBuff(fromSolnonex, x, ProcType.BigEndian);
                    this.HsidList.Add(hsid);
                }

            }
        }
        #endregion
    }
}
