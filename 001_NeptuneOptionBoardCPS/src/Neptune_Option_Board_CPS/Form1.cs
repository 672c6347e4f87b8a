/*
 * Holds the state of the main window for editing a radio codeplug and a frequency file. It
 * declares public and private limit and sentinel constants and public on/off flags. It keeps
 * selected and previous indices and edit, drag and message state. It holds static data that any
 * code can reach through the class name without a form instance: the codeplug, the frequency file,
 * the radio's identity and firmware numbers, and the selected site. The remaining fields hold the
 * window's menus, trees, panels, tabs, lists and input controls.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows.Forms.VisualStyles;

namespace Neptune_Option_Board_CPS
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// A public const, so other classes read it as Form1.MAX_CONTACTS. C# copies a const's
        /// value into each piece of code that uses it when that code is built, so after changing
        /// it, any separate assembly that uses it must be rebuilt to see the new value.
        /// </summary>
        public const int MAX_CONTACTS = 50;
        /// <summary>
        /// 0x00FFFFFF is 16,777,215, with all 24 low bits set and the top byte zero. It is the
        /// largest of the three call-ID constants here.
        /// </summary>
        public const int SITE_ALL_CALL_VOICE_ID = 0x00FFFFFF;
        /// <summary>
        /// 0x00FFFCDF is 16,776,415. That is 800 below SITE_ALL_CALL_VOICE_ID (0xFFFFFF − 0xFFFCDF
        /// = 0x320) and 64 above NORMAL_MAX_CALL_ID (0xFFFCDF − 0xFFFC9F = 0x40). It is private,
        /// unlike the voice all-call ID.
        /// </summary>
        private const int DATA_ALL_CALL_ID = 0x00FFFCDF;
        /// <summary>
        /// 0x00FFFC9F is 16,776,351, the lowest of the three call-ID constants. The order is
        /// NORMAL_MAX_CALL_ID &lt; DATA_ALL_CALL_ID &lt; SITE_ALL_CALL_VOICE_ID, and all three fit
        /// in 24 bits.
        /// </summary>
        private const int NORMAL_MAX_CALL_ID = 0x00FFFC9F;
        /// <summary>
        /// Written in decimal (1000), unlike the hexadecimal call-ID limits above. It lies far
        /// below NORMAL_MAX_CALL_ID.
        /// </summary>
        public const int MULTI_GROUP_CALL_DEFAULT_ID = 1000;
        public const int DEFAULT_REGISTRATION_ID = 0;
        /// <summary>
        /// Sixteen matches the sixteen userControlKnobPosition fields, numbered 1 to 16, and
        /// MAX_SCAN_MEMBERS. It is private, so code outside Form1 cannot name it.
        /// </summary>
        private const int MAX_KNOB_POSITION = 16;
        /// <summary>
        /// 255 is byte.MaxValue and well above MAX_KNOB_POSITION (16). ONE_TOUCH_CALL_UNASSIGNED
        /// and REVERT_ZONE_NONE have the same value, so a stored 255 alone cannot show which of
        /// these constants was meant.
        /// </summary>
        public const int KNOB_POSITION_UNASSIGNED = 255;
        /// <summary>
        /// 255 lies above MAX_ONE_TOUCH_CALL (6), so it cannot be mistaken for a count within that
        /// limit.
        /// </summary>
        public const int ONE_TOUCH_CALL_UNASSIGNED = 255;
        private const int MAX_TEXT_MESSAGES = 10;
        /// <summary>
        /// The per-site channel limit on the next line is independent of this one. If both bound
        /// one network, it holds at most 6 × 15 = 90 channels.
        /// </summary>
        public const int MAX_SITES_PER_NETWORK = 6;
        public const int MAX_CHANNELS_PER_SITE = 15;
        /// <summary>
        /// Two zone limits that differ by model class: 16 for full-display models and 2 for
        /// limited-display models.
        /// </summary>
        public const int MAX_ZONES_PER_NETWORK_FULL_DISPLAY_MODELS = 16;
        public const int MAX_ZONES_PER_NETWORK_LIMITED_DISPLAY_MODELS = 2;
        public const int MAX_ONE_TOUCH_CALL = 6;
        /// <summary>
        /// 255 and 254 are the two highest byte values. They are distinct, so "no revert zone" and
        /// "multi-group" can both be stored in one byte without clashing with low index values.
        /// </summary>
        public const int REVERT_ZONE_NONE = 255;
        public const int REVERT_ZONE_MULTIGROUP = 254;
        public const int MAX_SCAN_MEMBERS = 16;
        /// <summary>
        /// 0x2800 is 10,240. It fits in a ushort, the type of the static FirmwareVersion field.
        /// </summary>
        public const int MIN_1_0A_FIRMWARE_VERSION = 0x2800;
        /// <summary>
        /// Private, like DATA_ALL_CALL_ID, so it can be changed without touching code outside
        /// Form1.
        /// </summary>
        private const int RADIO_STATUS_VER_INFO_WAIT_TIME = 1000;

        /// <summary>
        /// These public flags have no initializer, so each starts false. Being public, any code
        /// holding a Form1 reference can set or clear them.
        /// </summary>
        public bool ignoreContactNameUpdates;
        public bool ignoreCallIdUpdates;
        public bool ignoreValueChanged;
        public bool ignoreEnableOtaUpdates;
        public bool ignoreOtaUpdates;
        public bool ignoreOrangeErButtonChanged;
        public bool ignoreOrangeErAcButtonChanged;
        public bool ignoreErrorMsg;
        public bool ignoreKnobWrnMsg;

        /// <summary>
        /// Set to false explicitly, which matches C#'s default. It is the only flag here named for
        /// acting rather than ignoring.
        /// </summary>
        public bool actOnBandWidthChange = false;
        /// <summary>
        /// Four front-button flags numbered 1 to 4, as the mobile front-button combo boxes are. The
        /// portable panel declares combo boxes only for front buttons 1 and 2.
        /// </summary>
        public bool ignoreFrontButton1Changed;
        public bool ignoreFrontButton2Changed;
        public bool ignoreFrontButton3Changed;
        public bool ignoreFrontButton4Changed;
        /// <summary>
        /// Three flags, one for each accessory button kind (no dot, one dot, two dots), the same
        /// split as the accessory combo boxes.
        /// </summary>
        public bool ignoreNoDotButtonChanged;
        public bool ignore1DotButtonsChanged;
        public bool ignore2DotButtonsChanged;
        public bool ignoreAddNewSiteForDualBandWidth;

        public bool ignoreSaveAsCodeplug;
        public bool ignoreSiteIdChange;


        /// <summary>
        /// Static ushort fields shared by every Form1 instance. Each starts at 0 until assigned and
        /// can hold 0 to 65,535.
        /// </summary>
        public static ushort FirmwareVersion;
        public static ushort BootcodeVersion;

        /// <summary>
        /// Starts null, so it holds no text message control until one is assigned.
        /// </summary>
        private UserControlTextMessage selectedTextMessage = null;
        /// <summary>
        /// A char array, not a string. It starts null.
        /// </summary>
        private char[] model = null;
        /// <summary>
        /// Starts null, so no link engine object exists until one is created and stored here.
        /// </summary>
        private XnlEngine xnlEngine = null;

        /// <summary>
        /// A single per-instance flag that starts false.
        /// </summary>
        private bool messageShown = false;

        /// <summary>
        /// Both edit objects start null, so no contact or zone is marked as being edited until one
        /// is assigned.
        /// </summary>
        private Contact contactEditObject = null;
        private Zone zoneEditObject = null;

        /// <summary>
        /// Two public int status fields that start at 0. Any code with a Form1 reference can read
        /// or change them.
        /// </summary>
        public int CODEFILE_OPEN_STATUS = 0;
        public int FFFILE_OPEN_STATUS = 0;
        /// <summary>
        /// A public int counter starting at 0. It can overflow past int.MaxValue only after
        /// 2,147,483,647 increments.
        /// </summary>
        public int untitle_count = 0;
        /// <summary>
        /// A decimal, unlike the int counter above. It starts at 0.
        /// </summary>
        public decimal fire_count = 0;
        /// <summary>
        /// Unlike the other ignore flags, this one starts true. Until some code sets it to false,
        /// the flag is already on when the form is built.
        /// </summary>
        public bool ignoreFreqValueChange = true;
        /// <summary>
        /// Byte indices that start at 0 and range from 0 to 255. The default of 0 cannot be told
        /// apart from an explicit choice of the first item.
        /// </summary>
        private byte prevZoneIndex = 0;
        private byte prevSiteIndex = 0;
        private byte prevChanIndex = 0;

        /// <summary>
        /// Drag state: a progress flag that starts false and an int type code that starts at 0.
        /// </summary>
        private bool DragDropInProgress = false;
        private int dragNodeType;

        /// <summary>
        /// Two more public flags, set explicitly to false, the same as their default.
        /// </summary>
        public bool ignorelistAvailableChange = false;
        public bool ignorelistMembersChange = false;

        /// <summary>
        /// The open codeplug and frequency file. Static, so the radio link reads and fills the
        /// same objects as the window.
        /// </summary>
        public static Codeplug Cp = new Codeplug();
        /// <summary>
        /// Static field initializers run before the Form1 type is first used, so both objects exist
        /// before any form is built. Being public and not readonly, any code may replace them.
        /// </summary>
        public static FrequencyFile FreqFile = new FrequencyFile();
        /// <summary>
        /// Sizes of the frequency file blocks written to the radio, one per site.
        /// </summary>
        public static System.Collections.Generic.List<int> FileBlockMessageSizeList = new System.Collections.Generic.List<int>();
        /// <summary>
        /// Model and serial number of the connected radio, filled by the radio link.
        /// </summary>
        public static string ConnectedRadioModelNumber = "";
        /// <summary>
        /// Static, so one model number and serial number are kept per process no matter how many
        /// Form1 instances exist.
        /// </summary>
        public static string ConnectedRadioSerialNumber = "";

        /// <summary>
        /// Public and static, so code can reach it without a Form1 reference. The zone, contact and
        /// revert indices below are private, per-instance fields.
        /// </summary>
        public static byte selectedSiteIndex = 0;
        /// <summary>
        /// Private byte indices, each starting at 0, for the selected zone, contact and default
        /// revert entry.
        /// </summary>
        private byte selectedZoneIndex = 0;
        private byte selectedContactIndex = 0;
        private byte selectedDefaultRevertIndex = 0;
        /// <summary>
        /// The progress bar the radio link's progress events drive (progBar).
        /// </summary>
        private ProgressBar progress;

        private IContainer components;
        private MenuStrip menuStrip1;
        private StatusStrip statusStrip1;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private Label lblNob;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem deviceToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        /// <summary>
        /// The window has two TreeView fields: this one and treeViewFrequencies further down.
        /// </summary>
        private TreeView treeViewCodeplug;
        private Panel panelNOB;
        private Panel panelGeneral;
        private Label lblRadioId;
        private Label lblGenSet;
        private Label lblBootVer;
        private Label lblCpVer;
        private Label lblFwVer;
        private Panel panelButtonsPortable;
        private TextBox txtBootVer;
        private TextBox txtCpVer;
        private TextBox txtFwVer;
        private TextBox txtRadioId;
        private Panel panelTextMessages;
        private Panel panelMenu;
        private Label lblMenu;
        private Panel panelTelemetry;
        private Label lblTelemetry;
        private Label lblTextMsgs;
        private Panel panelZones;
        private Panel panelRoam;
        private Label lblRoam;
        private Label lblZones;
        private Label lblLongPress;
        private Label lblShortPress;
        private Label lblLongPressDur;
        private Label lblFrontBtn1;
        private Label lblSideBtn2;
        private Label lblSideBtn3;
        private Label lblSideBtn1;
        private Label lblOrangeBtn;
        /// <summary>
        /// The orange button has short- and long-press combo boxes in two sets: cbOrangeBtn* here
        /// and cbAccOrangeBtn* below.
        /// </summary>
        private ComboBox cbOrangeBtnLong;
        private ComboBox cbOrangeBtnShort;
        private Label lblFrontBtn2;
        /// <summary>
        /// Portable front-button combo boxes exist only for buttons 1 and 2, each with a short and
        /// a long press. The mobile set below covers buttons 1 to 4.
        /// </summary>
        private ComboBox cbFrontBtn2LongPortable;
        private ComboBox cbFrontBtn1LongPortable;
        private ComboBox cbSideBtn3Long;
        private ComboBox cbSideBtn2Long;
        private ComboBox cbSideBtn1Long;
        private ComboBox cbFrontBtn2ShortPortable;
        private ComboBox cbFrontBtn1ShortPortable;
        private ComboBox cbSideBtn3Short;
        private ComboBox cbSideBtn2Short;
        private ComboBox cbSideBtn1Short;
        /// <summary>
        /// Portable accessory combo boxes: short and long press for the no-dot, one-dot and two-dot
        /// buttons, six in all. They mirror the six *Mobile accessory combo boxes.
        /// </summary>
        private ComboBox cbAcc2DotBtnLongPortable;
        private ComboBox cbAcc1DotBtnLongPortable;
        private ComboBox cbAccNoDotBtnLongPortable;
        private ComboBox cbAcc2DotBtnShortPortable;
        private ComboBox cbAcc1DotBtnShortPortable;
        private ComboBox cbAccNoDotBtnShortPortable;
        private ComboBox cbAccOrangeBtnLong;
        private ComboBox cbAccOrangeBtnShort;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label lblAccOrangeBtn;
        private Label label5;
        private Label label6;
        private Button btnTextMsgDelete;
        private Button btnTextMsgAdd;
        private TableLayoutPanel tableLayoutPanel4;
        private Label label18;
        private Label label19;
        private Label label20;
        private Label label30;
        private Label label28;
        private Label label27;
        private Label label29;
        private Label label26;
        private Label label21;
        private Label label22;
        private Label label23;
        private Label label24;
        private Label label25;
        private Label label31;
        private CheckBox chkTextMessage;
        private CheckBox chkCallAlert;
        private CheckBox chkEdit;
        private CheckBox chkManualDial;
        private CheckBox chkRadioCheck;
        private CheckBox chkRemoteMonitor;
        private Label lblContacts;
        private Label label33;
        private Label label34;
        private Panel panelRxGroupLists;
        private Label label41;
        private CheckBox checkBox29;
        private Label label42;
        private ComboBox comboBox12;
        private Panel panelRoamListModel;
        private Button button2;
        private Button button1;
        private ListBox listBox2;
        private ListBox listBox1;
        private Label label44;
        private ComboBox comboBox13;
        private Label label43;
        private Panel panelRxGroupListModel;
        private Button button3;
        private Button button4;
        private ListBox listBox3;
        private ListBox listBox4;
        private Label label46;
        /// <summary>
        /// A TableLayoutPanel for zones. It is private, unlike tblContacts and tblTextMessages,
        /// which are public.
        /// </summary>
        private TableLayoutPanel tblZones;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem undoToolStripMenuItem;
        private ToolStripMenuItem redoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem addToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem sortToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem statusBarToolStripMenuItem;
        private ToolStripMenuItem readToolStripMenuItem;
        private ToolStripMenuItem writeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem cloneToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem contentsAndIndexToolStripMenuItem;
        private ToolStripMenuItem aboutNeptuneOptionBoardCPSToolStripMenuItem;
        private ToolStripMenuItem zoneToolStripMenuItem;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem byNameToolStripMenuItem;
        private ToolStripMenuItem byPositionToolStripMenuItem;
        /// <summary>
        /// The second TreeView, separate from treeViewCodeplug.
        /// </summary>
        private TreeView treeViewFrequencies;
        private ToolStripMenuItem contactToolStripMenuItem;
        private ToolStripMenuItem siteToolStripMenuItem;
        private Panel panelNetwork;
        private TextBox txtFreqFileNetworkId;
        private Label label55;
        private Label lblNetwork;
        private Panel panelSiteModel;
        private Label label57;
        private Label lblSite;
        private Panel panelRepeaterModel;
        private Label label59;
        private Label lblRepeater1;
        private Label label64;
        private Label label63;
        private CheckBox chkControlChannel;
        private Label label62;
        private Label label61;
        private TabControl tabZone;
        private TabPage tabPageZoneParameters;
        private Panel panelZoneModel;
        private CheckBox chkPreferLastRegistered;
        private Label label88;
        private Label label87;
        private Label label85;
        private Label label83;
        private Label label84;
        private Label label79;
        private Label label80;
        private Label label77;
        private Label label78;
        private Label label75;
        private Label label76;
        private TabPage tabPageZoneContacts;
        private TabPage tabPageZoneKnobPositions;
        private Panel panelContacts;
        private Label lblZoneContacts;
        private Panel panelKnobPositionsModel;
        private Label lblMultiGroupId;
        private ToolStripMenuItem readCodeplugToolStripMenuItem;
        private ToolStripMenuItem readFrequenciesToolStripMenuItem;
        private ToolStripMenuItem writeCodeplugToolStripMenuItem;
        private ToolStripMenuItem writeFrequenciesToolStripMenuItem;
        private Label label65;
        private Label label67;
        private Label label123;
        private TextBox txtCodeplugNetworkId;
        private Label label124;
        /// <summary>
        /// This is one of three context menu strips, along with contextMenuStripSites and
        /// contextMenuStripZones.
        /// </summary>
        private ContextMenuStrip contextMenuStripContacts;
        private ToolStripMenuItem toolStripMenuItemAddContact;
        private Panel panelContact;
        private CheckBox chContactRcvTone;
        private Label label134;
        private Label lblContact;
        private Label label39;
        private Label label40;
        private TextBox txtContactName;
        /// <summary>
        /// One of the few public control fields, so code outside Form1 can reach this table
        /// directly.
        /// </summary>
        public TableLayoutPanel tblContacts;
        private ToolStripMenuItem groupCallToolStripMenuItem;
        private ToolStripMenuItem privateCallToolStripMenuItem;
        private ToolStripMenuItem siteAllCallVoiceToolStripMenuItem;
        /// <summary>
        /// Three controls carry the multi-group ID: this TextBox, txtZoneMultiGroupId and the
        /// NumericUpDown numMultiGroupId.
        /// </summary>
        private TextBox txtZoneKnobPositionsMultiGroupId;
        private ToolStripMenuItem multiGroupCallToolStripMenuItem;
        private Label lblZoneKnobs;
        private TextBox txtCallType;
        /// <summary>
        /// Public, so code outside Form1 can reach it. The private progress field also refers to
        /// the progress bar the radio link drives.
        /// </summary>
        public ProgressBar progBar;
        private ToolStripMenuItem siteAllCallTextToolStripMenuItem;
        /// <summary>
        /// Public, like tblContacts, so the text message table can be reached from outside Form1.
        /// </summary>
        public TableLayoutPanel tblTextMessages;
        private ContextMenuStrip contextMenuStripSites;
        private ToolStripMenuItem addSiteToolStripMenuItem;
        private TableLayoutPanel tblKnobAssignments;
        /// <summary>
        /// One heading control followed by sixteen knob position controls, one for each position up
        /// to MAX_KNOB_POSITION.
        /// </summary>
        private UserControlKnobHeadings userControlKnobHeadings1;
        private UserControlKnobPosition userControlKnobPosition1;
        private UserControlKnobPosition userControlKnobPosition2;
        private UserControlKnobPosition userControlKnobPosition3;
        private UserControlKnobPosition userControlKnobPosition4;
        private UserControlKnobPosition userControlKnobPosition5;
        private UserControlKnobPosition userControlKnobPosition6;
        private UserControlKnobPosition userControlKnobPosition7;
        private UserControlKnobPosition userControlKnobPosition8;
        private UserControlKnobPosition userControlKnobPosition9;
        private UserControlKnobPosition userControlKnobPosition10;
        private UserControlKnobPosition userControlKnobPosition11;
        private UserControlKnobPosition userControlKnobPosition12;
        private UserControlKnobPosition userControlKnobPosition13;
        private UserControlKnobPosition userControlKnobPosition14;
        private UserControlKnobPosition userControlKnobPosition15;
        private UserControlKnobPosition userControlKnobPosition16;
        private Panel panelRepeaters;
        private Label lblRepeaters;
        private TableLayoutPanel tblRepeaters;
        /// <summary>
        /// Timer and threshold values use NumericUpDown controls, which hold decimal values within
        /// their own minimum and maximum.
        /// </summary>
        private NumericUpDown numDcc;
        private NumericUpDown numPttTimeOutTimer;
        private NumericUpDown numReacquireTime;
        private NumericUpDown numRoamDwellTime;
        private NumericUpDown numRoamDelayTime;
        private NumericUpDown numBsiWaitTimer;
        private Label label38;
        private Label label54;
        private Label label53;
        private NumericUpDown numUnconfirmedFileXferDwellTimer;
        private Label lblUnconfirmedFileXferDwellTimer;
        private Label label60;
        private Label label58;
        private NumericUpDown numFileTransferAttemptIntervalTimer;
        private Label lblFileTransferAttemptIntervalTimer;
        private Label label66;
        private NumericUpDown numRemoteMonitorDurationTime;
        private NumericUpDown numRssiDelayTime;
        private NumericUpDown numRssiMinimum;
        private NumericUpDown numRssiPreferred;
        private CheckBox chkPowerLevel;
        private CheckBox chkOtaUpdateOnCompletion;
        private CheckBox chkEnableOtaFileXfer;
        private Label label69;
        private NumericUpDown numLongPressDurationPortable;
        private NumericUpDown numMenuHangTime;
        private Label label10;
        private Label lblOneTouch;
        private Label lblButtonsPortable;
        private Label lblAccPortable;
        private Label label12;
        private Label label11;
        private Label label13;
        private Label label14;
        /// <summary>
        /// Receive and transmit frequencies are NumericUpDown controls, so their values are
        /// decimals held within each control's own bounds.
        /// </summary>
        private NumericUpDown numRxFreq;
        private NumericUpDown numTxFreq;
        private NumericUpDown numContactId;
        private ContextMenuStrip contextMenuStripZones;
        private ToolStripMenuItem addZoneToolStripMenuItem;
        private CheckBox chkTalkPermit;
        private CheckBox chkDisableAllTones;
        private Label lblTonesAlerts;
        private TextBox txtHwVer;
        private Label lblHwVer;
        private Label lblZoneAlias;
        private Label lblRadioSerial;
        private Label lblRadioModelNum;
        private Label label17;
        private Label label32;
        private Label label35;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label36;
        private Label label37;
        private Label lblFreqRange;
        private TextBox txtFreqRange;
        private TextBox txtSerialNum;
        private TextBox txtModelNum;
        private Label lblRadioModelName;
        private TextBox txtModelName;
        private NumericUpDown numMultiGroupId;
        /// <summary>
        /// The mobile button panel declares its own one-touch-call table, accessory panel and top
        /// panel, separate from the portable ones.
        /// </summary>
        private Panel panelButtonsMobile;
        private Label lblOtcMobile;
        private Label lblAccessoryButtonsMobile;
        private TableLayoutPanel tblOneTouchCallMobile;
        private Label lblOneTouchCallMobile;
        private ComboBox cbAcc2DotBtnLongMobile;
        private ComboBox cbAcc1DotBtnLongMobile;
        private ComboBox cbAccNoDotBtnLongMobile;
        private ComboBox cbAcc2DotBtnShortMobile;
        private ComboBox cbAcc1DotBtnShortMobile;
        private ComboBox cbAccNoDotBtnShortMobile;
        private Label label51;
        private Label label70;
        private Label label71;
        private Label label73;
        private Label label74;
        private Label label96;
        private CheckBox chkRadioDisable;
        private CheckBox chkRadioEnable;
        private ToolStripMenuItem dispatchCallToolStripMenuItem;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private Label label45;
        private GroupBox groupBox1;
        private TextBox txtZoneAlias;
        private Label label50;
        private Label label52;
        private NumericUpDown numZonePreferredSiteId;
        private Label label122;
        private TextBox txtZoneNetworkId;
        private Label label125;
        private TextBox txtZoneMultiGroupId;
        private CheckBox chkDisableRoam;
        private ToolStripMenuItem sortToolStripMenuItem1;
        private ToolStripMenuItem byNameToolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem zonesSortByNameMenuItem;
        private ToolStripMenuItem byTypeToolStripMenuItem;
        private Panel pnlBlank;
        private TextBox textDebug;
        private ToolStripMenuItem addGroupCallMenuItem;
        private ToolStripMenuItem addMultiGroupCallMenuItem;
        private ToolStripMenuItem addDispatchCallMenuItem;
        private ToolStripMenuItem addSiteAllCallVoiceMenuItem;
        private ToolStripMenuItem addSiteAllCallTextMenuItem;
        private ToolStripMenuItem addPrivateCallMenuItem;
        private ToolStripStatusLabel tssLblStatus;
        private Panel panel3;
        private Panel panel2;
        private Panel panel1;
        private Panel panel4;
        private Panel panelOneTouchPortable;
        private Panel panelAccPortable;
        private Panel panelTopPortable;
        private Panel panel8;
        private Panel panel10;
        private Panel panel9;
        private Panel panelOtcMobile;
        private Panel panelAccMobile;
        private Panel panel14;
        private CheckBox chkPreTone;
        private TableLayoutPanel tblOneTouchCallPortable;
        private Panel panelTopMobile;
        private Label label95;
        /// <summary>
        /// Front buttons 3 and 4 have short and long combo boxes only in the mobile set.
        /// </summary>
        private ComboBox cbFrontBtn4LongMobile;
        private Label label94;
        private ComboBox cbFrontBtn3LongMobile;
        private Label label93;
        private ComboBox cbFrontBtn4ShortMobile;
        private Label label86;
        private ComboBox cbFrontBtn3ShortMobile;
        private Label label82;
        private Label lblFrontBtn4;
        private ComboBox cbFrontBtn1ShortMobile;
        private Label lblFrontBtn3;
        private ComboBox cbFrontBtn2ShortMobile;
        private ComboBox cbFrontBtn1LongMobile;
        private ComboBox cbFrontBtn2LongMobile;
        private NumericUpDown numLongPressDurationMobile;
        private Label label47;
        private Label lblButtonsMobile;
        /// <summary>
        /// The frequency file version has three NumericUpDown parts: major, minor and build.
        /// </summary>
        private NumericUpDown numFreqFileMinorVersion;
        private NumericUpDown numFreqFileMajorVersion;
        private Label label9;
        private Label label8;
        private Label label7;
        private NumericUpDown numFreqFileBuildVersion;
        private ToolStripMenuItem saveCodeplugToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem saveFrequencyFileToolStripMenuItem;
        private ToolStripMenuItem saveAsCodeplugToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem saveAsFrequencyFileToolStripMenuItem1;
        private ToolStripMenuItem zonePasteToolStripMenuItem;
        private ToolStripMenuItem contactPasteToolStripMenuItem;
        private ToolStripMenuItem cloneCodeplugToolStripMenuItem;
        private ToolStripMenuItem cloneFrequenciesToolStripMenuItem;
        /// <summary>
        /// The zone tab pages declared here are Parameters, Contacts, Knob Positions, Emergency and
        /// Scan, five TabPage fields in all.
        /// </summary>
        private TabPage tabPageZoneEmergency;
        private Label lblErPressTime;
        /// <summary>
        /// Emergency short-press duration has separate mobile and portable NumericUpDown controls.
        /// </summary>
        private NumericUpDown numErShortPressDurationMobile;
        private Label lblErShortPressDuration;
        private Label lblErShortPressTimePotable;
        private NumericUpDown numErShortPressDurationPortable;
        private Label lblErShorPressDurationPotable;
        private Panel panelEmergency;
        private GroupBox groupErReceive;
        private CheckBox chkErCallIndication;
        private CheckBox chkErAlertTone;
        private GroupBox groupErInitiation;
        private Label label48;
        private NumericUpDown numErHmDuration;
        private Label label16;
        private NumericUpDown numErAttempts;
        private Label label15;
        private Label label4;
        private ComboBox cbRevertGroup;
        private Label lblErMode;
        private ComboBox cbEmergencyMode;
        private Label lblErType;
        private ComboBox cbEmergencyType;
        private Label lblZoneEmergency;
        /// <summary>
        /// The site ID has both a ComboBox and a NumericUpDown.
        /// </summary>
        private ComboBox cbSiteId;
        private NumericUpDown numSiteId;
        private TabPage tabPageZoneScan;
        private Panel panelScan;
        private Button btnRemove;
        private Button btnAdd;
        private Label lblMembers;
        private Label lblAvailable;
        private Label lblZoneScan;
        private Panel panel5;
        private Label lblScanMenu;
        private Label lblReverGroup;
        private ComboBox cbDfltEmerRvrtGrpId;
        private CheckBox chkUtilitiesPrivacy;
        private CheckBox chkUtilitiesPower;
        private CheckBox chkUtilitiesBacklight;
        private CheckBox chkUtilitiesLedIndicator;
        private CheckBox chkUtilitiesKeypadLock;
        private CheckBox chkUtilitiesIntroScreen;
        private CheckBox chkCallLogMissed;
        private CheckBox chkCallLogOutgoing;
        private CheckBox chkCallLogAnswered;
        private CheckBox chkEditList;
        private CheckBox chkScan;
        private ComboBox cbBandWidth;
        private Label lblBandWidth;
        private CheckBox chkUtilitiesTonesAlerts;
        /// <summary>
        /// Two ListViews, members and available. Each has a group name column and a knob position
        /// column.
        /// </summary>
        private ListView listMembers;
        private ListView listAvailable;
        private ColumnHeader memberGroupName;
        private ColumnHeader memberKnobPosition;
        private ColumnHeader availableGroupName;
        private ColumnHeader availableKnobPosition;
        private ToolStripMenuItem flashConnectPlusOptionBoardToolStripMenuItem;
        /// <summary>
        /// Three extra frequency range TextBoxes: receive and transmit for 900, and transmit for
        /// 800.
        /// </summary>
        private TextBox txtFreqRangeRx900;
        private TextBox txtFreqRangeTx900;
        private TextBox txtFreqRangeTx800;
        /// <summary>
        /// Two save-as menu items, named for keeping the version and for upgrading it.
        /// </summary>
        private ToolStripMenuItem saveAsMaintainVersionToolStripMenuItem;
        private ToolStripMenuItem saveAsUpgradeVersionToolStripMenuItem;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
    }
}
