using System;

namespace Ralvotor.Solnonex.Communications.Events
{
	public enum SolnonexEventCatagories
	{
		CardAlarms,
		InterSiteCommunications
	}

	/// <summary>
	/// Something a site controller reports about a card, channel or link, handed to the
	/// SolnonexObject it concerns.
	/// </summary>
	[Serializable]
	public abstract class SolnonexEvent : ICloneable
	{
		private DateTime timeStamp = DateTime.Now;

		public SolnonexEvent()
		{}

		public DateTime TimeStamp
		{
			get{return timeStamp;}
			set{timeStamp = value;}
		}

		public abstract SolnonexEventCatagories Category { get; }

		public abstract string GetKey();

		public abstract object Clone();
	}
}
