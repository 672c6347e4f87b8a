using System;

namespace Ralvotor.Solnonex.Communications.Messages
{
    /// <summary>
    /// Short data (portal id 0x05) received from a unit; the body is kept as it came.
    /// </summary>
    [Serializable]
    public class ShortDataFactory : FromSolnonexMsg
    {
        private byte[] data = null;

        public byte[] Data
        {
            get { return this.data; }
        }

        public override void ParseSolnonexBytes(byte[] fromSolnonex)
        {
            this.data = fromSolnonex;
        }

        public override SolnonexMsgCategory Category
        {
            get { return SolnonexMsgCategory.Rtd; }
        }

        public override string MsgDescription()
        {
            return string.Format("Short data, {0} bytes.", this.data == null ? 0 : this.data.Length);
        }

        public override string MsgTitle()
        {
            return "Short Data";
        }
    }
}
