namespace Ralvotor.Dalbenia.Communications.Messages
{
    using System;
    using Ralvotor.Dalbenia.Data;
    using Ralvotor.Solnonex.Data;
    using Ralvotor.Solnonex.Communications.Messages;

    /// <summary>
    /// Reads and writes network link settings as seven big-endian 16-bit fields at even offsets 0
    /// through 12.
    /// </summary>
    public class DalbeniaNetworkLinkParser : CardParser
    {
        private const int T1_TYPE_POS = 0;
        private const int PCM_BUS_POS = 2;
        private const int T1_RUN_POS = 4;
        private const int T1_DATA_POS = 6;
        private const int B8_POS = 8;
        private const int ERR_POS = 10;
        private const int T1_MASTER_POS = 12;

        /// <summary>
        /// Field offsets count from the start of cardBytes, with no address header in front.
        /// </summary>
        public override SolnonexCard ParseBytes(byte[] cardBytes)
        {
            try
            {
                DalbeniaNetworkLink result = new DalbeniaNetworkLink();

                result.T1Type = (T1Type)ByteShift.GetUShortFromBuff(cardBytes, T1_TYPE_POS, ProcType.BigEndian);
                result.PcmBus = ByteShift.GetUShortFromBuff(cardBytes, PCM_BUS_POS, ProcType.BigEndian);
                result.T1RunLength = ByteShift.GetUShortFromBuff(cardBytes, T1_RUN_POS, ProcType.BigEndian);
                result.T1DataSlots = ByteShift.GetUShortFromBuff(cardBytes, T1_DATA_POS, ProcType.BigEndian);
                result.IsB8ZS = (ByteShift.GetUShortFromBuff(cardBytes, B8_POS, ProcType.BigEndian) != 0);
                result.IsErrorChecking = (ByteShift.GetUShortFromBuff(cardBytes, ERR_POS, ProcType.BigEndian) != 0);
                result.IsT1Master = (ByteShift.GetUShortFromBuff(cardBytes, T1_MASTER_POS, ProcType.BigEndian) != 0);
                
                return result;
            }
            catch (Exception e)
            {
                ErrLg.Write(e.ToString());
                throw;
            }

        }

        /// <summary>
        /// Writes the address first and then the fields from start + 4. Each field therefore sits 4
        /// bytes later than in ParseBytes; for example, T1 master is at start + 16.
        /// </summary>
        public override void ParseCard(SolnonexCard card, byte[] buf, int start)
        {
            try
            {
                DalbeniaNetworkLink netLinkCard = card as DalbeniaNetworkLink;
                if (netLinkCard != null)
                {
                    PlaceSolnonexAddress(card.Address, buf, start, 133);
                    // place trunk type
                    ByteShift.PutUShortInBuff(buf, start + 4 + T1_TYPE_POS, (ushort)netLinkCard.T1Type, ProcType.BigEndian);
                    ByteShift.PutUShortInBuff(buf, start + 4 + PCM_BUS_POS, (ushort)netLinkCard.PcmBus, ProcType.BigEndian);
                    ByteShift.PutUShortInBuff(buf, start + 4 + T1_RUN_POS, (ushort)netLinkCard.T1RunLength, ProcType.BigEndian);
                    ByteShift.PutUShortInBuff(buf, start + 4 + T1_DATA_POS, (ushort)netLinkCard.T1DataSlots, ProcType.BigEndian);
                    // Flags are written as 1 or 0; ParseBytes reads any nonzero value as true.
                    ushort tempUs = (ushort)(netLinkCard.IsB8ZS ? 1 : 0);
                    ByteShift.PutUShortInBuff(buf, start + 4 + B8_POS, tempUs, ProcType.BigEndian);
                    tempUs = (ushort)(netLinkCard.IsErrorChecking ? 1 : 0);
                    ByteShift.PutUShortInBuff(buf, start + 4 + ERR_POS, tempUs, ProcType.BigEndian);
                    tempUs = (ushort)(netLinkCard.IsT1Master ? 1 : 0);
                    ByteShift.PutUShortInBuff(buf, start + 4 + T1_MASTER_POS, tempUs, ProcType.BigEndian);
                }
                else
                {
                    // This goes through the catch below, so it is logged before it reaches the
                    // caller.
                    throw new ArgumentException("Incorrect card parser to parse: " + card.GetType().ToString());
                }
            }
            catch (Exception e)
            {
                ErrLg.Write(e.ToString());
                throw;
            }
        }
    }
}
