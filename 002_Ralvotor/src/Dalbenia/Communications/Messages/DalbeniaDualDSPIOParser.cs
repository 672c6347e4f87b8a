/*
 * Translates a DalbeniaDualDSPIO card between its object form and a fixed byte layout in which
 * each field sits at a constant offset. ParseBytes reads that layout from index 0 of the array it
 * is given. ParseCard first writes a four-byte address header through PlaceSolnonexAddress and
 * then every field at start + 4 + offset, so an array passed to ParseBytes has to begin at the
 * field data itself. Numbers are two-byte big-endian values, booleans are ushorts of 0 or 1, the
 * two names are fixed 20-byte ASCII fields, and two flags share the single byte at offset 87. Both
 * methods log any exception through ErrLg and then rethrow it.
 */
using System;
using System.Text;
using Ralvotor.Solnonex.Communications.Messages;
using Ralvotor.Dalbenia.Data;

namespace Ralvotor.Dalbenia.Communications.Messages
{
    /// <summary>
    /// Converts an DalbeniaDualDSPIO card to and from its fixed byte layout; every ushort is
    /// big-endian.
    /// </summary>
    public class DalbeniaDualDSPIOParser : CardParser
    {
        #region Constants

        /// <summary>
        /// Offsets count from the first field byte, not from the address header. A two-byte value
        /// at offset n fills n and n + 1, so consecutive ushort fields step by 2.
        /// </summary>
        private const ushort CONSOLE_HSID_POS = 0;
        private const ushort CONSOLE_PORT_POS = 2;
        /// <summary>
        /// This shares offset 2 with CONSOLE_PORT_POS, so the same two bytes hold both the console
        /// port and the LTR home repeater.
        /// </summary>
        private const ushort LTR_HOME_REPEATER_POS = 2;
        private const ushort PROTOCOL_POS = 4;
        private const ushort MOBILE_HSID_POS = 6;
        private const ushort PASSPORT_PRIMARY_GID_POS = 8;
        private const ushort CONSOLE_MIN_POS = 10;
        private const ushort CONSOLE_SECONDARY_GID_POS = 12;

        /// <summary>
        /// No constant covers offsets 14 through 23, and neither method below reads or writes them.
        /// </summary>
        private const ushort FOUR_WIRE_HARDWARE_TYPE_ENABLED_POS = 24;
        private const ushort ELEAD_ENABLE_POS = 26;
        private const ushort MOBILE_TO_CONSOLE_LVL_POS = 28;
        private const ushort CONSOLE_TO_MOBILE_LVL_POS = 30;
        private const ushort VOX_THRESHOLD_POS = 32;
        private const ushort VOX_TIMER_POS = 34;
        private const ushort TX_TIMEOUT_POS = 36;
        private const ushort SUPERVISORY_TONE_LVL_POS = 38;
        private const ushort DECODE_LVL_POS = 40;
        private const ushort ERROR_REPORTING_ENABLE_POS = 42;
        private const ushort MC_TITLE_BLOCK_POS = 44;
        private const ushort LTR_GROUP_POS = 46;
        private const ushort SIDE_TONE_ENABLE_POS = 48;
        private const ushort MLEAD_SUPERVISORY_TO_CONSOLE_ENABLE_POS = 50;
        private const ushort REQUIRE_FT_TONE_POS = 52;
        private const ushort ELEAD_DENIAL_ENABLE_POS = 54;

        private const ushort GROUPING_TONES_ENABLE_POS = 56;
        private const ushort EOT_TONE_POS = 58;
        private const ushort AUDIO_DELAY_TIME_POS = 60;
        private const ushort DTMF_INTERDIGIT_DELAY_POS = 62;
        private const ushort DTMF_DEBOUNCE_POS = 64;
        /// <summary>
        /// The link name fills offsets 66 through 85. Neither method touches offset 86, and the
        /// flags byte follows at 87.
        /// </summary>
        private const ushort LINK_NAME_POS = 66;
        private const ushort DALBENIA_FLAG_POS = 87;
        private const ushort RESOURCE_NAME_POS = 88;
        /// <summary>
        /// The last field fills offsets 108 and 109, so the field data ends at offset 110.
        /// </summary>
        private const ushort MLEAD_DELAY_POS = 108;

        private const ushort LINK_NAME_LEN = 20;
        private const ushort RESOURCE_NAME_LEN = 20;
        /// <summary>
        /// Bit masks within the flags byte at DALBENIA_FLAG_POS.
        /// </summary>
        private const byte IS_ALERT_FLEET_FLAG = 1;
        /// <summary>
        /// IS_ALERT_FLEET_FLAG is bit 0 and IS_IN_USE_FLAG is bit 1. With both set, the flags byte
        /// is 3.
        /// </summary>
        private const byte IS_IN_USE_FLAG = 2;

        #endregion Constants

        #region CardParser Overrides

        /// <summary>
        /// Builds a new card by reading each field at its fixed offset in cardBytes, with no header
        /// skipped. For every read to land inside the array, cardBytes must hold at least 110 bytes
        /// from index 0.
        /// </summary>
        public override Ralvotor.Solnonex.Data.SolnonexCard ParseBytes(byte[] cardBytes)
        {
            System.Text.Encoding enc = System.Text.Encoding.ASCII;

            try
            {
                DalbeniaDualDSPIO xlatedCard = new DalbeniaDualDSPIO();

                xlatedCard.ConsoleHSID = ByteShift.GetUShortFromBuff(cardBytes, CONSOLE_HSID_POS,
                    ProcType.BigEndian);
                xlatedCard.ConsolePortNumber = ByteShift.GetUShortFromBuff(cardBytes,
                    CONSOLE_PORT_POS, ProcType.BigEndian);
                // There is no separate read here, because the home repeater is the same ushort at
                // offset 2 as the port number.
                xlatedCard.LTRHomeRepeater = xlatedCard.ConsolePortNumber;
                xlatedCard.Protocol = ByteShift.GetUShortFromBuff(cardBytes,
                    PROTOCOL_POS, ProcType.BigEndian);
                xlatedCard.MobileHSID = ByteShift.GetUShortFromBuff(cardBytes,
                    MOBILE_HSID_POS, ProcType.BigEndian);
                xlatedCard.PassPortPrimaryGID = ByteShift.GetUShortFromBuff(cardBytes,
                    PASSPORT_PRIMARY_GID_POS, ProcType.BigEndian);
                xlatedCard.ConsoleMIN = ByteShift.GetUShortFromBuff(cardBytes,
                    CONSOLE_MIN_POS, ProcType.BigEndian);
                // PassPortGID is read from the CONSOLE_SECONDARY_GID_POS offset, 12, and ParseCard
                // writes PassPortGID back to that same offset.
                xlatedCard.PassPortGID = ByteShift.GetUShortFromBuff(cardBytes,
                    CONSOLE_SECONDARY_GID_POS, ProcType.BigEndian);

                //boolean flags are stored as big endian ushorts, so the value is in the low byte
                xlatedCard.IsFourWireHardwareType = Convert.ToBoolean(
                    cardBytes[FOUR_WIRE_HARDWARE_TYPE_ENABLED_POS + 1]);
                // Convert.ToBoolean treats any nonzero byte as true and never looks at the high
                // byte. Bytes 00 02 give true, and bytes 01 00 give false.
                xlatedCard.IsELeadEnabled = Convert.ToBoolean(
                    cardBytes[ELEAD_ENABLE_POS + 1]);
                xlatedCard.MobileToConsoleLvl = ByteShift.GetUShortFromBuff(cardBytes,
                    MOBILE_TO_CONSOLE_LVL_POS, ProcType.BigEndian);
                xlatedCard.ConsoleToMobileLvl = ByteShift.GetUShortFromBuff(cardBytes,
                    CONSOLE_TO_MOBILE_LVL_POS, ProcType.BigEndian);
                xlatedCard.VOXThreshold = ByteShift.GetUShortFromBuff(cardBytes,
                    VOX_THRESHOLD_POS, ProcType.BigEndian);
                xlatedCard.VOXTimer = ByteShift.GetUShortFromBuff(cardBytes,
                    VOX_TIMER_POS, ProcType.BigEndian);
                xlatedCard.TXTimeout = ByteShift.GetUShortFromBuff(cardBytes,
                    TX_TIMEOUT_POS, ProcType.BigEndian);
                xlatedCard.SupervisoryToneLvl = ByteShift.GetUShortFromBuff(cardBytes,
                    SUPERVISORY_TONE_LVL_POS, ProcType.BigEndian);
                xlatedCard.DecodeLvl = ByteShift.GetUShortFromBuff(cardBytes,
                    DECODE_LVL_POS, ProcType.BigEndian);
                xlatedCard.IsErrorReportingEnabled = Convert.ToBoolean(
                    cardBytes[ERROR_REPORTING_ENABLE_POS + 1]);
                xlatedCard.MCTitleBlock = ByteShift.GetUShortFromBuff(cardBytes,
                    MC_TITLE_BLOCK_POS, ProcType.BigEndian);
                xlatedCard.LTRGroup = ByteShift.GetUShortFromBuff(cardBytes,
                    LTR_GROUP_POS, ProcType.BigEndian);
                xlatedCard.IsSideToneEnabled = Convert.ToBoolean(
                    cardBytes[SIDE_TONE_ENABLE_POS + 1]);
                xlatedCard.IsMLeadSupervisoryEnabled = Convert.ToBoolean(
                    cardBytes[MLEAD_SUPERVISORY_TO_CONSOLE_ENABLE_POS + 1]);
                xlatedCard.IsRequireFTTone = Convert.ToBoolean(cardBytes[
                    REQUIRE_FT_TONE_POS + 1]);
                xlatedCard.IsELeadDenialEnabled = Convert.ToBoolean(
                    cardBytes[ELEAD_DENIAL_ENABLE_POS + 1]);

                xlatedCard.IsGroupingTonesEnabled = Convert.ToBoolean(
                    cardBytes[GROUPING_TONES_ENABLE_POS + 1]);
                xlatedCard.EOTTones = ByteShift.GetUShortFromBuff(cardBytes,
                    EOT_TONE_POS, ProcType.BigEndian);
                xlatedCard.AudioDelay = ByteShift.GetUShortFromBuff(cardBytes,
                    AUDIO_DELAY_TIME_POS, ProcType.BigEndian);
                xlatedCard.DTMFInterDigitDelay = ByteShift.GetUShortFromBuff(cardBytes,
                    DTMF_INTERDIGIT_DELAY_POS, ProcType.BigEndian);
                xlatedCard.DTMFDebounce = ByteShift.GetUShortFromBuff(cardBytes,
                    DTMF_DEBOUNCE_POS, ProcType.BigEndian); 
                xlatedCard.LinkName = ByteShift.GetStringFromBuf(cardBytes, 
                    LINK_NAME_POS, LINK_NAME_LEN, true);

                // Both flags come from this one byte, each tested by its own mask, and any bits
                // above bit 1 are ignored. A byte of 2 gives IsAlertFleet false and IsInUse true,
                // and a byte of 3 sets both.
                byte dalbenia_flags = cardBytes[DALBENIA_FLAG_POS];
                xlatedCard.IsAlertFleet = Convert.ToBoolean(dalbenia_flags & IS_ALERT_FLEET_FLAG);
                xlatedCard.IsInUse = Convert.ToBoolean(dalbenia_flags & IS_IN_USE_FLAG);

                xlatedCard.ResourceName = ByteShift.GetStringFromBuf(cardBytes, 
                    RESOURCE_NAME_POS, RESOURCE_NAME_LEN, true);
                xlatedCard.MLeadDelay = ByteShift.GetUShortFromBuff(cardBytes,
                    MLEAD_DELAY_POS, ProcType.BigEndian);

                return xlatedCard;
            }
            catch (Exception e)
            {
                // Logs the full exception text, and the bare throw passes the original exception
                // and its stack trace on to the caller.
                ErrLg.Write(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Writes into buf at start: 4 address bytes from PlaceSolnonexAddress, then the card fields at
        /// start + 4 + offset. A card of any other type throws ArgumentException.
        /// </summary>
        public override void ParseCard(Ralvotor.Solnonex.Data.SolnonexCard card, byte[] buf, int start)
        {
            try
            {
                System.Text.Encoding enc = System.Text.Encoding.ASCII;

                // A card of any other type, or a null card, leaves this null and takes the else
                // branch. With a null card, the card.GetType() call there throws
                // NullReferenceException rather than ArgumentException.
                DalbeniaDualDSPIO dualDALBENIA_DSPIO = card as Ralvotor.Dalbenia.Data.DalbeniaDualDSPIO;
                if (dualDALBENIA_DSPIO != null)
                {
                    //Request address 134 from the user data...which is the size of this structure.
                    //startPos is the previous start position and card address, so add the 4 bytes to this
                    //position to request the user data.
                    PlaceSolnonexAddress(card.Address, buf, start, 134);

                    // buf must reach at least index start + 113, so that the last field at
                    // MLEAD_DELAY_POS fits after the four header bytes.
                    ByteShift.PutUShortInBuff(buf, start + 4 + CONSOLE_HSID_POS, dualDALBENIA_DSPIO.ConsoleHSID,
                                              ProcType.BigEndian);
                    // LTRHomeRepeater gets no write of its own. ParseBytes reads it back from
                    // these same two bytes as ConsolePortNumber.
                    ByteShift.PutUShortInBuff(buf, start + 4 + CONSOLE_PORT_POS,
                                              dualDALBENIA_DSPIO.ConsolePortNumber, ProcType.BigEndian);
                    ByteShift.PutUShortInBuff(buf, start + 4 + PROTOCOL_POS,
                                              dualDALBENIA_DSPIO.Protocol, ProcType.BigEndian);
                    ByteShift.PutUShortInBuff(buf, start + 4 + MOBILE_HSID_POS,
                                              dualDALBENIA_DSPIO.MobileHSID, ProcType.BigEndian);
                    ByteShift.PutUShortInBuff(buf, start + 4 + PASSPORT_PRIMARY_GID_POS,
                                              dualDALBENIA_DSPIO.PassPortPrimaryGID, ProcType.BigEndian);
                    ByteShift.PutUShortInBuff(buf, start + 4 + CONSOLE_MIN_POS,
                                              dualDALBENIA_DSPIO.ConsoleMIN, ProcType.BigEndian);
                    ByteShift.PutUShortInBuff(buf, start + 4 + CONSOLE_SECONDARY_GID_POS,
                                              dualDALBENIA_DSPIO.PassPortGID, ProcType.BigEndian);
                    
                    // Each boolean is written as a whole ushort, so both bytes are set: true
                    // writes 00 01 and false writes 00 00. This matches ParseBytes, which reads
                    // only the second byte.
                    ushort boolAsUshort = (ushort)(dualDALBENIA_DSPIO.IsFourWireHardwareType ? 1 : 0);
                    ByteShift.PutUShortInBuff(buf, start + 4 + FOUR_WIRE_HARDWARE_TYPE_ENABLED_POS,
                        boolAsUshort, ProcType.BigEndian);

                    boolAsUshort = (ushort)(dualDALBENIA_DSPIO.IsELeadEnabled ? 1 : 0);
                    ByteShift.PutUShortInBuff(buf, start + 4 + ELEAD_ENABLE_POS,
                        boolAsUshort, ProcType.BigEndian);
                    ByteShift.PutUShortInBuff(buf, start + 4 + MOBILE_TO_CONSOLE_LVL_POS,
                                              dualDALBENIA_DSPIO.MobileToConsoleLvl, ProcType.BigEndian);
                    ByteShift.PutUShortInBuff(buf, start + 4 + CONSOLE_TO_MOBILE_LVL_POS,
                                              dualDALBENIA_DSPIO.ConsoleToMobileLvl, ProcType.BigEndian);
                    ByteShift.PutUShortInBuff(buf, start + 4 + VOX_THRESHOLD_POS,
                                              dualDALBENIA_DSPIO.VOXThreshold, ProcType.BigEndian);
                    ByteShift.PutUShortInBuff(buf, start + 4 + VOX_TIMER_POS,
                                              dualDALBENIA_DSPIO.VOXTimer, ProcType.BigEndian);
                    ByteShift.PutUShortInBuff(buf, start + 4 + TX_TIMEOUT_POS,
                                              dualDALBENIA_DSPIO.TXTimeout, ProcType.BigEndian);
                    ByteShift.PutUShortInBuff(buf, start + 4 + SUPERVISORY_TONE_LVL_POS,
                                              dualDALBENIA_DSPIO.SupervisoryToneLvl, ProcType.BigEndian);
                    ByteShift.PutUShortInBuff(buf, start + 4 + DECODE_LVL_POS,
                                              dualDALBENIA_DSPIO.DecodeLvl, ProcType.BigEndian);

                    boolAsUshort = (ushort)(dualDALBENIA_DSPIO.IsErrorReportingEnabled ? 1 : 0);
                    ByteShift.PutUShortInBuff(buf, start + 4 + ERROR_REPORTING_ENABLE_POS,
                        boolAsUshort, ProcType.BigEndian);

                    ByteShift.PutUShortInBuff(buf, start + 4 + MC_TITLE_BLOCK_POS,
                                              dualDALBENIA_DSPIO.MCTitleBlock, ProcType.BigEndian);
                    ByteShift.PutUShortInBuff(buf, start + 4 + LTR_GROUP_POS,
                                              dualDALBENIA_DSPIO.LTRGroup, ProcType.BigEndian);

                    boolAsUshort = (ushort)(dualDALBENIA_DSPIO.IsSideToneEnabled ? 1 : 0);
                    ByteShift.PutUShortInBuff(buf, start + 4 + SIDE_TONE_ENABLE_POS,
                        boolAsUshort, ProcType.BigEndian);

                    boolAsUshort = (ushort)(dualDALBENIA_DSPIO.IsMLeadSupervisoryEnabled ? 1 : 0);
                    ByteShift.PutUShortInBuff(buf,
                        start + 4 + MLEAD_SUPERVISORY_TO_CONSOLE_ENABLE_POS,
                        boolAsUshort, ProcType.BigEndian);

                    boolAsUshort = (ushort)(dualDALBENIA_DSPIO.IsRequireFTTone ? 1 : 0);
                    ByteShift.PutUShortInBuff(buf, start + 4 + REQUIRE_FT_TONE_POS,
                        boolAsUshort, ProcType.BigEndian);

                    boolAsUshort = (ushort)(dualDALBENIA_DSPIO.IsELeadDenialEnabled ? 1 : 0);
                    ByteShift.PutUShortInBuff(buf,
                        start + 4 + ELEAD_DENIAL_ENABLE_POS, boolAsUshort, ProcType.BigEndian);

                    boolAsUshort = (ushort)(dualDALBENIA_DSPIO.IsGroupingTonesEnabled ? 1 : 0);
                    ByteShift.PutUShortInBuff(buf,
                        start + 4 + GROUPING_TONES_ENABLE_POS, boolAsUshort, ProcType.BigEndian);

                    ByteShift.PutUShortInBuff(buf, start + 4 + EOT_TONE_POS,
                        dualDALBENIA_DSPIO.EOTTones, ProcType.BigEndian);
                    ByteShift.PutUShortInBuff(buf, start + 4 + AUDIO_DELAY_TIME_POS,
                        dualDALBENIA_DSPIO.AudioDelay, ProcType.BigEndian);
                    ByteShift.PutUShortInBuff(buf, start + 4 + DTMF_INTERDIGIT_DELAY_POS,
                        dualDALBENIA_DSPIO.DTMFInterDigitDelay, ProcType.BigEndian);
                    ByteShift.PutUShortInBuff(buf, start + 4 + DTMF_DEBOUNCE_POS,
                        dualDALBENIA_DSPIO.DTMFDebounce, ProcType.BigEndian);
                    // Null or empty names write nothing, leaving whatever bytes buf already held
                    // there. Names longer than 20 ASCII bytes are cut to 20, and shorter ones are
                    // padded with zeros to fill the field.
                    if (dualDALBENIA_DSPIO.LinkName != null && dualDALBENIA_DSPIO.LinkName.Length > 0)
                    { 
                        byte [] strBytes  = new byte[LINK_NAME_LEN];
                        // ASCII encodes any non-ASCII character as '?'. The count given is in
                        // characters, which for ASCII equals bytes, so at most 20 bytes land in
                        // strBytes and the rest stay zero.
                        enc.GetBytes(dualDALBENIA_DSPIO.LinkName, 0,
                            Math.Min(dualDALBENIA_DSPIO.LinkName.Length, LINK_NAME_LEN), strBytes, 0);
                        ByteShift.PutBytesInBuff(buf, start + 4 + LINK_NAME_POS, 
                            strBytes, strBytes.Length);
                    }

                    // The flags byte starts from 0 each time and is then stored whole, so no
                    // earlier bits in buf survive. Alert fleet alone gives 1, in use alone gives
                    // 2, both give 3 and neither gives 0.
                    byte dalbenia_flags = 0;
                    if (dualDALBENIA_DSPIO.IsAlertFleet)
                    {
                        dalbenia_flags |= IS_ALERT_FLEET_FLAG;
                    }
                    else
                    {
                        dalbenia_flags = (byte) (dalbenia_flags & ~IS_ALERT_FLEET_FLAG);
                    }

                    if (dualDALBENIA_DSPIO.IsInUse)
                    {
                        dalbenia_flags |= IS_IN_USE_FLAG;
                    }
                    else
                    {
                        dalbenia_flags = (byte) (dalbenia_flags & ~IS_IN_USE_FLAG);
                    }

                    buf[start + 4 + DALBENIA_FLAG_POS] = dalbenia_flags;

                    // Same rule as the link name: empty writes nothing, and the name is cut or
                    // zero-padded to exactly 20 bytes.
                    if (dualDALBENIA_DSPIO.ResourceName != null && 
                        dualDALBENIA_DSPIO.ResourceName.Length > 0)
                    {
                        byte[] strBytes = new byte[RESOURCE_NAME_LEN];
                        enc.GetBytes(dualDALBENIA_DSPIO.ResourceName, 0,
                            Math.Min(dualDALBENIA_DSPIO.ResourceName.Length, RESOURCE_NAME_LEN), strBytes, 0);
                        ByteShift.PutBytesInBuff(buf, start + 4 + RESOURCE_NAME_POS,
                            strBytes, strBytes.Length);
                    }
                    ByteShift.PutUShortInBuff(buf, start + 4 + MLEAD_DELAY_POS,
                                              dualDALBENIA_DSPIO.MLeadDelay, ProcType.BigEndian);
                }

                else
                {
                    // This is thrown inside the try, so the catch below logs it before it reaches
                    // the caller.
                    throw new ArgumentException("Incorrect card parser to parse: " +
                                                card.GetType().ToString());
                }
            }
            catch (Exception e)
            {
                // Any failure, including a buffer too small for an offset, is logged and rethrown.
                // Fields written before the failure stay in buf.
                ErrLg.Write(e.ToString());
                throw;
            }
        }

        #endregion CardParser Overrides
    }
}
