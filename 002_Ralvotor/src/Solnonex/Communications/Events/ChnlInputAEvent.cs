/*
 * Event carrying a site number, a cage/card/channel address and an active flag, filed under the
 * CardAlarms category. Its key uses only the address, so site and active state do not affect it.
 * Clone builds a fresh address from the three parts and carries over the time stamp.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Events
{
	/// <summary>
	/// Summary description for ChnlInputAEvent.
	/// </summary>
	[Serializable]
	public class ChnlInputAEvent : SolnonexEvent
	{
		private int siteNo = 0;
		private SolnonexAddress address = null;
		private bool active = false;
		
		public ChnlInputAEvent()
		{}
		public ChnlInputAEvent(int siteNo, int cage, int card, int channel, bool active)
		{
			this.siteNo = siteNo;
			this.address = new SolnonexAddress(cage, card, channel);
			this.active = active;
		}

		public bool IsActive
		{
			get{return active;}
			set{active = value;}
		}

		public SolnonexAddress Address
		{
			get{return address;}
			set{address = value;}
		}

		public int SiteNo
		{
			get{return siteNo;}
			set{siteNo = value;}
		}

		public override SolnonexEventCatagories Category
		{
			get{return SolnonexEventCatagories.CardAlarms;}
		}

		public override string GetKey()
		{
			// For example, the result is "ChnlInputAEvent:" followed by the address text. It
			// throws if Address is null.
			return String.Format("ChnlInputAEvent:{0}",this.Address.ToString());
		}

		#region ICloneable Members

		public override object Clone()
		{
			// Needs a non-null address, because its cage, card and channel are read to rebuild it.
			ChnlInputAEvent aEvent = new ChnlInputAEvent(siteNo, address.Cage, address.Card,address.Channel, active);
			aEvent.TimeStamp = this.TimeStamp;
			return aEvent;
		}

		#endregion
	}
}
