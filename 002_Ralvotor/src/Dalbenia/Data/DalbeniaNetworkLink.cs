using System;
using Ralvotor.Solnonex;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Dalbenia.Data
{
    [Serializable]
	public class DalbeniaNetworkLink : SolnonexCard, ILinkable, IStateNotifier
	{
		private T1Type		t1Type = T1Type.D4;
		private int			pcmBus = 0;
		private int			t1RunLength = 0;
		private int			t1DataSlots = 1;
		private bool		isB8zs = false;
		private bool		isErrorChecking = false;
		private bool		isT1Master = false;
		private DalbeniaNetworkLink t1Link = null;
		private LinkCondition condition = LinkCondition.Normal;

		//Constructor
		public DalbeniaNetworkLink() : base () {}

		#region Properties

		/// <summary>
		/// T1 settings below are compared in Equals; Address, Site and the link partner are not.
		/// </summary>
		public T1Type T1Type
		{
			get {return t1Type;}
			set {t1Type = value;}
		}

		public int PcmBus
		{
			get {return pcmBus;}
			set {pcmBus = value;}
		}

		public int T1RunLength
		{
			get {return t1RunLength;}
			set {t1RunLength = value;}
		}

		public int T1DataSlots
		{
			get {return t1DataSlots;}
			set {t1DataSlots = value;}
		}

		public bool IsB8ZS
		{
			get {return isB8zs;}
			set {isB8zs = value;}
		}

		public bool IsErrorChecking
		{
			get {return isErrorChecking;}
			set {isErrorChecking = value;}
		}

		public bool IsT1Master
		{
			get {return isT1Master;}
			set {isT1Master = value;}
		}
		#endregion

		#region Equals and GetHashCode

		//Override the Equals method
		public override bool Equals(object obj)
		{
			// Any exception during comparison is logged and rethrown, never swallowed into a false
			// result.
			try
			{
				//See if the other object is null.
				if (obj == null) return false;

				//See if they are exactly the same object type.
				if (!this.GetType().Equals(obj.GetType())) return false;

				DalbeniaNetworkLink card = (DalbeniaNetworkLink)obj;

				if (!t1Type.Equals(card.T1Type)) return false;
				if (!pcmBus.Equals(card.PcmBus)) return false;
				if (!t1RunLength.Equals(card.T1RunLength)) return false;
				if (!t1DataSlots.Equals(card.T1DataSlots)) return false;
				if (!isB8zs.Equals(card.IsB8ZS)) return false;
				if (!isErrorChecking.Equals(card.IsErrorChecking)) return false;
				if (!isT1Master.Equals(card.IsT1Master)) return false;
				
				return true;
			}
			catch (Exception e)
			{
				ErrLg.Write(e.ToString());
				throw;
			}
		}

		/// <summary>
		/// Hashes on the T1 settings that Equals compares, so equal links hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return t1Type.GetHashCode() ^ pcmBus ^ (t1RunLength << 8) ^ (t1DataSlots << 16);
		}

		#endregion Equals and GetHashCode

		#region ILinkable Members

		/// <summary>
		/// Returns false and changes nothing when the partner is not an DalbeniaNetworkLink; otherwise
		/// both sides end up pointing at each other.
		/// </summary>
		public bool CreateLink(ILinkable linkPartner)
		{
			bool retval = false;
			DalbeniaNetworkLink otherCard = linkPartner as DalbeniaNetworkLink;
			if (otherCard != null)
			{
				//Create links on both sides.
				otherCard.Link = this;
				t1Link = otherCard;
				retval = true;
			}

			return retval;
		}

		/// <summary>
		/// Setting null clears only this side; setting a non-netLink item throws ArgumentException
		/// and leaves the current link unchanged.
		/// </summary>
		public ILinkable Link
		{
			get {return t1Link;}
			set 
			{
				if (value == null)
				{
					t1Link = null;
				}
				else
				{
					DalbeniaNetworkLink newCard = value as DalbeniaNetworkLink;
					if (newCard != null)
					{
						t1Link = newCard;
					}
					else
					{
						throw new ArgumentException("Can not link netLink and non-netLink linkable items together.",
							"value");
					}
				}
			}
		}

		public LinkCondition Condition
		{
			get {return condition;}
			set {condition = value;}
		}

		/// <summary>
		/// Clears both sides of the link and returns true when a partner exists.
		/// </summary>
		public bool RemoveLink()
		{
			bool retVal = false;
			if (t1Link != null)
			{
				t1Link.Link = null;
				t1Link = null;
				retVal = true;
			}

			return retVal;
		}

		/// <summary>
		/// Link context is the card's Site, so linked partners can be grouped by site.
		/// </summary>
		public Ralvotor.Solnonex.SolnonexObject LinkContext
		{
			get {return this.Site;}
		}

        public Ralvotor.Solnonex.Alerts.SolnonexAlertDictionary LinkAlerts
        {
            get { return this.Alerts; }
        }

		#endregion
	}
}
