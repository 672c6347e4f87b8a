using System;
using System.Text;
using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Solnonex.Data
{
	/// <summary>
	/// Holds one console card's settings, keyed and hashed by Address only.
	/// </summary>
	[Serializable]
    public class SolnonexACon : SolnonexCard
	{
		#region Non Trunked Station Configuration Variables
		private ushort consoleHSID;
		private ushort consolePortNumber;
		private ushort protocol;
		private ushort mobileHSID;
		private ushort passPortPrimaryGID;
		private ushort passPortGID;
		private ushort consoleMIN;
		private bool bIsFourWireHardwareType;
		private bool bIsELeadEnabled;							/* Madatory for addition command, optional for change command */
		private ushort mobileToConsoleLvl;						/* Madatory for addition command, optional for change command */
		private ushort consoleToMobileLvl;						/* Madatory for addition command, optional for change command */
		private ushort voxThreshold;							/* Madatory for addition command, optional for change command */
		private ushort voxTimer;								/* Madatory for addition command, optional for change command */
		private ushort txTimeout;								/* Madatory for addition command, optional for change command */
		private ushort supervisoryToneLvl;						/* Madatory for addition command, optional for change command */
		private ushort decodeLvl;								/* Madatory for addition command, optional for change command */
		private bool bIsErrorReportingEnabled;					/* Madatory for addition command, optional for change command */
		private ushort mcTitleBlock;
		private ushort ltrHomeRepeater;
		private ushort ltrGroup;
		private bool bIsSideToneEnabled;						/* Madatory for addition command, optional for change command */
		private bool bIsMLeadSupervisoryEnabled;				/* Madatory for addition command, optional for change command */
		private bool bIsRequireFTTone;							/* Madatory for addition command, optional for change command */
		private bool bEleadDenialEnabled;						/* Madatory for addition command, optional for change command */
		private ushort	eotTones;								/* Madatory for addition command, optional for change command */
		private bool bIsGroupingTonesEnabled;					/* Madatory for addition command, optional for change command */
		private ushort	audioDelay;								/* Madatory for addition command, optional for change command */
		#endregion Non Trunked Station Card Configuration Variables

		#region Public Properties
		public ushort ConsoleHSID
		{
			get{return consoleHSID;}
			set{consoleHSID = value;}
		}

		public ushort ConsolePortNumber
		{
			get{return consolePortNumber;}
			set{consolePortNumber = value;}
		}

		public ushort Protocol
		{
			get{return protocol;}
			set{protocol = value;}
		}

		public ushort MobileHSID
		{
			get{return mobileHSID;}
			set{mobileHSID = value;}
		}

		public ushort PassPortPrimaryGID
		{
			get{return passPortPrimaryGID;}
			set{passPortPrimaryGID = value;}
		}

		public ushort PassPortGID
		{
			get{return passPortGID;}
			set{passPortGID = value;}
		}

		public ushort ConsoleMIN
		{
			get{return consoleMIN;}
			set{consoleMIN = value;}
		}

		public bool IsFourWireHardwareType
		{
			get{return bIsFourWireHardwareType;}
			set{bIsFourWireHardwareType = value;}
		}

		public bool IsELeadEnabled
		{
			get{return bIsELeadEnabled;}
			set{bIsELeadEnabled = value;}
		}
		/*		Note: Madatory for addition command, optional for change command */
		public ushort MobileToConsoleLvl
		{
			get{return mobileToConsoleLvl;}
			set{mobileToConsoleLvl = value;}
		}
		/* 		Note: Madatory for addition command, optional for change command */
		public ushort ConsoleToMobileLvl
		{
			get{return consoleToMobileLvl;}
			set{consoleToMobileLvl = value;}
		}
		/*		Note: Madatory for addition command, optional for change command */
		public ushort VOXThreshold
		{
			get{return voxThreshold;}
			set{voxThreshold = value;}
		}
		/*		Note: Madatory for addition command, optional for change command */
		public ushort VOXTimer
		{
			get{return voxTimer;}
			set{voxTimer = value;}
		}
		/*		Note: Madatory for addition command, optional for change command */
		public ushort TXTimeout
		{
			get{return txTimeout;}
			set{txTimeout = value;}
		}
		/*		Note: Madatory for addition command, optional for change command */
		public ushort SupervisoryToneLvl
		{
			get{return supervisoryToneLvl;}
			set{supervisoryToneLvl = value;}
		}
		/*		Note: Madatory for addition command, optional for change command */
		public ushort DecodeLvl
		{
			get{return decodeLvl;}
			set{decodeLvl = value;}
		}
		/*		Note: Madatory for addition command, optional for change command */
		public bool IsErrorReportingEnabled
		{
			get{return bIsErrorReportingEnabled;}
			set{bIsErrorReportingEnabled = value;}
		}

		public ushort MCTitleBlock
		{
			get{return mcTitleBlock;}
			set{mcTitleBlock = value;}
		}

		public ushort LTRHomeRepeater
		{
			get{return ltrHomeRepeater;}
			set{ltrHomeRepeater = value;}
		}

		public ushort LTRGroup
		{
			get{return ltrGroup;}
			set{ltrGroup = value;}
		}
		/*		Note: Madatory for addition command, optional for change command */
		public bool IsSideToneEnabled
		{
			get{return bIsSideToneEnabled;}
			set{bIsSideToneEnabled = value;}
		}
		/*		Note: Madatory for addition command, optional for change command */
		public bool IsMLeadSupervisoryEnabled
		{
			get{return bIsMLeadSupervisoryEnabled;}
			set{bIsMLeadSupervisoryEnabled = value;}
		}
		/*		Note: Madatory for addition command, optional for change command */
		public bool IsRequireFTTone
		{
			get{return bIsRequireFTTone;}
			set{bIsRequireFTTone = value;}
		}
		/*		Note: Madatory for addition command, optional for change command */
		public bool IsELeadDenialEnabled
		{
			get{return bEleadDenialEnabled;}
			set{bEleadDenialEnabled = value;}
		}
		/*		Note: Madatory for addition command, optional for change command */
		public ushort EOTTones
		{
			get{return eotTones;}
			set{eotTones = value;}
		}
		/*		Note: Madatory for addition command, optional for change command */
		public ushort AudioDelay
		{
			get{return audioDelay;}
			set{audioDelay = value;}
		}
		/*		Note: Madatory for addition command, optional for change command */
		public bool IsGroupingTonesEnabled
		{
			get{return bIsGroupingTonesEnabled;}
			set{bIsGroupingTonesEnabled = value;}
		}
		#endregion Public Properties

		public SolnonexACon()
		{
			this.Type = CardTypes.AConCard;
		}

		public override string GetKey()
		{
			StringBuilder bld = new StringBuilder();
			// The type prefix keeps this key apart from the keys of other card types that share
			// the same Address.
			bld.Append("SolnonexACon:");
			bld.Append(Address.ToString());
			return (bld.ToString());
		}

		public override bool Equals(object obj)
		{
			if(obj == null)
				return(false);

			// An exact type match is required, so a subclass instance never equals an SolnonexACon even
			// with the same field values.
			if(this.GetType() != obj.GetType() )
				return(false);

			SolnonexACon card = obj as SolnonexACon;
			if(card != null)
			{
				// Address is compared first because GetHashCode uses only Address, so cards that
				// are equal here always share a hash code.
				if(!this.Address.Equals(card.Address) )
					return(false);
				if(!this.consoleHSID.Equals(card.ConsoleHSID) )
					return(false);
				if(!this.consolePortNumber.Equals(card.ConsolePortNumber) )
					return(false);
				if(!this.protocol.Equals(card.Protocol) )
					return(false);
				if(!this.mobileHSID.Equals(card.MobileHSID) )
					return(false);
				if(!this.passPortPrimaryGID.Equals(card.PassPortPrimaryGID) )
					return(false);
				if(!this.passPortGID.Equals(card.PassPortGID) )
					return(false);
				if(!this.consoleMIN.Equals(card.consoleMIN) )
					return(false);
				if(!this.bIsFourWireHardwareType.Equals(card.IsFourWireHardwareType))
					return(false);
				if(!this.bIsELeadEnabled.Equals(card.IsELeadEnabled) )
					return(false);
				if(!this.mobileToConsoleLvl.Equals(card.MobileToConsoleLvl) )
					return(false);
				if(!this.consoleToMobileLvl.Equals(card.ConsoleToMobileLvl) )
					return(false);
				if(!this.voxThreshold.Equals(card.VOXThreshold) )
					return(false);
				if(!this.voxTimer.Equals(card.VOXTimer) )
					return(false);
				if(!this.txTimeout.Equals(card.TXTimeout) )
					return(false);
				if(!this.supervisoryToneLvl.Equals(card.SupervisoryToneLvl) )
					return(false);
				if(!this.decodeLvl.Equals(card.DecodeLvl) )
					return(false);
				if(!this.bIsErrorReportingEnabled.Equals(card.IsErrorReportingEnabled) )
					return(false);
				if(!this.mcTitleBlock.Equals(card.MCTitleBlock) )
					return(false);
				if(!this.ltrHomeRepeater.Equals(card.LTRHomeRepeater) )
					return(false);
				if(!this.ltrGroup.Equals(card.LTRGroup) )
					return(false);
				if(!this.bIsSideToneEnabled.Equals(card.IsSideToneEnabled) )
					return(false);
				if(!this.bIsMLeadSupervisoryEnabled.Equals(card.IsMLeadSupervisoryEnabled) )
					return(false);
				if(!this.bIsRequireFTTone.Equals(card.IsRequireFTTone) )
					return(false);
				if(!this.bEleadDenialEnabled.Equals(card.IsELeadDenialEnabled) )
					return(false);
				if(!this.eotTones.Equals(card.EOTTones) )
					return(false);
				if(!this.audioDelay.Equals(card.AudioDelay) )
					return(false);
				if(!this.bIsGroupingTonesEnabled.Equals(card.IsGroupingTonesEnabled) )
					return(false);
			}
			else
				return(false);

			return(true);
		}

		public override int GetHashCode()
		{
			// Cards that differ only in their settings hash alike, so a lookup always falls
			// through to the full Equals check.
			return(Address.GetHashCode());
		}
	}
}
