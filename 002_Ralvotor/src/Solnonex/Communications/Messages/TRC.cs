/*
 * Byte offsets within a network table entry body, grouped by record type: AHS, link, neighbor and
 * system.
 */
namespace Ralvotor.Solnonex.Communications.Messages
{
    public class TRC
    {
        #region constants

        public const int TYPE_POS = 0;
        public const int ROW_POS = 1;
        /// <summary>
        /// Every record starts after the type byte and the two-byte row number, at offset 3.
        /// </summary>
        public const int REC_START = 3;

        public const int AHS_ASID_POS = 3;
        public const int AHS_HSID_POS = 4;
        public const int AHS_SITE_NO_POS = 10;

        public const int LIN_TYPE_POS = 3;
        public const int LIN_CAGE_POS = 4;
        public const int LIN_CARD_POS = 5;
        public const int LIN_CHAN_POS = 6;
        public const int LIN_FAR_POS = 7;

        public const int NS_NSITE_POS = 3;
        public const int NS_FSITE_POS = 5;

        public const int SYS_COL_CHNL_POS = 3;
        public const int SYS_GRP_CHNL_POS = 4;
        public const int SYS_HSID_POS = 5;
        public const int SYS_GID_POS = 7;
        public const int SYS_SYS_NAM_POS = 9;
        public const int SYS_ZERO_LEN_CALL_POS = 29;
        public const int SYS_OPEN_POS = 30;
        public const int SYS_RA_POS = 31;
        public const int SYS_BUSY_Q_POS = 32;
        public const int SYS_VHF_POS = 33;
        public const int SYS_ASID_POS = 34;
        /// <summary>
        /// Length of the system name field; SolnonexNetTableUpload zeroes and fills the bytes from
        /// SYS_SYS_NAM_POS through 28 with it.
        /// </summary>
        public const int SYS_NAM_LEN = 20;

        #endregion
    }
}
