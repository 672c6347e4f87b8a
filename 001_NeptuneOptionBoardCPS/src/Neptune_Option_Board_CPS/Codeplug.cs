/*
 * Holds every setting of the option board codeplug in private fields behind plain get/set
 * properties, and turns the whole object into XML and back. ComposeXml runs the shared serializer
 * over this object. UpdateFromFile deserializes into a scratch Codeplug and copies its
 * serializable fields onto this instance, and Clone chains the two to make a deep copy. The
 * constructor fills the defaults a new codeplug starts with, including six unassigned one-touch
 * slots. The collection properties hand out the live collections, which a load replaces wholesale,
 * while the non-serialized revert-group list stays with the instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace Neptune_Option_Board_CPS
{
    #region Codeplug Class

    /// <summary>
    /// The option board codeplug: radio identity and versions, general, button and menu settings,
    /// text messages, one-touch calls and the zones with their contacts, knob positions and scan
    /// lists. ComposeXml and UpdateFromFile write and read the whole of it as XML (the body of a
    /// .cno file, or a plain .xml codeplug).
    /// </summary>
    [Serializable]
    public class Codeplug : ICloneable
    {
        /// <summary>
        /// Group call types a contact can be stored with (Contact.CallType).
        /// </summary>
        public enum ContactCallType
        {
            GROUPCALL_NORMAL = 0,
            PRIVATECALL = 1,
            GROUPCALL_MULTIGROUP = 2,
            DISPATCH = 3,
            /// <summary>
            /// GROUPCALL_ALL has the same value, 4, as the GRP_CALL_TYPE_ALL constant below.
            /// </summary>
            GROUPCALL_ALL = 4
        }

        /// <summary>
        /// Functions of the programmable buttons; the member names are the combo box texts.
        /// </summary>
        public enum ButtonItemIndex
        {
            Unassigned = 0,
            EmergencyOn = 1,
            EmergencyOff = 2
        }

        /// <summary>
        /// Functions of the orange (emergency) buttons. 25 and 26 are the defaults a blank 1.0A
        /// codeplug gets for the long and short press.
        /// </summary>
        public enum ButtonItemIndexForER
        {
            Unassigned = 0,
            EmergencyOn = 1,
            EmergencyOff = 2,
            /// <summary>
            /// Values jump from 2 to 25, so member values are not consecutive positions in a list.
            /// </summary>
            Emergency = 25,
            RR = 26
        }

        /// <summary>
        /// GRP_CALL_TYPE_ALL and GRP_CALL_TYPE_SAC_VOICE are both 4, so a call type of 4 compares
        /// equal to either constant.
        /// </summary>
        public const ushort GRP_CALL_TYPE_ALL = 4;
        public const ushort GRP_CALL_TYPE_SAC_VOICE = 4;
        /// <summary>
        /// 5 lies past the last ContactCallType member, so this value has no enum name.
        /// </summary>
        public const ushort GRP_CALL_TYPE_SAC_TXT = 5;
        /// <summary>
        /// The site all call ID, the largest 24-bit call ID.
        /// </summary>
        public const uint ALL_CALL_ID = 0x00FFFFFF;

        /// <summary>
        /// Versions pack major, minor and build in 3, 3 and 10 bits: 1.0.0 (0x2000) is the first
        /// codeplug version, 1.0.1 is version 1.0A, the newest.
        /// </summary>
        private const ushort CODEPLUG_VERSION_1_0A = 0x2001;
        /// <summary>
        /// Fixes the length of oneTouchCalls and the count of the constructor's fill loop; nothing
        /// in this class resizes the array.
        /// </summary>
        private const int MAX_ONE_TOUCH_CALLS = 6;
        /// <summary>
        /// 255, the largest byte value, marks every field of an empty one-touch slot.
        /// </summary>
        private const byte ONE_TOUCH_CALL_UNASSIGNED = 255;

        /// <summary>
        /// Starts as CodeplugVersionNewest and is overwritten by whatever version a loaded file
        /// carries.
        /// </summary>
        private ushort codeplugVersion;
        private ushort firmwareVersion;
        private ushort hardwareVersion;
        private ushort bootloaderVersion;
        private string radioModelNumber;
        private string radioSerialNumber;
        private uint subscriberId;
        private ushort networkId;
        private uint multiGroupId;
        private byte revertZoneIndex;
        private byte revertContactIndex;
        /// <summary>
        /// Milliseconds. It starts at 1000, and the long-press spin boxes step from 1000 to 3750 by
        /// 250, well within ushort's 65535.
        /// </summary>
        private ushort longPressDuration;
        /// <summary>
        /// Milliseconds. It starts at 100, the emergency short-press spin boxes' start value, and
        /// those boxes cap it at 750.
        /// </summary>
        private ushort erShortPressDuration;
        private byte menuHangTime;
        private bool talkPermit;
        private bool preTone;
        private bool disableAllTones;
        private bool menuTextMessage;
        private bool menuScan;
        private bool menuEditList;
        private bool contactsCallAlert;
        private bool contactsEdit;
        private bool contactsManualDial;
        private bool contactsRadioCheck;
        private bool contactsRemoteMonitor;
        private bool contactsRadioEnable;
        private bool contactsRadioDisable;
        private bool callLogMissedCalls;
        private bool callLogAnsweredCalls;
        private bool callLogOutgoingCalls;
        private bool utilitiesTonesAlerts;
        private bool utilitiesPower;
        private bool utilitiesBacklight;
        private bool utilitiesIntroScreen;
        private bool utilitiesKeypadLock;
        private bool utilitiesLedIndicator;
        private bool utilitiesPrivacy;
        private byte orangeButtonShortPress;
        private byte orangeButtonLongPress;
        private byte accessoryOrangeButtonShortPress;
        private byte accessoryOrangeButtonLongPress;
        private byte sideButton1ShortPress;
        private byte sideButton1LongPress;
        private byte sideButton2ShortPress;
        private byte sideButton2LongPress;
        private byte sideButton3ShortPress;
        private byte sideButton3LongPress;
        private byte frontButton1ShortPress;
        private byte frontButton1LongPress;
        private byte frontButton2ShortPress;
        private byte frontButton2LongPress;
        private byte frontButton3ShortPress;
        private byte frontButton3LongPress;
        private byte frontButton4ShortPress;
        private byte frontButton4LongPress;
        private byte accessoryNoDotButtonShortPress;
        private byte accessoryNoDotButtonLongPress;
        private byte accessory1DotButtonShortPress;
        private byte accessory1DotButtonLongPress;
        private byte accessory2DotButtonShortPress;
        private byte accessory2DotButtonLongPress;

        /// <summary>
        /// Created by the field initializer, but replaced by the deserialized list object on every
        /// UpdateFromFile.
        /// </summary>
        private List<Zone> zones = new List<Zone>();
        /// <summary>
        /// Filled by the constructor. After a load it is whatever array the XML held, so its length
        /// then comes from the file rather than from MAX_ONE_TOUCH_CALLS.
        /// </summary>
        private OneTouchCall[] oneTouchCalls = new OneTouchCall[MAX_ONE_TOUCH_CALLS];
        /// <summary>
        /// Empty in a new codeplug; TextMessageCount reads its count.
        /// </summary>
        private List<string> textMessages = new List<string>();
        /// <summary>
        /// Built by the window from the zones and contacts, so it is not part of the file.
        /// </summary>
        [NonSerialized]
        private List<DftRevertGroup> defaultRevertGroupList = new List<DftRevertGroup>();

        /// <summary>
        /// Sets the defaults for a codeplug not yet read from a file; UpdateFromFile later
        /// overwrites every serialized one of them. Each flag and button byte not set here stays
        /// false or 0, and 0 is Unassigned for the buttons.
        /// </summary>
        public Codeplug()
        {
            // A new codeplug is stamped with the newest format version, 0x2001.
            CodeplugVersion = CodeplugVersionNewest;
            RadioModelNumber = "";
            RadioSerialNumber = "";
            // RevertZoneIndex starts at 255, the same byte value used for unassigned one-touch
            // fields; RevertContactIndex keeps its default of 0.
            RevertZoneIndex = 255;
            // The duration controls' start values.
            LongPressDuration = 1000;
            ErShortPressDuration = 100;
            // Every one-touch slot starts unassigned, so it can be read without a null check.
            for (int i = 0; i < MAX_ONE_TOUCH_CALLS; i++)
            {
                // A fresh object per slot, so changing one slot never touches another.
                OneTouchCall oneTouchCall = new OneTouchCall();
                oneTouchCall.OneTouchCallZoneIndex = ONE_TOUCH_CALL_UNASSIGNED;
                oneTouchCall.OneTouchCallContactIndex = ONE_TOUCH_CALL_UNASSIGNED;
                oneTouchCall.OneTouchCallContactType = ONE_TOUCH_CALL_UNASSIGNED;
                oneTouchCall.OneTouchCallCallType = ONE_TOUCH_CALL_UNASSIGNED;
                oneTouchCall.OneTouchCallTextMessageIndex = ONE_TOUCH_CALL_UNASSIGNED;
                oneTouchCalls[i] = oneTouchCall;
            }
        }

        public ushort CodeplugVersion10A
        {
            // 0x2001 is 0010 0000 0000 0001 in binary. The top 3 bits, 001, give major 1, the next
            // 3 bits, 000, give minor 0, and the low 10 bits give build 1, so the version is
            // 1.0.1.
            get { return CODEPLUG_VERSION_1_0A; }
        }

        public ushort CodeplugVersionNewest
        {
            // Returns the same constant as CodeplugVersion10A, so the two always compare equal.
            get { return CODEPLUG_VERSION_1_0A; }
        }

        public ushort CodeplugVersion
        {
            get { return this.codeplugVersion; }
            set { this.codeplugVersion = value; }
        }

        public ushort FirmwareVersion
        {
            get { return this.firmwareVersion; }
            set { this.firmwareVersion = value; }
        }

        public ushort HardwareVersion
        {
            get { return this.hardwareVersion; }
            set { this.hardwareVersion = value; }
        }

        public ushort BootloaderVersion
        {
            get { return this.bootloaderVersion; }
            set { this.bootloaderVersion = value; }
        }

        public string RadioModelNumber
        {
            get { return this.radioModelNumber; }
            set { this.radioModelNumber = value; }
        }

        public string RadioSerialNumber
        {
            get { return this.radioSerialNumber; }
            set { this.radioSerialNumber = value; }
        }

        public uint SubscriberId
        {
            get { return this.subscriberId; }
            set { this.subscriberId = value; }
        }

        public ushort NetworkId
        {
            get { return this.networkId; }
            set { this.networkId = value; }
        }

        public uint MultiGroupId
        {
            get { return this.multiGroupId; }
            set { this.multiGroupId = value; }
        }

        public byte RevertZoneIndex
        {
            get { return this.revertZoneIndex; }
            set { this.revertZoneIndex = value; }
        }

        public byte RevertContactIndex
        {
            get { return this.revertContactIndex; }
            set { this.revertContactIndex = value; }
        }

        public ushort LongPressDuration
        {
            get { return this.longPressDuration; }
            set { this.longPressDuration = value; }
        }

        public ushort ErShortPressDuration
        {
            get { return this.erShortPressDuration; }
            set { this.erShortPressDuration = value; }
        }

        public byte MenuHangTime
        {
            get { return this.menuHangTime; }
            set { this.menuHangTime = value; }
        }

        public bool TalkPermit
        {
            get { return this.talkPermit; }
            set { this.talkPermit = value; }
        }

        public bool PreTone
        {
            get { return this.preTone; }
            set { this.preTone = value; }
        }

        public bool DisableAllTones
        {
            get { return this.disableAllTones; }
            set { this.disableAllTones = value; }
        }

        public bool MenuTextMessage
        {
            get { return this.menuTextMessage; }
            set { this.menuTextMessage = value; }
        }

        public bool MenuScan
        {
            get { return this.menuScan; }
            set { this.menuScan = value; }
        }

        public bool MenuEditList
        {
            get { return this.menuEditList; }
            set { this.menuEditList = value; }
        }

        public bool ContactsCallAlert
        {
            get { return this.contactsCallAlert; }
            set { this.contactsCallAlert = value; }
        }

        public bool ContactsEdit
        {
            get { return this.contactsEdit; }
            set { this.contactsEdit = value; }
        }

        public bool ContactsManualDial
        {
            get { return this.contactsManualDial; }
            set { this.contactsManualDial = value; }
        }

        public bool ContactsRadioCheck
        {
            get { return this.contactsRadioCheck; }
            set { this.contactsRadioCheck = value; }
        }

        public bool ContactsRemoteMonitor
        {
            get { return this.contactsRemoteMonitor; }
            set { this.contactsRemoteMonitor = value; }
        }

        public bool ContactsRadioEnable
        {
            get { return this.contactsRadioEnable; }
            set { this.contactsRadioEnable = value; }
        }

        public bool ContactsRadioDisable
        {
            get { return this.contactsRadioDisable; }
            set { this.contactsRadioDisable = value; }
        }

        public bool CallLogMissedCalls
        {
            get { return this.callLogMissedCalls; }
            set { this.callLogMissedCalls = value; }
        }

        public bool CallLogAnsweredCalls
        {
            get { return this.callLogAnsweredCalls; }
            set { this.callLogAnsweredCalls = value; }
        }

        public bool CallLogOutgoingCalls
        {
            get { return this.callLogOutgoingCalls; }
            set { this.callLogOutgoingCalls = value; }
        }

        public bool UtilitiesTonesAlerts
        {
            get { return this.utilitiesTonesAlerts; }
            set { this.utilitiesTonesAlerts = value; }
        }

        public bool UtilitiesPower
        {
            get { return this.utilitiesPower; }
            set { this.utilitiesPower = value; }
        }

        public bool UtilitiesBacklight
        {
            get { return this.utilitiesBacklight; }
            set { this.utilitiesBacklight = value; }
        }

        public bool UtilitiesIntroScreen
        {
            get { return this.utilitiesIntroScreen; }
            set { this.utilitiesIntroScreen = value; }
        }

        public bool UtilitiesKeypadLock
        {
            get { return this.utilitiesKeypadLock; }
            set { this.utilitiesKeypadLock = value; }
        }

        public bool UtilitiesLedIndicator
        {
            get { return this.utilitiesLedIndicator; }
            set { this.utilitiesLedIndicator = value; }
        }

        public bool UtilitiesPrivacy
        {
            get { return this.utilitiesPrivacy; }
            set { this.utilitiesPrivacy = value; }
        }

        public byte OrangeButtonShortPress
        {
            get { return this.orangeButtonShortPress; }
            set { this.orangeButtonShortPress = value; }
        }

        public byte OrangeButtonLongPress
        {
            get { return this.orangeButtonLongPress; }
            set { this.orangeButtonLongPress = value; }
        }

        public byte AccessoryOrangeButtonShortPress
        {
            get { return this.accessoryOrangeButtonShortPress; }
            set { this.accessoryOrangeButtonShortPress = value; }
        }

        public byte AccessoryOrangeButtonLongPress
        {
            get { return this.accessoryOrangeButtonLongPress; }
            set { this.accessoryOrangeButtonLongPress = value; }
        }

        public byte SideButton1ShortPress
        {
            get { return this.sideButton1ShortPress; }
            set { this.sideButton1ShortPress = value; }
        }

        public byte SideButton1LongPress
        {
            get { return this.sideButton1LongPress; }
            set { this.sideButton1LongPress = value; }
        }

        public byte SideButton2ShortPress
        {
            get { return this.sideButton2ShortPress; }
            set { this.sideButton2ShortPress = value; }
        }

        public byte SideButton2LongPress
        {
            get { return this.sideButton2LongPress; }
            set { this.sideButton2LongPress = value; }
        }

        public byte SideButton3ShortPress
        {
            get { return this.sideButton3ShortPress; }
            set { this.sideButton3ShortPress = value; }
        }

        public byte SideButton3LongPress
        {
            get { return this.sideButton3LongPress; }
            set { this.sideButton3LongPress = value; }
        }

        public byte FrontButton1ShortPress
        {
            get { return this.frontButton1ShortPress; }
            set { this.frontButton1ShortPress = value; }
        }

        public byte FrontButton1LongPress
        {
            get { return this.frontButton1LongPress; }
            set { this.frontButton1LongPress = value; }
        }

        public byte FrontButton2ShortPress
        {
            get { return this.frontButton2ShortPress; }
            set { this.frontButton2ShortPress = value; }
        }

        public byte FrontButton2LongPress
        {
            get { return this.frontButton2LongPress; }
            set { this.frontButton2LongPress = value; }
        }

        public byte FrontButton3ShortPress
        {
            get { return this.frontButton3ShortPress; }
            set { this.frontButton3ShortPress = value; }
        }

        public byte FrontButton3LongPress
        {
            get { return this.frontButton3LongPress; }
            set { this.frontButton3LongPress = value; }
        }

        public byte FrontButton4ShortPress
        {
            get { return this.frontButton4ShortPress; }
            set { this.frontButton4ShortPress = value; }
        }

        public byte FrontButton4LongPress
        {
            get { return this.frontButton4LongPress; }
            set { this.frontButton4LongPress = value; }
        }

        public byte AccessoryNoDotButtonShortPress
        {
            get { return this.accessoryNoDotButtonShortPress; }
            set { this.accessoryNoDotButtonShortPress = value; }
        }

        public byte AccessoryNoDotButtonLongPress
        {
            get { return this.accessoryNoDotButtonLongPress; }
            set { this.accessoryNoDotButtonLongPress = value; }
        }

        public byte Accessory1DotButtonShortPress
        {
            get { return this.accessory1DotButtonShortPress; }
            set { this.accessory1DotButtonShortPress = value; }
        }

        public byte Accessory1DotButtonLongPress
        {
            get { return this.accessory1DotButtonLongPress; }
            set { this.accessory1DotButtonLongPress = value; }
        }

        public byte Accessory2DotButtonShortPress
        {
            get { return this.accessory2DotButtonShortPress; }
            set { this.accessory2DotButtonShortPress = value; }
        }

        public byte Accessory2DotButtonLongPress
        {
            get { return this.accessory2DotButtonLongPress; }
            set { this.accessory2DotButtonLongPress = value; }
        }

        public List<Zone> Zones
        {
            // Returns the live list, not a copy, so callers add and remove zones on it directly. A
            // reference kept across UpdateFromFile points at the old, discarded list.
            get { return this.zones; }
        }

        public OneTouchCall[] OneTouchCalls
        {
            // The live array, whose slots are changed in place; a load swaps in a new array
            // object.
            get { return this.oneTouchCalls; }
        }

        public List<string> TextMessages
        {
            get { return this.textMessages; }
        }

        public int TextMessageCount
        {
            // Read from the list on each call, so it follows additions and removals at once.
            get { return this.textMessages.Count; }
        }

        public List<DftRevertGroup> DefaultRevertGroupList
        {
            // Neither the XML nor UpdateFromFile touches this list, so it survives loading a file
            // and no longer matches the new zones until it is rebuilt; Clone gives the copy an
            // empty one.
            get { return this.defaultRevertGroupList; }
        }

        /// <summary>
        /// The serializer for the whole object graph. References are preserved, as in Zone.Clone,
        /// so a contact held by both Contacts and SortedContacts stays one object.
        /// </summary>
        private static DataContractSerializer Serializer()
        {
            // The arguments are: no extra known types, no cap on object count (int.MaxValue),
            // extension data kept (false means don't ignore it), references preserved, and no
            // surrogate. Because the class is [Serializable] rather than a data contract, every
            // instance field except [NonSerialized] ones is written under its field name, so
            // renaming a private field changes the XML element names.
            return new DataContractSerializer(typeof(Codeplug), null, int.MaxValue, false, true, null);
        }

        /// <summary>
        /// Writes the whole codeplug as XML.
        /// </summary>
        public string ComposeXml()
        {
            // Produces indented output. Because the target is a StringBuilder, the XML declaration
            // names utf-16, since the text is a .NET string.
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(sb, settings))
            {
                // Disposing the writer at the end of the using block flushes it, which is why sb
                // is read only after the block has closed.
                Serializer().WriteObject(writer, this);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reads a codeplug written by ComposeXml and takes over all of its settings.
        /// </summary>
        public void UpdateFromFile(string xml)
        {
            Codeplug cp;
            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {
                // ReadObject throws on malformed XML, or on a root that is not a Codeplug, before
                // any field of this object is touched, so a failed load leaves this codeplug as it
                // was.
                cp = (Codeplug)Serializer().ReadObject(reader);
            }
            // Copies field by field rather than replacing the object, so references others hold to
            // this Codeplug stay valid. Only private instance fields are visited, so constants are
            // skipped. The copy is shallow: cp's lists and array become this object's own, and cp
            // is dropped afterwards.
            foreach (FieldInfo field in typeof(Codeplug).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                // Skips defaultRevertGroupList, which the XML never held, so this instance keeps
                // its current list.
                if (!field.IsNotSerialized)
                {
                    field.SetValue(this, field.GetValue(cp));
                }
            }
        }

        /// <summary>
        /// Deep copy through the XML form, so the copy shares nothing with this codeplug.
        /// </summary>
        public object Clone()
        {
            // The constructor gives the copy its own empty revert-group list, which UpdateFromFile
            // leaves alone, so the clone neither shares nor carries that list.
            Codeplug cp = new Codeplug();
            cp.UpdateFromFile(ComposeXml());
            return cp;
        }
    }

    #endregion
}
