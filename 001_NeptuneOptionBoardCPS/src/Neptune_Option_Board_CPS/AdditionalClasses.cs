using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Neptune_Option_Board_CPS
{
    #region Additional classes.

    #region Scan Properties Panel Classes

    /// <summary>
    /// Bound to the scan properties panel. Cloned shallowly because it holds only a string and a
    /// byte.
    /// </summary>
    [Serializable]
    public class availableScan : ICloneable
    {
        private string groupName;
        private byte knobPosition;

        public string GroupName
        {
            get { return this.groupName; }
            set { this.groupName = value; }
        }

        public byte KnobPosition
        {
            get { return this.knobPosition; }
            set { this.knobPosition = value; }
        }

        public object Clone()
        {
            // A shallow copy is enough because both fields are a string and a byte.
            return this.MemberwiseClone();
        }
    }

    [Serializable]
    public class memberScan : ICloneable
    {
        private string groupName;
        private byte knobPosition;

        public string GroupName
        {
            get { return this.groupName; }
            set { this.groupName = value; }
        }

        public byte KnobPosition
        {
            get { return this.knobPosition; }
            set { this.knobPosition = value; }
        }

        public object Clone()
        {
            // A shallow copy is enough because both fields are a string and a byte.
            return this.MemberwiseClone();
        }
    }

    #endregion

    #region Zone Scan List Classes


#region Zones ScanList Class
    /// <summary>
    /// Holds one scan-list knob position. Zone.ScanList keeps these with no size check.
    /// </summary>
    [Serializable]
    public class ScanKnobAssignment : ICloneable
    {
        private byte scanKnobPosition;

        public byte ScanKnobPosition
        {
            get { return this.scanKnobPosition; }
            set { this.scanKnobPosition = value; }
        }

        public object Clone()
        {
            // The single byte field makes a shallow copy a full copy.
            return this.MemberwiseClone();
        }
    }
    #endregion


    #endregion

    #region Zone Contacts Class

    /// <summary>
    /// Represents a contact.
    /// </summary>
    [Serializable]
    public class Contact : IComparable<Contact>, ICloneable
    {
        /// <summary>
        /// Ring Style is required for Talking Groups and RxGroups, but is optional for Private Calls.
        /// </summary>
        public const ushort RING_STYLE_TONE_NO_STYLE = 254;
        /// <summary>
        /// The default ring style is the same value as "Tone - No Style".
        /// </summary>
        public const ushort DEFAULT_RING_STYLE = RING_STYLE_TONE_NO_STYLE;

        /// <summary>
        /// The stored call types, in the order of Form1.callTypeText.
        /// </summary>
        public enum Type
        {
            GROUP_CALL = 0,
            PRIVATE_CALL = 1,
            MULTI_GROUP_CALL = 2,
            DISPATCH_CALL = 3,
            SITE_ALL_CALL_VOICE = 4,
            SITE_ALL_CALL_TEXT = 5
        }

        /// <summary>
        /// Where this contact falls in the sorted contact list.
        /// </summary>
        private int contactIndex;
        
        /// <summary>
        /// This contact's alias.
        /// </summary>
        private string contactName;

        /// <summary>
        /// This contact's call ID, which is assigned as part of the RF subsystem.  Call IDs must be unique for each contact.
        /// </summary>
        private uint callId;

        /// <summary>
        /// 1 = Group
        /// 5 = Private
        /// </summary>
        private ushort callType;

        /// <summary>
        /// Index of the desired ringing style or "Tone - No Style" (254); required
        /// for talking groups and RxGroups. Optional for private calls to a single
        /// unit. Do not modify unless directed.
        /// </summary>
        private ushort ringStyle;

        /// <summary>
        /// Checked: When a call is received from this contact, a short tone is
        /// played. Only valid when the call type is 1 (Talking Group or RxGroup).
        /// </summary>
        private bool callReceiveTone;

        public int ContactIndex
        {
            get { return this.contactIndex; }
            set { this.contactIndex = value; }
        }

        public string ContactName 
        {
            get { return this.contactName; }
            set { this.contactName = value; }
        }

        public uint CallId 
        {
            get { return this.callId; }
            set { this.callId = value; }
        }

        public ushort CallType
        {
            get { return this.callType; }
            set { this.callType = value; }
        }

        public ushort RingStyle
        {
            get { return this.ringStyle; }
            set { this.ringStyle = value; }
        }

        public bool CallReceiveTone
        {
            get { return this.callReceiveTone; }
            set { this.callReceiveTone = value; }
        }

        /// <summary>
        /// The parameterless constructor leaves contactName null, CallId 0, CallType 0 and
        /// RingStyle 0, not DEFAULT_RING_STYLE. Name lookups and sorting throw on a null name.
        /// </summary>
        public Contact()
        {

        }        

        public Contact(string alias, ushort type, bool rcvTone)
        {
            ContactName = alias;
            // New contacts start with call ID 1. Callers must assign a unique ID, because
            // GetContact(uint) returns only the first contact with a given ID.
            CallId = 1;
            CallType = type;
            // The constant 254 is the "Tone - No Style" value used for talking groups and
            // RxGroups.
            RingStyle = Contact.RING_STYLE_TONE_NO_STYLE;
            CallReceiveTone = rcvTone;
        }

        /// <summary>
        /// Contact comparer.
        /// </summary>
        /// <param name="other">Contact being sorted against.</param>
        /// <returns>The relative order of the two contact names.</returns>
        public int CompareTo(Contact other)
        {
            // Ordinal behaviour is not used. string.CompareTo is culture-sensitive, so the order
            // can differ between machines with different cultures. Throws when this contact's name
            // is null. A null other name sorts first.
            return this.contactName.CompareTo(other.contactName);
        }

        /// <summary>
        /// Utility function for deep copying.
        /// </summary>
        /// <returns></returns>
        public Object Clone()
        {
            // A shallow copy is enough because every field is a value type or an immutable string.
            return this.MemberwiseClone();
        }
    }

    #endregion

 

    #region Zone Class

    /// <summary>
    /// Represents a zone.
    /// </summary>
    [Serializable]
    public class Zone : IComparable<Zone>, ICloneable
    {
        /// <summary>
        /// The size of the knobAssignments array. KnobAssignment(...) relies on positions 1 to this
        /// value.
        /// </summary>
        private const int MAX_KNOB_POSITIONS = 16;
        /// <summary>
        /// Not checked anywhere in this class. Contacts is exposed as a mutable list.
        /// </summary>
        private const int MAX_CONTACTS = 50;

        /// <summary>
        /// Where this zone lies in the zone list.
        /// </summary>
        private byte zoneIndex;

        /// <summary>
        /// Identifies which preferred site is active, based on the traffic channel. Valid
        /// values are 0 to 4. See "Roaming" for more information about configuring
        /// this value.
        /// </summary>
        private byte preferredSiteId;

        /// <summary>
        /// Checked: Makes the preferred site the site where the last voice transaction
        /// occurred. Any prior preferred site selections are ignored.
        /// Unchecked: Makes the preferred site the site specified by the Preferred Site
        /// Id setting in this tab.
        /// </summary>
        private bool preferLastRegistered;

        /// <summary>
        /// Checked: Disables the delays configured with the fields in the Roaming area
        /// when deregistering from a site. This allows roaming to occur once the signal
        /// level from the current site falls below the RSSI Minimum for the zone.
        /// Unchecked: Does not disable the delays configured with the fields in the
        /// Roaming area and requires the radio to be below the RSSI Minimum for the
        /// period specified by the RSSI Roam Delay Time prior to deregistering.
        /// </summary>
        private bool disableRoam;

        /// <summary>
        /// Lists contacts configured within this zone.  Maximumn of 50 contacts per zone.
        /// </summary>
        private List<Contact> contacts = new  List<Contact>();

        /// <summary>
        /// Provides 16 knob assignment positions. Knob assignments can be defined for
        /// these positions.  16 maximum per zone.
        /// </summary>
        private KnobAssignment[] knobAssignments = new KnobAssignment[MAX_KNOB_POSITIONS];

        /// <summary>
        /// Lists contacts configured within this zone in alphabetical order.
        /// </summary>
        private List<Contact> sortedContacts = new List<Contact>();

        /// <summary>
        /// Scans list knob assignments, 16 maximum per zone.
        /// </summary>
        private List<ScanKnobAssignment> scanList = new List<ScanKnobAssignment>();

        /// <summary>
        /// Contains available Registration Groups, 16 maximum per zone.
        /// </summary>
        private List<availableScan> available = new List<availableScan>();

        /// <summary>
        /// Number of milliseconds to wait before roaming after receiving a control
        /// station message that signal roam is needed. Use a higher setting to avoid
        /// having the radio roam from a site if it is rejected.
        /// </summary>
        private ushort csbkRoamDelayTime;

        /// <summary>
        /// Number of seconds to wait before roaming after the signal level falls below
        /// the RSSI Minimum.
        /// </summary>
        private ushort rssiRoamDelayTime;

        /// <summary>
        /// Number of seconds to attempt reacquiring a site after exceeding a site access
        /// timer. This value must be at least 30 seconds greater than the longest control
        /// channel time in the system. Change the 30 second default only to
        /// accommodate unusually long control channel times.
        /// </summary>
        private ushort reacquireTime;

        /// <summary>
        /// Minimum signal level, in dBm, required to perform a roam. Signal levels lower
        /// than this for a configurable period of time (RSSI Roam Delay Time) must
        /// occur before performing a roam.
        /// </summary>
        private int rssiMinimum;

        /// <summary>
        /// Preferred signal level, in dBm, since the last roam.
        /// </summary>
        private int rssiPreferred;

        /// <summary>
        /// The zone name.
        /// </summary>
        private string zoneAlias;

        /// <summary>
        /// Number of minutes to wait before returning to the preferred site.
        /// NOTE: The wait period may take up to five seconds longer than the specified
        /// dwell time.
        /// </summary>
        private ushort roamDwellTime;

        /// <summary>
        /// Amount of time before the system automatically ends a private or group call,
        /// if the user holds the push-to-talk (PTT) button (transmitting) for
        /// longer than the specified time.
        /// </summary>
        private ushort pttTimeoutTime;

        /// <summary>
        /// Number of seconds (20-255) to wait while sending a base station inhibit (BSI)
        /// signal and while receiving a BSI acknowledgement or negative BSI
        /// acknowledgement from the base station.
        /// </summary>
        private byte bsiWaitTime;

        /// <summary>
        /// Number of seconds (10-255) to wait while an unconfirmed file transfer is under
        /// way.
        /// Refer to the Unconfirmed File Transfer Dwell Time field for more information
        /// about dwell time while transferring file data.
        /// </summary>
        private byte unconfirmedFileXferDwellTime;

        /// <summary>
        /// Number of seconds to wait (10-255) before performing another attempt to
        /// start a file transfer.
        /// Refer to the Maximum Number of DATA Transmit Attempts field for more
        /// information about attempts to transfer file data.
        /// </summary>
        private byte fileTransferAttemptIntervalTime;

        /// <summary>
        /// Amount of time the radio stays in remote monitor mode (10-255).
        /// </summary>
        private byte remoteMonitorDurationTime;

        /// <summary>
        /// Checked: Enables over-the-air file transfers.
        /// Unchecked: Disables over-the-air file transfers.
        /// </summary>
        private bool enableOtaFileTransfer;

        /// <summary>
        /// Checked: Updates codeplug data after an over-the-air file transfer
        /// is completed.
        /// Unchecked: Does not update codeplug data after an over-the-air file
        /// transfer is completed.
        /// </summary>
        private bool otaUpdateOnCompletion;

        /// <summary>
        /// Checked: Configures the radio to use high power when transmitting.
        /// Unchecked: Configures the radio to use low power when transmitting.
        /// </summary>
        private bool highPower;

        /// <summary>
        /// Configures the type of emergency to be used (None, Regular, or Numeric).
        /// </summary>
        private byte erType;

        /// <summary>
        /// Configures the mode of emergency to be used (Silent or Loud).
        /// </summary>
        private byte erMode;

        /// <summary>
        /// Selects the registration group to revert to after alarm mode is exited.
        /// </summary>
        private byte erRevertGroup;

        /// <summary>
        /// Stores the number of ERE's to be transmitted at power up. If the number is '0' this field is disabled.
        /// </summary>
        private byte erAttempts;

        /// <summary>
        /// Selects the hot microphone duration to use when the emergency system establishes a group call.  This is valid only if HMIC is enabled to be active in AIME mode.
        /// </summary>
        private byte erHotMicDuration;

        /// <summary>
        /// Checked: After the radio sends the emergency signal, the radio returns to
        /// receive mode and you can hear the remote party speak while the remote rigs
        /// remote monitor is active.
        /// Unchecked: After the radio sends the emergency signal, the radio stays in
        /// transmit mode while the remote rigs remote monitor is active.
        /// </summary>
        private bool erAlertTone;

        /// <summary>
        /// Checked: No groups are called back after receiving an emergency group
        /// call.
        /// Unchecked: The radio sequentially calls back the four groups configured
        /// for this zone after receiving a base groups voice call.
        /// </summary>
        private bool erCallIndication;

        public byte ZoneIndex
        {
            get { return this.zoneIndex; }
            set { this.zoneIndex = value; }
        }

        public byte PreferredSiteId
        {
            get { return this.preferredSiteId; }
            set { this.preferredSiteId = value; }
        }

        public bool PreferLastRegistered
        {
            get { return this.preferLastRegistered; }
            set { this.preferLastRegistered = value; }
        }

        public bool DisableRoam
        {
            get { return this.disableRoam; }
            set { this.disableRoam = value; }
        }

        /// <summary>
        /// Number of contacts configured within this zone.
        /// </summary>
        public byte ContactCount
        {
            // The cast to byte wraps above 255. For example, 256 contacts would report 0.
            // MAX_CONTACTS (50) is not enforced by Add on the exposed list.
            get { return (byte) contacts.Count; }
        }

        public Contact GetSortedContact(String name)
        {
            // When no name matches, a new blank Contact is returned rather than null. Callers
            // cannot tell "not found" from a real contact by a null check. The blank one has a
            // null ContactName and a CallId of 0.
            Contact contact = new Contact();
            foreach (Contact c in SortedContacts)
            {
                // Throws NullReferenceException if name is null, or if any listed contact has a
                // null ContactName. The first match in sorted order wins when names are
                // duplicated.
                if (c.ContactName.TrimEnd(nulls) == name.TrimEnd(nulls))
                {
                    contact = c;
                    break;
                }
            }
            return contact;
        }

        public Contact GetContact(String name)
        {
            Contact contact = new Contact();
            foreach (Contact c in Contacts)
            {
                // Searches the unsorted list, so among duplicate names the one added first wins.
                // The null rules are the same as in GetSortedContact.
                if (c.ContactName.TrimEnd(nulls) == name.TrimEnd(nulls))
                {
                    contact = c;
                    break;
                }
            }
            return contact;
        }

        public Contact GetContact(UInt32 callId)
        {
            // A blank Contact with CallId 0 is returned when nothing matches. A search for callId
            // 0 also returns a blank contact if no contact has that ID.
            Contact contact = new Contact();
            foreach (Contact c in Contacts)
            {
                // Call IDs are meant to be unique, but this is not enforced here. Only the first
                // contact with the ID is returned.
                if (c.CallId == callId)
                {
                    contact = c;
                    break;
                }
            }
            return contact;
        }

        public List<Contact> Contacts
        {
            get { return this.contacts; }
        }

        public KnobAssignment[] KnobAssignments
        {
            get { return this.knobAssignments; }
        }

        /// <summary>
        /// Lists contacts configured within this zone in alphabetical order.
        /// </summary>
        public List<Contact> SortedContacts
        {
            get { return this.sortedContacts; }
        }

        public List<ScanKnobAssignment> ScanList
        {
            get { return this.scanList; }
        }

        public List<availableScan> AvailableScan
        {
            get { return this.available; }
        }

        /// <summary>
        /// Number of milliseconds to wait before roaming after receiving a control
        /// station message that signal roam is needed. Use a higher setting to avoid
        /// having the radio roam from a site if it is rejected.
        /// </summary>
        public ushort CsbkRoamDelayTime
        {
            get { return this.csbkRoamDelayTime; }
            set { this.csbkRoamDelayTime = value; }
        }

        /// <summary>
        /// Number of seconds to wait before roaming after the signal level falls below
        /// the RSSI Minimum (RSSI_MIN).
        /// </summary>
        public ushort RssiRoamDelayTime
        {
            get { return this.rssiRoamDelayTime; }
            set { this.rssiRoamDelayTime = value; }
        }

        /// <summary>
        /// Number of seconds to attempt reacquiring a site after exceeding a site access
        /// timer. This value must be at least 30 seconds greater than the longest control
        /// channel time in the system. Change the 30 second default only to
        /// accommodate unusually long control channel times.
        /// </summary>
        public ushort ReacquireTime
        {
            get { return this.reacquireTime; }
            set { this.reacquireTime = value; }
        }

        /// <summary>
        /// Minimum signal level, in dBm, required to perform a roam. Signal levels lower
        /// than this for a configurable period of time (RSSI Roam Delay Time) must
        /// occur before performing a roam.
        /// </summary>
        public int RssiMinimum
        {
            get { return this.rssiMinimum; }
            set { this.rssiMinimum = value; }
        }

        /// <summary>
        /// Preferred signal level, in dBm, since the last roam.
        /// </summary>
        public int RssiPreferred
        {
            get { return this.rssiPreferred; }
            set { this.rssiPreferred = value; }
        }

        public string ZoneAlias
        {
            get { return this.zoneAlias; }
            set { this.zoneAlias = value; }
        }

        /// <summary>
        /// Number of minutes to wait before returning to the preferred site.
        /// </summary>
        public ushort RoamDwellTime
        {
            get { return this.roamDwellTime; }
            set { this.roamDwellTime = value; }
        }

        /// <summary>
        /// Amount of time before the system automatically ends a private or group call,
        /// if the user holds the push-to-talk (PTT) button (transmitting) for
        /// longer than the specified time. Available settings are 0 (no time out) to 280
        /// seconds. If you select 0, one-minute intervals are available in the drop-down
        /// list. Otherwise, 15-second intervals are available.
        /// </summary>
        public ushort PttTimeoutTime
        {
            get { return this.pttTimeoutTime; }
            set { this.pttTimeoutTime = value; }
        }

        public byte BsiWaitTime
        {
            get { return this.bsiWaitTime; }
            set { this.bsiWaitTime = value; }
        }

        public byte UnconfirmedFileXferDwellTime
        {
            get { return this.unconfirmedFileXferDwellTime; }
            set { this.unconfirmedFileXferDwellTime = value; }
        }

        public byte FileTransferAttemptIntervalTime
        {
            get { return this.fileTransferAttemptIntervalTime; }
            set { this.fileTransferAttemptIntervalTime = value; }
        }

        public byte RemoteMonitorDurationTime
        {
            get { return this.remoteMonitorDurationTime; }
            set { this.remoteMonitorDurationTime = value; }
        }

        /// <summary>
        /// Checked: Enables over-the-air file transfers.
        /// Unchecked: Disables over-the-air file transfers.
        /// </summary>
        public bool EnableOtaFileTransfer
        {
            get { return this.enableOtaFileTransfer; }
            set { this.enableOtaFileTransfer = value; }
        }

        /// <summary>
        /// Checked: Updates codeplug data after an over-the-air file transfer
        /// is completed.
        /// Unchecked: Does not update codeplug data after an over-the-air file
        /// transfer is completed.
        /// </summary>
        public bool OtaUpdateOnCompletion
        {
            get { return this.otaUpdateOnCompletion; }
            set { this.otaUpdateOnCompletion = value; }
        }

        public bool HighPower
        {
            get { return this.highPower; }
            set { this.highPower = value; }
        }

        public byte EmergencyType
        {
            get { return this.erType; }
            set { this.erType = value; }
        }

        public byte EmergencyMode
        {
            get { return this.erMode; }
            set { this.erMode = value; }
        }

        public byte EmergencyRevertGroup
        {
            get { return this.erRevertGroup; }
            set { this.erRevertGroup = value; }
        }

        public byte EmergencyAttempts
        {
            get { return this.erAttempts; }
            set { this.erAttempts = value; }
        }

        public byte EmergencyHotMicDuration
        {
            get { return this.erHotMicDuration; }
            set { this.erHotMicDuration = value; }
        }

        public bool EmergencyAlertTone
        {
            get { return this.erAlertTone; }
            set { this.erAlertTone = value; }
        }

        public bool EmergencyCallIndication
        {
            get { return this.erCallIndication; }
            set { this.erCallIndication = value; }
        }


        /// <summary>
        /// A one-element char array holds the NUL character ('\0'). TrimEnd(nulls) therefore strips
        /// only trailing NULs, which lets names padded to a fixed length match names that are not
        /// padded. Spaces are not trimmed.
        /// </summary>
        char[] nulls = new char[1];

        public Zone()
        {
            // Every new zone gets the same alias. Zones are sorted by alias, so equal names give
            // an arbitrary relative order until they are renamed.
            ZoneAlias = "Zone1";
            PreferredSiteId = 1;
            PreferLastRegistered = true;
            DisableRoam = false;
            EnableOtaFileTransfer = false;
            OtaUpdateOnCompletion = false;
            HighPower = true;
            // Defaults by unit: 1200 ms for the CSBK roam delay, 240 minutes of roam dwell, 30 s
            // reacquire (the documented minimum margin), and a 60 s PTT timeout.
            CsbkRoamDelayTime = 1200;
            RoamDwellTime = 240;
            ReacquireTime = 30;
            PttTimeoutTime = (ushort)(60);
            // 20 s BSI wait and 10 remote-monitor time are the lower ends of their documented
            // ranges, 20 to 255 and 10 to 255.
            BsiWaitTime = 20;
            RemoteMonitorDurationTime = 10;
            UnconfirmedFileXferDwellTime = 30;
            FileTransferAttemptIntervalTime = 20;
            RssiRoamDelayTime = 10;
            // Preferred must sit above minimum for the roam thresholds to make sense: -100 dBm is
            // 10 dB stronger than -110 dBm.
            RssiPreferred = -100;
            RssiMinimum = -110;
            // Fill every knob slot with an empty assignment so that KnobAssignment(...) can set
            // fields without a null check. A new array holds only nulls.
            for (int i = 0; i < MAX_KNOB_POSITIONS; i++)
            {
                KnobAssignment knobAssignment = new KnobAssignment();
                KnobAssignments[i] = knobAssignment;
            }
            EmergencyType = 0;
            EmergencyMode = 0;
            EmergencyRevertGroup = 0;
            // At 20 attempts, an ERE is sent 20 times at power up. 0 would disable it.
            EmergencyAttempts = 20;
            EmergencyHotMicDuration = 10;
            EmergencyAlertTone = false;
            EmergencyCallIndication = false;
        }

        /// <summary>
        /// Sorts the contact list by name.  Clears out any previous contact lists
        /// and adds a new one sorted by name.
        /// </summary>
        public void SortContacts()
        {
            // SortedContacts is a separate list rebuilt from Contacts. It goes stale whenever
            // Contacts changes, until this method runs again. It holds the same Contact objects,
            // not copies, so edits to a contact show in both lists.
            this.sortedContacts.Clear();
            foreach (Contact c in Contacts)
            {
                this.sortedContacts.Add(c);
            }
            // List.Sort uses Contact.CompareTo, which orders by name. A null name throws, and the
            // sort is not stable for equal names.
            this.sortedContacts.Sort();
        }

        /// <summary>
        /// Sets the knob assignment.  Knob assignments are traditionally set through
        /// the option board, but the option board uses the zone he same structure to 
        /// communicate the knob assignments to the radio, therefore the two are the same.
        /// </summary>
        /// <param name="knobPosition"></param>
        /// <param name="contactName"></param>
        /// <param name="contactCallId"></param>
        /// <param name="contactCallType"></param>
        /// <param name="regGroupName"></param>
        /// <param name="regGroupCallId"></param>
        /// <param name="regGroupCallType"></param>
        /// <param name="rxOnly"></param>
        public void KnobAssignment(byte knobPosition, string contactName, uint contactCallId, uint contactCallType, string regGroupName, uint regGroupCallId, int regGroupCallType, bool rxOnly)
        {
            // knobPosition is 1-based, so positions 1 to 16 map to slots 0 to 15. A position of 0
            // or above 16 throws IndexOutOfRangeException. The slot must already hold an object,
            // which the constructor guarantees for all 16 slots.
            this.knobAssignments[knobPosition - 1].KnobPosition = knobPosition;
            this.knobAssignments[knobPosition - 1].ContactName = contactName;
            this.knobAssignments[knobPosition - 1].ContactCallId = contactCallId;
            this.knobAssignments[knobPosition - 1].ContactCallType = contactCallType;
            this.knobAssignments[knobPosition - 1].RegistrationGroupName = regGroupName;
            this.knobAssignments[knobPosition - 1].RegistrationGroupCallId = regGroupCallId;
            // regGroupCallType is an int and is stored as uint without a range check. A negative
            // value wraps to a large number, for example -1 becomes 4294967295.
            this.knobAssignments[knobPosition - 1].RegistrationGroupCallType = (uint)regGroupCallType;
            this.knobAssignments[knobPosition - 1].RxOnly = rxOnly;

        }

        /// <summary>
        /// Zone name comparer.
        /// </summary>
        /// <param name="other">Zone being sorted against.</param>
        /// <returns>The relative order of the two zone names.</returns>
        public int CompareTo(Zone other)
        {
            // Culture-sensitive name comparison, as in Contact.CompareTo. Throws if this zone's
            // alias is null.
            return this.zoneAlias.CompareTo(other.zoneAlias);
        }

        /// <summary>
        /// Utility function for deep copying.
        /// </summary>
        /// <returns></returns>
        public Object Clone()
        {
            // Deep copy by a round trip through DataContractSerializer, so the copy shares no
            // lists, arrays or contacts with this zone. Serialization walks the whole graph:
            // contacts, sorted contacts, knob assignments, scan list and registration groups. Any
            // new field must be serializable by this serializer or Clone will throw. The fifth
            // argument turns on object-reference preservation. Without it, a contact held by both
            // Contacts and SortedContacts would come back as two separate objects, and edits made
            // through one list would no longer show in the other.
            System.Runtime.Serialization.DataContractSerializer serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(Zone), null, int.MaxValue, false, true, null);
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            serializer.WriteObject(stream, this);
            // Rewind to the start before reading, or ReadObject would begin at the end of the
            // written data and find nothing to read.
            stream.Position = 0;
            return serializer.ReadObject(stream);
        }


    }

    #endregion

    #region Default Revert Group Array Class

    /// <summary>
    /// Allows arrays for the default revert group value.
    /// </summary>
    [Serializable]
    public class DftRevertGroup : ICloneable
    {
        private string displayMember;
        private string valueMember;

        public string DisplayMember
        {
            get { return this.displayMember; }
            set { this.displayMember = value; }
        }

        public string ValueMember
        {
            get { return this.valueMember; }
            set { this.valueMember = value; }
        }


        public object Clone()
        {
            // Both fields are strings, so a shallow copy is independent of the original.
            return this.MemberwiseClone();
        }
    }

    #endregion

    #endregion

}
