using System;
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Events;
using Ralvotor.Solnonex.Alerts;


namespace Ralvotor.Solnonex.Data
{
	[Serializable]
	public class SolnonexSite : SolnonexObject, ICloneable
	{
		#region Constructor(s)

		public SolnonexSite()
		{
			// SetupValidation is virtual, so an override runs before a derived class's constructor
			// body.
			SetupValidation();
			Alerts.CustomCompare += new Ralvotor.Solnonex.Alerts.CompareDelegate (AlertCompare);
		}
		#endregion

		#region Constants

		public const int MAX_CARD = 15; /* in 15 card racks */
		public const int MAX_CAGE = 4;  /* 10 card racks v2.8 */
		public const int MAX_CHNL = 2;
		public const int MAX_SYSTEMS = 8;
		public const int MAX_LINKS = 9; /* 8 + HR */

		#endregion

		#region Public Key Builder

		public static string BuildKey(int siteNo)
		{
			// Site 7 gives the key "Site:7".
			return "Site:" + siteNo;
		}

		#endregion

		#region Private Members

		private int siteNo = 0;

		#endregion


		#region Private Fields

		private string label = null;

		private SolnonexNetwork network = null;

		private SiteMajorAlarms majorAlarmFlags = SiteMajorAlarms.NoAlarm;

		private SiteMinorAlarms minorAlarmFlags = SiteMinorAlarms.NoAlarm;

		private bool majorAlarm = false;

		private bool minorAlarm = false;

		#endregion

		#region Public Properties


		public override string GetKey()
		{
			return BuildKey(siteNo);
		}

		public int SiteNo
		{
			get
			{
				return siteNo;
			}
			set
			{
				siteNo = value;
			}
		}

		public string Label
		{
			get
			{
				return label;
			}
			set
			{
				label = value;
			}
		}

		public SolnonexNetwork Network
		{
			get
			{
				return network;
			}
			set
			{
				network = value;
			}
		}

		#endregion

		#region Public Dictionary Objects

		public SolnonexCardDictionary Cards = new SolnonexCardDictionary();

		public SolnonexSystemDictionary Systems = new SolnonexSystemDictionary();
      
		public SolnonexXtendDictionary Xtends = new SolnonexXtendDictionary();

		#endregion

		#region Public Methods

		public virtual void SetupValidation()
		{
			Cards.CardValidator += new SolnonexCardDictValidator(ValidateCard);
			Systems.SystemValidator += new SolnonexSystemDictValidator(ValidateSystem);
			Cards.OnCardAdded += new SolnonexCardAddedHandler (CardAdded);
		}

		public void ValidateCard(SolnonexCard card, bool isUpdate)
		{
			// A new card is accepted only while the site holds fewer than 120 cards (15 x 4 x 2);
			// a new or updated card must not share its address with another card.
			if(isUpdate || Cards.Count < MAX_CARD * MAX_CAGE * 2)
			{
				foreach (string key in Cards.Keys)
				{
					SolnonexCard checkCard = Cards[key];

					// Skip the card itself, so a card already in the dictionary is not reported as
					// conflicting with its own address.
					if(card == checkCard)
						continue;

					if(card.Address.Equals(checkCard.Address))
						throw new ArgumentException("Card would conflict with another card at the address " + card.Address.ToString(), "value");
				}
			}
			else
				throw new ArgumentException("This site can not accept any more card's.", "value");
		}

		private void CardAdded(SolnonexCard card)
		{
			// Back-reference so each added card points to the site that owns it.
			card.Site = this;
		}

		private void ValidateSystem(SolnonexSystem system, bool isUpdate)
		{
			// A new system is accepted only while there are fewer than 8, and a new or updated
			// system conflicts if either its Asid or its Hsid matches another system's.
			if(isUpdate || Systems.Count < MAX_SYSTEMS)
			{
				foreach (string key in Systems.Keys)
				{
					SolnonexSystem checkSystem = Systems[key];
					if(system == checkSystem)
						continue;

					if(system.Asid == checkSystem.Asid || system.Hsid == checkSystem.Hsid)
						throw new ArgumentException("This system's Asid/Hsid would conflict with another system on this site.", "value");
				}
			}
			else
				throw new ArgumentException("This site can not accept any more Systems.");
		}

		public bool MajorAlarm
		{
			get
			{
				return majorAlarmFlags != SiteMajorAlarms.NoAlarm;
			}
		}


		public bool MinorAlarm
		{
			get
			{
				return minorAlarmFlags != SiteMinorAlarms.NoAlarm;
			}
		}

		public SiteMajorAlarms MajorAlarmFlags
		{
			get
			{
				return majorAlarmFlags;
			}
			set
			{
				// Store the flags before ChangeState runs, so it sees the new value.
				majorAlarmFlags = value;
				ChangeState();
			}
		}

		public SiteMinorAlarms MinorAlarmFlags
		{
			get
			{
				return minorAlarmFlags;
			}
			set
			{
				minorAlarmFlags = value;
				ChangeState();
			}
		}

		public int AlertCompare (object one, object two )
		{
			SolnonexAlert alert1 = one as SolnonexAlert;
			SolnonexAlert alert2 = two as SolnonexAlert;

			int retval = 0;
			// Priority decides only when both alerts have MetaInfo; otherwise, or on equal
			// priority, the timestamps decide.
			if( alert1.MetaInfo != null && alert2.MetaInfo != null )
			{
				retval = alert1.MetaInfo.Priority.CompareTo (alert2.MetaInfo.Priority);
			}
			if ( retval == 0 )
			{
				retval = alert1.TimeStamp.CompareTo (alert2.TimeStamp);
			}
			return retval;
		}

		#endregion

		#region Event Harness

		public override void ReceiveSolnonexEvent(SolnonexEvent ev)
		{
			base.ReceiveSolnonexEvent (ev);
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			SolnonexSite newObject = new SolnonexSite();
			// Each setter runs on the new object, so ChangeState is raised on the copy.
			newObject.SiteNo = siteNo;
			newObject.Label = label;
			newObject.Network = network;
			newObject.MajorAlarmFlags = majorAlarmFlags;
			newObject.MinorAlarmFlags = minorAlarmFlags;
			newObject.Cards = (SolnonexCardDictionary) Cards.Clone();
			// The copy keeps its own dictionaries, with its own validators, and holds the same
			// systems and extenders.
			foreach (string key in Systems.Keys) newObject.Systems.Add(key, Systems[key]);
			foreach (string key in Xtends.Keys) newObject.Xtends.Add(key, Xtends[key]);

			return newObject;
		}
		#endregion

		#region Solnonex Helpers

		public override string ToString()
		{
			return String.Format("Solnonex Site: {0}", siteNo);
		}

		#endregion
	}
}
