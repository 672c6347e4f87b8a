using System;

namespace Ralvotor.Solnonex.Communications.Messages
{
    /// <summary>
    /// The all trunks busy state of SolnonexAtbActive has ended; same layout.
    /// </summary>
    [Serializable]
    public class SolnonexAtbInactive : SolnonexAtbActive
    {
        public override string MsgDescription()
        {
            return string.Format("Site {0} repeater {1} no longer all trunks busy.", this.FromSite, this.Hsid);
        }

        public override string MsgTitle()
        {
            return "ATB Inactive";
        }
    }
}
