/*
 * Converts macro records between a fixed big-endian byte layout and DalbeniaMacro objects, and
 * defines two request messages whose body is empty. ParseBytes reads a macro that starts at the
 * beginning of a buffer. ParseMacro writes one into a caller-supplied buffer at a given offset,
 * using the same position constants, so the read and write layouts stay in step. Each resource
 * entry is four bytes, and its address is packed and unpacked by the static PlaceMacroAddress and
 * ParseMacroAddress helpers. In both directions, any exception is logged and then rethrown.
 */
using System;
using System.Text;
using Ralvotor.Dalbenia.Data;
using Ralvotor.Solnonex.Data;
using Ralvotor.Solnonex.Communications;

namespace Ralvotor.Dalbenia.Communications.Messages
{
    #region Helper Parser

    /// <summary>
    /// Holds no per-instance state, only offsets and masks, so one instance can serve any number of
    /// buffers.
    /// </summary>
    public class DalbeniaMacroParser
    {
        /// <summary>
        /// Header offsets are ID 0–1, flags 2, from-address 3–5, HSID 6–7, group 8–9, resource
        /// count 10–11, alias 12–31, audio delay 32 and resource entries from 36. Each offset is
        /// built from the one before it, so changing any width shifts every later field.
        /// </summary>
        const ushort MACRO_ID_POS = (0);
        const ushort FLAGS_POS = (2);
        const ushort FROM_CAGE_POS = (FLAGS_POS + 1);
        const ushort FROM_CARD_POS = (FROM_CAGE_POS + 1);
        const ushort FROM_CHANNEL_POS = (FROM_CARD_POS + 1);
        const ushort HSID_POS = (FROM_CHANNEL_POS + 1);
        const ushort GROUPING_ID_POS = (HSID_POS + 2);
        const ushort RESOURCE_COUNT_POS = (GROUPING_ID_POS + 2);
        const ushort ALIAS_START_POS = (RESOURCE_COUNT_POS + 2);
        /// <summary>
        /// Four bytes are reserved for the audio delay, but only the first is read or written;
        /// RESOURCE_START_POS skips the rest of the slot.
        /// </summary>
        const ushort AUDIO_DELAY_START_POS = (ALIAS_START_POS + 20);
        const ushort RESOURCE_START_POS = (AUDIO_DELAY_START_POS + 4);

        const int ALIAS_LEN = 20;
        /// <summary>
        /// A resource entry is a two-byte packed address followed by a two-byte big-endian MIN. The
        /// loops step by this size, so two resources occupy bytes 36 to 43.
        /// </summary>
        const int RESOURCE_LEN = 4;

        const ushort RESOURCE_ADDRESS_POS = (0);
        /// <summary>
        /// The loops write the MIN at offset + 2 directly rather than through this constant, so the
        /// two must agree.
        /// </summary>
        const ushort RESOURCE_MIN_POS = (RESOURCE_ADDRESS_POS + 2);

        /// <summary>
        /// One bit per flag in the byte at FLAGS_POS.
        /// </summary>
        const byte PROTECTED_GROUP_FLAG = (1 << 0); //bit 0
        const byte FLASH_VALID_FLAG = (1 << 1); //bit 1
        const byte PARTIAL_MACRO_FLAG = (1 << 2); //bit 2
        /// <summary>
        /// Offsets inside a resource entry, used by the static address helpers.
        /// </summary>
        static int CAGE_CARD_POS = 0;
        static int CHANNEL_POS = 1;

        public DalbeniaMacroParser()
        {
        }

        /// <summary>
        /// Reads from index 0 of buf. A buffer shorter than 36 bytes plus four bytes per declared
        /// resource throws, and that exception is logged and rethrown.
        /// </summary>
        public DalbeniaMacro ParseBytes(byte[] buf) //all includes lengths
        {
            try
            {
                System.Text.Encoding ae = System.Text.Encoding.ASCII;
                DalbeniaMacro macro = new DalbeniaMacro();

                macro.MacroID = ByteShift.GetUShortFromBuff(buf, MACRO_ID_POS, ProcType.BigEndian);
                byte flags = buf[FLAGS_POS];
                // Each mask isolates its own bit, and Convert.ToBoolean is true for any nonzero
                // result. For example, flags 0x05 gives protected and partial-macro but not
                // flash-valid.
                macro.IsProtected = Convert.ToBoolean(flags & PROTECTED_GROUP_FLAG);
                macro.IsFlashValid = Convert.ToBoolean(flags & FLASH_VALID_FLAG);
                macro.IsAllowPartialMacro = Convert.ToBoolean(flags & PARTIAL_MACRO_FLAG);
                macro.FromAddress = new SolnonexAddress();
                // The header's from-address uses a full byte each for cage, card and channel,
                // unlike the packed address inside resource entries.
                macro.FromAddress.Cage = buf[FROM_CAGE_POS];
                macro.FromAddress.Card = buf[FROM_CARD_POS];
                macro.FromAddress.Channel = buf[FROM_CHANNEL_POS];
                macro.HSID = ByteShift.GetUShortFromBuff(buf, HSID_POS, ProcType.BigEndian);
                macro.GroupID = ByteShift.GetUShortFromBuff(buf, GROUPING_ID_POS, ProcType.BigEndian);
                // This count drives the resource loop; a count of zero leaves Resources as an
                // empty collection.
                int rc = ByteShift.GetUShortFromBuff(buf, RESOURCE_COUNT_POS, ProcType.BigEndian);
                macro.Alias = ByteShift.GetStringFromBuf(buf, ALIAS_START_POS, ALIAS_LEN, true);
                macro.AudioDelay = buf[AUDIO_DELAY_START_POS];
                int offset = RESOURCE_START_POS;
                macro.Resources = new SortableCollection<DalbeniaMacroResource>();
                for (int i = 0; i < rc; i++)
                {
                    DalbeniaMacroResource r = new DalbeniaMacroResource();
                    r.Address = new SolnonexAddress();
                    r.Address = ParseMacroAddress(buf, offset);
                    r.MIN = ByteShift.GetUShortFromBuff(buf, offset + 2, ProcType.BigEndian);
                    macro.Resources.Add(r);
                    offset += RESOURCE_LEN;
                }

                return macro;
            }
            catch (Exception e)
            {
                ErrLg.Write(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Writes macro into buf beginning at start, the reverse of ParseBytes. A null macro leaves
        /// buf untouched. The caller must size buf to hold 36 bytes plus four per resource past
        /// start.
        /// </summary>
        public void ParseMacro(DalbeniaMacro macro, byte[] buf, int start) //all includes lengths
        {
            try
            {
                System.Text.Encoding ae = System.Text.Encoding.ASCII;
                if (macro != null)
                {
                    ByteShift.PutUShortInBuff(buf, start, macro.MacroID, ProcType.BigEndian);
                    // flags starts at zero, so only the bits for properties that are true end up
                    // set.
                    byte flags = 0;
                    if (macro.IsProtected)
                    {
                        flags = (byte)(flags | PROTECTED_GROUP_FLAG);
                    }
                    else
                    {
                        flags = (byte)(flags & ~PROTECTED_GROUP_FLAG);
                    }

                    if (macro.IsFlashValid)
                    {
                        flags = (byte)(flags | FLASH_VALID_FLAG);
                    }
                    else
                    {
                        flags = (byte)(flags & ~FLASH_VALID_FLAG);
                    }

                    if (macro.IsAllowPartialMacro)
                    {
                        flags = (byte)(flags | PARTIAL_MACRO_FLAG);
                    }
                    else
                    {
                        flags = (byte)(flags & ~PARTIAL_MACRO_FLAG);
                    }
                    buf[start + FLAGS_POS] = flags;
                    buf[start + FROM_CAGE_POS] = (byte)(macro.FromAddress.Cage);
                    buf[start + FROM_CARD_POS] = (byte)(macro.FromAddress.Card);
                    buf[start + FROM_CHANNEL_POS] = (byte)(macro.FromAddress.Channel);
                    ByteShift.PutUShortInBuff(buf, start + HSID_POS, macro.HSID, ProcType.BigEndian);
                    ByteShift.PutUShortInBuff(buf, start + GROUPING_ID_POS, macro.GroupID, ProcType.BigEndian);
                    ByteShift.PutUShortInBuff(buf, start + RESOURCE_COUNT_POS, macro.ResourcesCount, ProcType.BigEndian);
                    // The byte count passed is the alias's own length, not ALIAS_LEN.
                    ByteShift.PutBytesInBuff(buf, start + ALIAS_START_POS, ae.GetBytes(macro.Alias), macro.Alias.Length);
                    // The cast keeps only the low byte of AudioDelay.
                    buf[start + AUDIO_DELAY_START_POS] = (byte)macro.AudioDelay;

                    int offset = RESOURCE_START_POS;
                    // ResourcesCount both fills the count field and bounds this loop, so it must
                    // not exceed the number of items in Resources.
                    for (int i = 0; i < macro.ResourcesCount; i++)
                    {
                        DalbeniaMacroResource r = macro.Resources[i];
                        PlaceMacroAddress(r.Address, buf, start + offset);
                        ByteShift.PutUShortInBuff(buf, start + offset + 2, r.MIN, ProcType.BigEndian);
                        offset += RESOURCE_LEN;
                    }
                }
            }
            catch (Exception e)
            {
                ErrLg.Write(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Packs the cage into the high nibble and the card into the low nibble of one byte. For
        /// example, cage 3 and card 5 give 0x35. The channel goes in the following byte.
        /// </summary>
        public static void PlaceMacroAddress(SolnonexAddress address, byte[] buf, int start)
        {
            buf[start + CAGE_CARD_POS] = (byte)address.Card;
            buf[start + CAGE_CARD_POS] |= (byte)(address.Cage << 4);
            buf[start + CHANNEL_POS] = (byte)address.Channel;
        }

        /// <summary>
        /// Reverses PlaceMacroAddress: 0x35 yields cage 3 and card 5, so each of those values
        /// ranges from 0 to 15 here.
        /// </summary>
        public static SolnonexAddress ParseMacroAddress(byte[] buf, int start)
        {
            SolnonexAddress rm = new SolnonexAddress();
            rm.Cage = (byte)(buf[start + CAGE_CARD_POS] >> 4);
            rm.Card = (byte)(buf[start + CAGE_CARD_POS] & 0x0F);
            rm.Channel = (byte)(buf[start + CHANNEL_POS]);
            return rm;
        }
    }
    #endregion

    #region Macro DTMF

    /// <summary>
    /// A request with an empty body, so only the message type identifies it.
    /// </summary>
    public class DalbeniaMacroDTMFDigRequest : ToSolnonexMsg
    {
        public DalbeniaMacroDTMFDigRequest() { }

        public override byte[] ToSolnonexBytes()
        {
            byte[] buf = new byte[0];
            return buf;
        }
        #region ISolnonexMsg  Members	

        public override SolnonexMsgCategory Category
        {
            get { return SolnonexMsgCategory.Transaction; }
        }

        public override string MsgDescription()
        {
            return "Requests the Macro DTMF prefix digits from the CPU Card.";
        }

        public override string MsgTitle()
        {
            return "Macro DTMF Prefix Digits Request";
        }
        #endregion
    }
    #endregion

    #region Macro Count

    public class DalbeniaMacroCountRequest : ToSolnonexMsg
    {
        /// <summary>
        /// A zero-length body, so ToSolnonexBytes returns an empty array.
        /// </summary>
        const int MESSAGE_LEN = 0;

        public override byte[] ToSolnonexBytes()
        {
            byte[] buf = new byte[MESSAGE_LEN];
            return buf;
        }
        #region ISolnonexMsg  Members	

        public override SolnonexMsgCategory Category
        {
            get { return SolnonexMsgCategory.Transaction; }
        }

        public override string MsgDescription()
        {
            return "Requests a Macro count from the dalbeNia CPU Card.";
        }

        public override string MsgTitle()
        {
            return "Request Macro Count";
        }
        #endregion

        public DalbeniaMacroCountRequest() { }
    }

    #endregion
}
