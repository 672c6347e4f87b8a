/*
 * Builds a digital console card from a card message buffer. Of that buffer, only the HSID and ASID
 * values in the first four bytes are read, and they are stored on the card's System.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
    class DigitalConsoleMsgParser : CardParser
    {
        #region Card Message

        /// <summary>
        /// These are byte offsets into the buffer. Up to 26 they step by two, which is consistent
        /// with two-byte fields.
        /// </summary>
        const int HSID_POS = 0;
        const int ASID_POS = 2;

        /// <summary>
        /// Digital Console Communication Status
        /// </summary>
        const int PORT_NUM_POS = 4;
        const int T1_TYPE_POS  = 6;

        /// <summary>
        /// Analog Communication Status
        /// </summary>
        const int B8_POS = 8;
        const int T1_RUN_POS = 10;
        const int T1_DATA_POS  = 12;
        const int PCM_BUS_POS = 14;
        const int NC_CONTORL_POS = 16;
        const int NC_CON_POS = 18;
        const int NC_HEARTBEAT_POS = 20;
        const int NET_MAX_POS = 22;
        const int ERR_POS = 24;
        /// <summary>
        /// From offset 26 most steps are one byte, consistent with single-byte fields. APM_ATT_POS
        /// at 34 spans two bytes before EMERGENCY_PG_POS.
        /// </summary>
        const int QUERY_TIME_POS = 26;
        const int SILENT_TIME_POS = 27;

        /// <summary>
        /// Digital Console ICOM Configuration
        /// </summary>
        const int TRANSPOND_ATT_POS = 28;
        const int REDIR_POS = 29;
        const int STUN_POS = 30;
        const int MIN_ROAM_POS = 31;
        const int TRANSPOND_INT_POS = 32;
        const int ESN_ATT_POS = 33;
        const int APM_ATT_POS = 34;
        const int EMERGENCY_PG_POS = 36;
        
        public override SolnonexCard ParseBytes(byte[] buf)
        {
            SolnonexDigitalConsole card = new SolnonexDigitalConsole();       

            // If the new card has no System, one is created so the ids below have an object to be
            // stored on.
            if ( card.System == null )
                card.System = new Ralvotor.Solnonex.Data.SolnonexSystem();

            // Both ids are big-endian ushorts, so buf needs at least four bytes. Example: bytes
            // 0x00 0x07 give Hsid 7.
            card.System.Hsid = ByteShift.GetUShortFromBuff(buf, HSID_POS, ProcType.BigEndian);
            card.System.Asid = ByteShift.GetUShortFromBuff(buf, ASID_POS, ProcType.BigEndian);

            return card;            
        }

        public override void ParseCard(SolnonexCard card, byte[] buf, int start)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion Card Message
    }    
}
