/*
 * Parses an alarm row received from the SOLNONEX. After the base class parses the common part, it
 * reads the alarm number, the cage, card and channel of the address, and the on or off state, each
 * from a fixed offset.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
    [Serializable]
    public class SolnonexAlarmMsg : SrFromSolnonexMsg
    {
        const int ALM_POS = 14;
        /// <summary>
        /// Cage and card share byte 16: the cage is its high nibble and the card is its low nibble.
        /// </summary>
        const int CAGE_POS = 16;
        const int CARD_POS = 16;
        const int CHNL_POS = 17;
        const int HSID_POS = 18;
        const int IS_ON_POS = 20;

        private ushort alarm = 0;
        private bool isOn = false;
        /// <summary>
        /// Initialized here so that parsing can fill Cage, Card and Channel without creating an
        /// address first. Setting Address to null before parsing would break that.
        /// </summary>
        private SolnonexAddress addr = new SolnonexAddress();
        private ushort hsid = 0;

        public ushort AlarmNo
        {
            get { return alarm; }
            set { alarm = value; }
        }

        public bool IsOn
        {
            get { return isOn; }
            set { isOn = value; }
        }

        public SolnonexAddress Address
        {
            get { return addr; }
            set { addr = value; }
        }

        public ushort Hsid
        {
            get { return hsid; }
            set { hsid = value; }
        }

        public override void ParseSolnonexBytes(byte[] fromSolnonex)
        {
            base.ParseSolnonexBytes(fromSolnonex);
            alarm = ByteShift.GetUShortFromBuff(fromSolnonex, ALM_POS, ProcType.BigEndian);
            // Example: byte 16 = 0x3A gives Cage 3 and Card 10. Byte 17 is the channel, and any
            // nonzero byte 20 means the alarm is on.
            addr.Cage = fromSolnonex[CAGE_POS] >> 4;
            addr.Card = fromSolnonex[CARD_POS] & 0x0F;
            addr.Channel = fromSolnonex[CHNL_POS];            
            isOn = fromSolnonex[IS_ON_POS] > 0 ? true : false;
        }

        /// <summary>
        /// Get the category of this message
        /// </summary>
        public override SolnonexMsgCategory Category
        {
            get
            {
                return SolnonexMsgCategory.Rtd;
            }
        }

        /// <summary>
        /// Craete a description of this message
        /// </summary>
        /// <returns></returns>
        public override string MsgDescription()
        {
            return "Solnonex Alarm row.";
        }

        /// <summary>
        /// Get the title of the message
        /// </summary>
        /// <returns></returns>
        public override string MsgTitle()
        {
            return "Alarm Row";
        }
    }
}
