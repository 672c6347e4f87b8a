/*
 * Holds the settings of a dual DSP I/O card as a serializable SolnonexCard. These are ushort
 * levels, timers and IDs, bool feature flags and two strings, each exposed through a plain
 * property. GetKey and GetHashCode take identity from the card address alone, while Equals
 * compares the address and then the settings. So two cards at one address with different settings
 * share a key and a hash but are not equal.
 */
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Dalbenia.Data
{
    /// <summary>
    /// Summary description for DALBENIADualDSPIO.
    /// </summary>
    /// 
    [System.Serializable]
    public class DalbeniaDualDSPIO : SolnonexCard 
    {
        public DalbeniaDualDSPIO()
        {
        }

        /// <summary>
        /// Builds the key from the address's string form only, so every card at the same address
        /// gets the same key.
        /// </summary>
        public override string GetKey()
        {
    
            try
            {
                System.Text.StringBuilder key = new System.Text.StringBuilder();

                key.Append(this.Address.ToString());     
                return key.ToString();   
            }
            catch(System.Exception e)
            {
                // Any failure is logged through ErrLg before it reaches the caller.
                ErrLg.Write(e.ToString());
                // A bare throw rethrows the caught exception with its original stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Returns true only when obj has exactly this runtime type and every compared setting
        /// matches. It returns false at the first mismatch, so the order of checks changes only how
        /// early it returns, not the result.
        /// </summary>
        public override bool Equals(object obj)
        {	
	
            try
            {
                // A null argument is unequal before any field is read.
                if (obj == null)
                    return false;
                // An exact type check, rather than an is test, means an instance of a subclass
                // never equals an instance of this class, in either direction.
                if (this.GetType() != obj.GetType())
                    return false;
                // After the exact type check the as cast cannot yield null for a non-null obj, so
                // the else branch below returns false only as a fallback.
                DalbeniaDualDSPIO testObj = obj as DalbeniaDualDSPIO;

                if (testObj != null)
                {
                    // The address is compared through its own Equals. If this card's Address is
                    // null, this call throws NullReferenceException, which the catch below logs
                    // and rethrows.
                    if(!(this.Address.Equals(testObj.Address)))
                        return false;

                    if(!(this.consoleHSID.Equals(testObj.ConsoleHSID)))
                        return false;
        
                    if(!(this.consolePortNumber.Equals(testObj.ConsolePortNumber)))
                        return false;

                    if(!(this.protocol.Equals(testObj.Protocol)))
                        return false;

                    if(!(this.mobileHSID.Equals(testObj.MobileHSID)))
                        return false;

                    if(!(this.passPortPrimaryGID.Equals(testObj.PassPortPrimaryGID)))
                        return false;

                    if(!(this.passPortGID.Equals(testObj.PassPortGID)))
                        return false;

                    // Reads the other card's private field directly, which C# allows between
                    // instances of the same class. It gives the same value as the ConsoleMIN
                    // property.
                    if(!(this.consoleMIN.Equals(testObj.consoleMIN)))
                        return false;

                    if (!(this.bIsFourWireHardwareType.Equals(testObj.IsFourWireHardwareType)))
                        return false;

                    if (!(this.bIsELeadEnabled.Equals(testObj.IsELeadEnabled)))
                        return false;
  
                    if(!(this.mobileToConsoleLvl.Equals(testObj.MobileToConsoleLvl)))
                        return false;

                    if(!(this.consoleToMobileLvl.Equals(testObj.ConsoleToMobileLvl)))
                        return false;

                    // mLeadDelay is compared like the older fields. If it was absent from the
                    // serialized data it holds 0, so two such cards still match here.
                    if (!(this.mLeadDelay.Equals(testObj.mLeadDelay)))
                        return false;

                    if(!(this.voxThreshold.Equals(testObj.VOXThreshold)))
                        return false;

                    if(!(this.voxTimer.Equals(testObj.VOXTimer)))
                        return false;   

                    if(!(this.txTimeout.Equals(testObj.TXTimeout)))
                        return false;

                    if(!(this.supervisoryToneLvl.Equals(testObj.SupervisoryToneLvl)))
                        return false;

                    if(!(this.decodeLvl.Equals(testObj.DecodeLvl)))
                        return false;

                    if (!(this.bIsErrorReportingEnabled.Equals(testObj.IsErrorReportingEnabled)))
                        return false;

                    if(!(this.mcTitleBlock.Equals(testObj.MCTitleBlock)))
                        return false;

                    if(!(this.ltrHomeRepeater.Equals(testObj.LTRHomeRepeater)))
                        return false;     
        
                    if(!(this.ltrGroup.Equals(testObj.LTRGroup)))
                        return false;

                    if (!(this.bIsSideToneEnabled.Equals(testObj.IsSideToneEnabled)))
                        return false;

                    if (!(this.bIsMLeadSupervisoryEnabled.Equals(testObj.IsMLeadSupervisoryEnabled)))
                        return false;

                    if (!(this.bIsRequireFTTone.Equals(testObj.IsRequireFTTone)))
                        return false;

                    if (!(this.bEleadDenialEnabled.Equals(testObj.IsELeadDenialEnabled)))
                        return false;
        
                    if(!(this.eotTones.Equals(testObj.EOTTones)))
                        return false;

                    if (!(this.bIsGroupingTonesEnabled.Equals(testObj.IsGroupingTonesEnabled)))
                        return false;

                    if(!(this.audioDelay.Equals(testObj.AudioDelay)))
                        return false;

                    // Manual Dialing Parameters
                    if (!(this.dtmfInterDigitDelay.Equals(testObj.DTMFInterDigitDelay)))
                        return false;

                    // Manual Dialing Parameters
                    if (!(this.dtmfDebounce.Equals(testObj.DTMFDebounce)))
                        return false;

                    // Network Link 
                    if (this.linkName != null && testObj.LinkName != null)
                    {
                        // Both names are non-null here and are compared by value. In the else
                        // branch at least one is null, so the pair matches only when both are
                        // null, and a null name never equals an empty one.
                        if (!(this.linkName.Equals(testObj.LinkName)))
                            return false;
                    }
                    else if (this.linkName != testObj.LinkName)
                        return false;

                    // Read through the property on the other card and through the field on this
                    // one; both refer to the same stored value.
                    if (!(this.bIsInUse.Equals(testObj.IsInUse)))
                        return false;

                    if (!(this.bIsAlertFleet.Equals(testObj.bIsAlertFleet)))
                        return false;

                    
                    // TMon Resource
                    if (this.resourceName != null && testObj.ResourceName != null)
                    {
                        // Unlike LinkName, resource names are compared only when both are
                        // non-null. If either is null this check passes, so a null resource name
                        // matches any name.
                        if (!(this.resourceName.Equals(testObj.ResourceName)))
                            return false;
                    }
                 }
                else 
                    return false;
                             
                // Reached only when every check above found a match.
                return true;
            }
            catch(System.Exception e)
            {
                ErrLg.Write(e.ToString());
                throw;
            }

        }
    
        /// <summary>
        /// Hashes the address only, the same value GetKey is built from. Cards that are equal
        /// always share an address, so they always share a hash, as Equals and GetHashCode require.
        /// </summary>
        public override int GetHashCode() 
        {
            return this.Address.GetHashCode();
        }

        /// <summary>
        /// None of the fields from here through audioDelay carries an OptionalField marker, so a
        /// serialization formatter treats them as required in the stream.
        /// </summary>
        private ushort consoleHSID;
        private ushort consolePortNumber;
        private ushort protocol;
        private ushort mobileHSID;
        private ushort passPortPrimaryGID;
        private ushort passPortGID;     
        private ushort consoleMIN;
        private bool bIsFourWireHardwareType;
        private bool bIsELeadEnabled;
        private ushort mobileToConsoleLvl;
        private ushort consoleToMobileLvl;
        private ushort voxThreshold;
        private ushort voxTimer;
        private ushort txTimeout;
        private ushort supervisoryToneLvl;
        private ushort decodeLvl;
        private bool bIsErrorReportingEnabled;
        private ushort mcTitleBlock;
        private ushort ltrHomeRepeater;
        private ushort ltrGroup;
        private bool bIsSideToneEnabled;
        private bool bIsMLeadSupervisoryEnabled;
        private bool bIsRequireFTTone;
        private bool bEleadDenialEnabled;
        private ushort eotTones;
        private bool bIsGroupingTonesEnabled;
        private ushort audioDelay;        
        /// <summary>
        /// OptionalField lets data that lacks this field still deserialize. VersionAdded 3 marks it
        /// as newer than the version 2 fields below, and the initializer of 0 equals the ushort
        /// default.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 3)]
        private ushort mLeadDelay = 0;
        /// <summary>
        /// The version 2 fields below can likewise be missing from data written before they were
        /// added, and then keep type defaults.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private ushort dtmfInterDigitDelay;
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private ushort dtmfDebounce;
        /// <summary>
        /// Starts as an empty string, but the setter accepts null, and Equals handles null
        /// separately.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private string linkName ="";
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private bool bIsAlertFleet;
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private bool bIsInUse;
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private string resourceName ="";

        public ushort ConsoleHSID
        {
            get { return consoleHSID; }
            set { consoleHSID = value; }
        }

        public ushort ConsolePortNumber
        {
            get { return consolePortNumber; }
            set { consolePortNumber = value; }
        }

        public ushort Protocol
        {
            get { return protocol; }
            set { protocol = value; }
        }

        public ushort MobileHSID
        {
            get { return mobileHSID; }
            set { mobileHSID = value; }
        }

        public ushort PassPortPrimaryGID
        {
            get { return passPortPrimaryGID; }
            set { passPortPrimaryGID = value; }
        }

        public ushort PassPortGID
        {
            get { return passPortGID; }
            set { passPortGID = value; }
        }

        public ushort ConsoleMIN
        {
            get { return consoleMIN; }
            set { consoleMIN = value; }
        }

        public bool IsFourWireHardwareType
        {
            get { return bIsFourWireHardwareType; }
            set { bIsFourWireHardwareType = value; }
        }

        public bool IsELeadEnabled
        {
            get { return bIsELeadEnabled; }
            set { bIsELeadEnabled = value; }
        }

        public ushort MobileToConsoleLvl
        {
            get { return mobileToConsoleLvl; }
            set { mobileToConsoleLvl = value; }
        }

        public ushort ConsoleToMobileLvl
        {
            get { return consoleToMobileLvl; }
            set { consoleToMobileLvl = value; }
        }

        public ushort MLeadDelay
        {
            get { return mLeadDelay; }
            set { mLeadDelay = value; }
        }

        public ushort VOXThreshold
        {
            get { return voxThreshold; }
            set { voxThreshold = value; }
        }

        public ushort VOXTimer
        {
            get { return voxTimer; }
            set { voxTimer = value; }
        }

        public ushort TXTimeout
        {
            get { return txTimeout; }
            set { txTimeout = value; }
        }

        public ushort SupervisoryToneLvl
        {
            get { return supervisoryToneLvl; }
            set { supervisoryToneLvl = value; }
        }

        public ushort DecodeLvl
        {
            get { return decodeLvl; }
            set { decodeLvl = value; }
        }

        public bool IsErrorReportingEnabled
        {
            get { return bIsErrorReportingEnabled; }
            set { bIsErrorReportingEnabled = value; }
        }

        public ushort MCTitleBlock
        {
            get { return mcTitleBlock; }
            set { mcTitleBlock = value; }
        }

        public ushort LTRHomeRepeater
        {
            get { return ltrHomeRepeater; }
            set { ltrHomeRepeater = value; }
        }

        public ushort LTRGroup
        {
            get { return ltrGroup; }
            set { ltrGroup = value; }
        }

        public bool IsSideToneEnabled
        {
            get { return bIsSideToneEnabled; }
            set { bIsSideToneEnabled = value; }
        }

        public bool IsMLeadSupervisoryEnabled
        {
            get { return bIsMLeadSupervisoryEnabled; }
            set { bIsMLeadSupervisoryEnabled = value; }
        }

        public bool IsRequireFTTone
        {
            get { return bIsRequireFTTone; }
            set { bIsRequireFTTone = value; }
        }

        public bool IsELeadDenialEnabled
        {
            get { return bEleadDenialEnabled; }
            set { bEleadDenialEnabled = value; }
        }

        public ushort EOTTones
        {
            get { return eotTones; }
            set { eotTones = value; }
        }

        public bool IsGroupingTonesEnabled
        {
            get { return bIsGroupingTonesEnabled; }
            set { bIsGroupingTonesEnabled = value; }
        }

        public ushort AudioDelay
        {
            get { return audioDelay; }
            set { audioDelay = value; }
        }

        public ushort DTMFInterDigitDelay
        {
            get { return dtmfInterDigitDelay; }
            set { dtmfInterDigitDelay = value; }
        }

        public ushort DTMFDebounce
        {
            get { return dtmfDebounce; }
            set { dtmfDebounce = value; }
        }

        /// <summary>
        /// Accepts null; Equals treats null as equal only to null.
        /// </summary>
        public string LinkName
        {
            get { return linkName; }
            set { linkName = value; }
        }

        public bool IsAlertFleet
        {
            get { return bIsAlertFleet; }
            set { bIsAlertFleet = value; }
        }

        public bool IsInUse
        {
            get { return bIsInUse; }
            set { bIsInUse = value; }
        }

        /// <summary>
        /// Accepts null; Equals skips the comparison when either side is null.
        /// </summary>
        public string ResourceName
        {
            get { return resourceName; }
            set { resourceName = value; }
        }
    }
}
