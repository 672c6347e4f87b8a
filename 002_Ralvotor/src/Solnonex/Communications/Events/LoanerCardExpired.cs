/*
 * An event marking that a loaner card has expired, in the CardAlarms category. It carries no data
 * besides the TimeStamp, which Clone copies.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Events
{
    /// <summary>
    /// Raised when a loaners card expires
    /// </summary>
    [Serializable]
    public class LoanerCardExpired : SolnonexEvent
    {
        public LoanerCardExpired()
        {
        }

        public override SolnonexEventCatagories Category
        {
            get { return SolnonexEventCatagories.CardAlarms; }
        }

        public override string GetKey()
        {
            // The key is constant, so every instance of this event shares the key "UNKNOWN".
            return String.Format("UNKNOWN");
        }

        public override object Clone()
        {
            LoanerCardExpired lce = new LoanerCardExpired();
            lce.TimeStamp = this.TimeStamp;
            return lce;            
        }
    }
}
