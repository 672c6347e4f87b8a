/*
 * Holds one channel's transmit and receive frequencies, color code, control-channel flag and
 * index, and can be copied field by field so an edited copy leaves the original unchanged.
 */
using System;

namespace Neptune_Option_Board_CPS
{
    [Serializable]
    public class Channel : ICloneable
    {
        private double txFreq;
        private double rxFreq;
        private byte colorCode;
        private bool isCc;
        private byte channelIndex;

        public double TxFreq
        {
            get { return txFreq; }
            set { txFreq = value; }
        }

        public double RxFreq
        {
            get { return rxFreq; }
            set { rxFreq = value; }
        }

        public byte ColorCode
        {
            get { return colorCode; }
            set { colorCode = value; }
        }

        public bool IsCc
        {
            get { return isCc; }
            set { isCc = value; }
        }

        public byte ChannelIndex
        {
            get { return channelIndex; }
            set { channelIndex = value; }
        }
        #region ICloneable Members

        /// <summary>
        /// A memberwise copy is enough here because every field is a value type, so the copy shares
        /// no mutable state with its source.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion
    }
}
