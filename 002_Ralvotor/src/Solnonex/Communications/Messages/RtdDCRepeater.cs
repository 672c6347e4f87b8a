using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
    /// <summary>
    /// Provides representation of RTD DC Repeater values as returned by SOLNONEX
    /// </summary>
    public class RtdDCRepeater
    {        
        /// <summary>
        /// Number of the repeater this entry describes; starts at 0 until set.
        /// </summary>
        public int RepeaterNo
        {
            get { return rptNo; }
            set { rptNo = value; }
        }

         /// <summary>
         /// Initialized to a new SolnonexUserId, so this is non-null until a caller assigns null.
         /// </summary>
         public SolnonexUserId UserId
        {
            get { return userId; }
            set { userId = value; }
        }
         public int State
         {
             get { return state; }
             set { state = value; }
         }

        public uint Esn
        {
            get { return esn; }
            set { esn = value; }
        }

        public ChannelStatus ChannelStat
        {
            get { return channelStat; }
            set { channelStat = value; }
        }

        /// <summary>
        /// The value is stored as given; no range check is made here.
        /// </summary>
        public ushort MIN
        {
            get { return min; }
            set { min = value; }
        }

        private int rptNo = 0;
        private SolnonexUserId userId = new SolnonexUserId();
        private int state;
        private uint esn;
        private ChannelStatus channelStat;
        private ushort min;
    }
}
