/*
 * Card that pairs with at most one SolnonexXtendLc link controller and exposes link condition,
 * context and alerts through ILinkable. CreateLink sets both sides: it stores the partner here,
 * then sets the partner's Link back to this card. RemoveLink clears both sides. Setting Link
 * directly changes only this side. LinkContext and LinkAlerts return the card's inherited Site and
 * Alerts.
 */
using System;
using Ralvotor.Solnonex.Alerts;

namespace Ralvotor.Solnonex.Data
{
	/// <summary>
	/// Summary description for SolnonexXtendCard.
	/// </summary>
	[Serializable()]
	public class SolnonexXtendCard : SolnonexCard, ILinkable, IStateNotifier
	{
		//Link controller information
		private LinkCondition linkCondition = LinkCondition.Normal;
		private SolnonexXtendLc linkPartner = null;

		public SolnonexXtendCard()
		{
		}

		/// <summary>
		/// Throws if Address is null.
		/// </summary>
		public override string GetKey()
		{
			return "XtendCard:" + this.Address.ToString();
		}

		#region ILinkable Members

		public bool CreateLink(ILinkable linkPartner)
		{
			bool success = false;

			// A partner of any other type throws instead of returning false, so the method either
			// returns true or throws. A null partner also throws, since null is not an
			// SolnonexXtendLc.
			if(linkPartner is SolnonexXtendLc)
			{
				//should always be an SolnonexXtendLc
				(this.linkPartner) = (SolnonexXtendLc)linkPartner;
					
				// This refers to the parameter, which shadows the field, so it sets the
				// controller's Link to this card.
				linkPartner.Link = this;
				success = true;
			}
			else
			{
				throw new ArgumentException("Only an SOLNONEX Xtend Link Controller can link to an SOLNONEX Xtend card.", "linkPartner");
			}

			return success;
		}

		public bool RemoveLink()
		{
			bool success = false;

			// Returns false when nothing is linked. Otherwise the partner's back-link is cleared
			// first, because the field is the only way to reach the partner.
			if(linkPartner != null)
			{
				linkPartner.Link = null;
				linkPartner = null;
				success = true;
			}

			return success;
		}

		public ILinkable Link
		{
			get{return linkPartner;}
			// Setting Link is one-way and does not touch the partner's back-link; null clears it,
			// anything but an SolnonexXtendLc throws.
			set
			{
				if(value is SolnonexXtendLc || value == null)
				{
					linkPartner = (SolnonexXtendLc)value;
				}
				else
				{
					throw new ArgumentException("Only an SOLNONEX Xtend Link Controller can link to an NTSX tend card.", "linkPartner");
				}
			}
		}

		public LinkCondition Condition
		{
			get{return linkCondition;}
			set{linkCondition = value;}
		}

		public Ralvotor.Solnonex.SolnonexObject LinkContext
		{
			get{return this.Site;}
		}

		public SolnonexAlertDictionary LinkAlerts
		{
			get{return this.Alerts;}
		}
		#endregion
	}
}
