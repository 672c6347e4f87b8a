/*
 * Maps hierarchical string keys for the network, a site, a cage/card or a channel to per-alert
 * display settings. These are held in the nested NetworkAmi dictionary, beside a built-in default
 * set stored under its own key. Keys are built from format templates, with '|' between levels and
 * ':' inside a level. A lookup for an alert walks from the channel key up through card, site and
 * network, then falls back to the defaults. The whole dictionary is written and read with
 * BinaryFormatter, and reading limits which types may be created and then rebuilds the defaults;
 * nothing here locks NetworkAmi.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Alerts
{
    /// <summary>
    /// Keeps the display settings of alerts for the whole network, a site,
    /// a card or a single channel
    /// </summary>
    public class AlertMetaInfoManager
    {
        #region Keys
        /// <summary>
        /// Separates levels in a key. SplitKey uses it, and FindAllDict appends it to a search key
        /// so that only whole levels match.
        /// </summary>
        private const char SEPARATOR_CHAR = '|';
        public const char SUB_SEPARATOR_CHAR = ':';
        /// <summary>
        /// The network key ends in the separator, so SplitKey on it gives "NETWORK" and an empty
        /// string.
        /// </summary>
        private const string N_KEY_TEMPLATE = "NETWORK|";
        private const string S_KEY_TEMPLATE = "NETWORK|SITE:{0}";
        private const string SCC_KEY_TEMPLATE = "NETWORK|SITE:{0}|CAGE:{1}|CARD:{2}";
        private const string SCCC_KEY_TEMPLATE = "NETWORK|SITE:{0}|CAGE:{1}|CARD:{2}|CHANNEL:{3}";
        /// <summary>
        /// The defaults live in NetworkAmi under this key. It contains no '|', so no built key
        /// starts with it and a prefix search never reaches it.
        /// </summary>
        private const string DEFAULT_AMI = "DefaultAmi";

        /// <summary>
        /// For example, "NETWORK|SITE:2|CAGE:1|CARD:4" splits into "NETWORK", "SITE:2", "CAGE:1"
        /// and "CARD:4".
        /// </summary>
        public string[] SplitKey(string key)
        {
            return key.Split(SEPARATOR_CHAR);
        }

        /// <summary>
        /// For example, "SITE:2" splits into "SITE" and "2".
        /// </summary>
        public string[] SplitSubKey(string subKey)
        {
            return subKey.Split(SUB_SEPARATOR_CHAR);
        }

        public string BuildKey()
        {
            return N_KEY_TEMPLATE;
        }

        /// <summary>
        /// BuildKey(3) gives "NETWORK|SITE:3", which has no trailing separator, unlike the network
        /// key.
        /// </summary>
        public string BuildKey(int siteNo)
        {
            return string.Format(S_KEY_TEMPLATE, siteNo);
        }

        public string BuildKey(int siteNo, int cage, int card)
        {
            return string.Format(SCC_KEY_TEMPLATE, siteNo, cage, card);
        }

        /// <summary>
        /// BuildKey(3, 1, 4, 2) gives "NETWORK|SITE:3|CAGE:1|CARD:4|CHANNEL:2". Each longer key
        /// starts with the shorter key of the same site plus '|'.
        /// </summary>
        public string BuildKey(int siteNo, int cage, int card, int channel)
        {
            return string.Format(SCCC_KEY_TEMPLATE, siteNo, cage, card, channel);
        }
        #endregion

        /// <summary>
        /// Alert settings by network key, then by alert name
        /// </summary>
        public Dictionary<string, Dictionary<string, AlertMetaInfo>> NetworkAmi = new Dictionary<string, Dictionary<string, AlertMetaInfo>>();

        #region Constructors
        /// <summary>
        /// Filling the defaults here gives GetMetaInfo a fallback before any file is loaded.
        /// </summary>
        public AlertMetaInfoManager()
        {
            LoadDefaults();
        }
        #endregion

        #region Defaults
        /// <summary>
        /// Uses Add, which throws if the DEFAULT_AMI key is already present, so a caller must
        /// remove that key first, as LoadMetaInfoDict does.
        /// </summary>
        private void LoadDefaults()
        {
            Dictionary<string, AlertMetaInfo> defaults = new Dictionary<string, AlertMetaInfo>();

            // Each entry is keyed by the Name of a newly created alert instance, which is the same
            // string GetMetaInfo looks up through alert.Name.
            AddDefault(defaults, new SolnonexFwAlert().Name, Color.Red, 3f, "Incorrect Firmware Alert", 8);
            AddDefault(defaults, new SolnonexEmergencyAlert().Name, Color.Red, 3f, "Emergency!", 10);
            AddDefault(defaults, new SolnonexCardFailureAlert().Name, Color.Orange, 3f, "Card Failure", 2);
            AddDefault(defaults, new SolnonexIncorrectCardAlert().Name, Color.YellowGreen, 1f, "Incorrect Card", 2);
            AddDefault(defaults, new SolnonexCardRemovedAlert().Name, Color.Violet, 1f, "Card Removed", 2);
            AddDefault(defaults, new SolnonexChnlAlertB().Name, Color.Yellow, 3f, "Channel Alert B", 5);
            AddDefault(defaults, new SolnonexLoanerCardExpiredAlert().Name, Color.Red, 1f, "Loaner Time Expired", 8);
            AddDefault(defaults, new SolnonexChnlAlertA().Name, Color.Yellow, 1f, "Channel Alert A", 3);
            AddDefault(defaults, new SolnonexAtbAlert().Name, Color.BlueViolet, 1f, "Repeater ATB", 5);
            AddDefault(defaults, new SolnonexT1Atb().Name, Color.BlueViolet, 1f, "T1 ATB", 5);
            AddDefault(defaults, new SolnonexTransportDataLossAlert().Name, Color.Red, 1f, "T1 Data Loss", 8);
            AddDefault(defaults, new SolnonexT1CarrierLossAlert().Name, Color.Red, 3f, "T1 Carrier Loss", 10);
            AddDefault(defaults, new SolnonexDconT1CarrierAlert().Name, Color.BlueViolet, 3f, "Digital Console T1 Carrier Loss", 5);
            AddDefault(defaults, new SolnonexDconCommFailureAlert().Name, Color.BlueViolet, 3f, "Digital Console Transport Data Loss", 5);
            AddDefault(defaults, new SolnonexAlarmStatusAlert().Name, Color.BlueViolet, 1f, "Alarm Status", 0);
            AddDefault(defaults, new SolnonexDown().Name, Color.Red, 3f, "SOLNONEX Down", 5);
            AddDefault(defaults, new SolnonexT1TxptAlert().Name, Color.White, 1f, "SOLNONEX T1 Throughput", -10);
            AddDefault(defaults, new SolnonexSiteUpAlert().Name, Color.Red, 2f, "Site Power Up", 5);
            AddDefault(defaults, new SolnonexChannelHungAlert().Name, Color.Red, 3f, "Channel Hung In Transmit", 8);
            AddDefault(defaults, new SolnonexSrConsoleFailedReg().Name, Color.Red, 3f, "Console Failed to Register", 8);
            AddDefault(defaults, new SolnonexSrFeatureToggle().Name, Color.Orange, 3f, "SOLNONEX Feature Toggle", 2);
            AddDefault(defaults, new SolnonexSrOtherSiteAllLinksBusyAlert().Name, Color.BlueViolet, 3f, "Other Site All Links Busy", 5);
            AddDefault(defaults, new SolnonexSrTelcoLossDialtoneAlert().Name, Color.Yellow, 3f, "Telco Lost Dial Tone", 2);
            AddDefault(defaults, new SolnonexKillUserAlert().Name, Color.Yellow, 3f, "Kill User Detected", 2);

            NetworkAmi.Add(DEFAULT_AMI, defaults);
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate alert name, so two alert types that report the same
        /// Name would stop LoadDefaults.
        /// </summary>
        private static void AddDefault(Dictionary<string, AlertMetaInfo> defaults, string alertName, Color backColor, float borderWidth, string alias, int priority)
        {
            AlertMetaInfo ami = new AlertMetaInfo();
            ami.BackColor = backColor;
            ami.BorderWidth = borderWidth;
            ami.Alias = alias;
            ami.Priority = priority;
            defaults.Add(alertName, ami);
        }
        #endregion

        #region Persistence
        /// <summary>
        /// Returns true only after the file is read and the defaults are rebuilt. It returns false
        /// for a missing file, leaving NetworkAmi as it was, or for any exception, which is passed
        /// to ErrLg.Write.
        /// </summary>
        public bool LoadMetaInfoDict(string fileName)
        {
            bool loaded = false;
            try
            {
                if (File.Exists(fileName))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    // The binder is set before Deserialize, so every type named in the stream must
                    // pass BindToType.
                    formatter.Binder = new AmiSerializationBinder();
                    using (FileStream stream = new FileStream(fileName, FileMode.Open))
                    {
                        NetworkAmi = (Dictionary<string, Dictionary<string, AlertMetaInfo>>)formatter.Deserialize(stream);
                        // Defaults read from the file are dropped and rebuilt from code, so edits
                        // saved under DEFAULT_AMI do not survive a load. Removing the key first
                        // also keeps the Add in LoadDefaults from throwing.
                        NetworkAmi.Remove(DEFAULT_AMI);
                        LoadDefaults();
                        loaded = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrLg.Write("Error loading AlertMetaInfo.\r\n" + ex.ToString());
            }
            return loaded;
        }

        /// <summary>
        /// Writes the whole dictionary, defaults included. Returns false and logs through
        /// ErrLg.Write when any exception is thrown.
        /// </summary>
        public bool SaveMetainfoDict(string fileName)
        {
            bool saved = false;
            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                using (FileStream stream = new FileStream(fileName, FileMode.OpenOrCreate))
                {
                    formatter.Serialize(stream, NetworkAmi);
                    saved = true;
                }
            }
            catch (Exception ex)
            {
                ErrLg.Write("Error saving AlertMetaInfo.\r\n" + ex.ToString());
            }
            return saved;
        }

        /// <summary>
        /// Only lets the alert settings file create the types it is made of
        /// </summary>
        private sealed class AmiSerializationBinder : SerializationBinder
        {
            /// <summary>
            /// Joins the two parts into an assembly-qualified name. Because throwOnError is false,
            /// an unknown type comes back as null and is rejected with the same
            /// SerializationException as a disallowed type; LoadMetaInfoDict catches that exception
            /// and returns false.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                    throw new SerializationException("Unexpected type in alert settings file: " + typeName);
                return type;
            }

            /// <summary>
            /// Taking Dictionary&lt;string, Dictionary&lt;string, AlertMetaInfo&gt;&gt; as an
            /// example: each type argument is checked recursively, with string passing the
            /// primitive-like list, and then the open Dictionary`2 passes the final namespace rule.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                // An array is judged by its element type, so int[] passes because int is
                // primitive.
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());

                // A closed generic type needs every argument and its open definition to pass; an
                // open definition itself falls through to the checks below.
                if (type.IsGenericType && !type.IsGenericTypeDefinition)
                {
                    foreach (Type argument in type.GetGenericArguments())
                    {
                        if (!IsAllowed(argument))
                            return false;
                    }
                    return IsAllowed(type.GetGenericTypeDefinition());
                }

                // Every type in this class's assembly and in the assembly that defines Color is
                // accepted.
                if (type.Assembly == typeof(AlertMetaInfoManager).Assembly || type.Assembly == typeof(Color).Assembly)
                    return true;

                if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) ||
                    type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid))
                    return true;

                // Apart from the cases above, only types from the core library in the
                // System.Collections.Generic namespace are accepted.
                return type.Assembly == typeof(object).Assembly && type.Namespace == "System.Collections.Generic";
            }
        }
        #endregion

        #region Lookup
        /// <summary>
        /// Finds the settings for an alert, from the most specific key to the defaults
        /// </summary>
        public AlertMetaInfo GetMetaInfo(SolnonexAlert alert)
        {
            AlertMetaInfo ami = null;
            string key;
            Dictionary<string, AlertMetaInfo> amiDict;

            // Only IAddressable alerts have a cage, card and channel, so other alerts start the
            // search at the site level.
            if (alert is IAddressable)
            {
                IAddressable addressable = (IAddressable)alert;
                // An alert at site 3, cage 1, card 4, channel 2 looks first under
                // "NETWORK|SITE:3|CAGE:1|CARD:4|CHANNEL:2".
                key = BuildKey(alert.SiteNo, addressable.Address.Cage, addressable.Address.Card, addressable.Address.Channel);
                // The card key is tried when the channel has no setting for this alert.
                if (NetworkAmi.ContainsKey(key))
                {
                    amiDict = NetworkAmi[key];
                    if (amiDict.ContainsKey(alert.Name))
                        ami = amiDict[alert.Name];
                }
                // A key that exists without an entry for this alert still falls through, just like
                // a missing key.
                if (ami == null)
                {
                    key = BuildKey(alert.SiteNo, addressable.Address.Cage, addressable.Address.Card);
                    if (NetworkAmi.ContainsKey(key))
                    {
                        amiDict = NetworkAmi[key];
                        if (amiDict.ContainsKey(alert.Name))
                            ami = amiDict[alert.Name];
                    }
                }
            }

            // Site level, reached by every alert whose more specific keys gave nothing.
            if (ami == null)
            {
                key = BuildKey(alert.SiteNo);
                if (NetworkAmi.ContainsKey(key))
                {
                    amiDict = NetworkAmi[key];
                    if (amiDict.ContainsKey(alert.Name))
                        ami = amiDict[alert.Name];
                }
            }

            // Network level, under "NETWORK|".
            if (ami == null)
            {
                key = BuildKey();
                if (NetworkAmi.ContainsKey(key))
                {
                    amiDict = NetworkAmi[key];
                    if (amiDict.ContainsKey(alert.Name))
                        ami = amiDict[alert.Name];
                }
            }

            // If the alert's name is not among the defaults, or the default key was removed, the
            // lookup exception is caught and null is returned.
            if (ami == null)
            {
                try
                {
                    amiDict = NetworkAmi[DEFAULT_AMI];
                    ami = amiDict[alert.Name];
                }
                catch (Exception)
                {
                    Console.WriteLine("Catch it here...");
                }
            }

            return ami;
        }

        /// <summary>
        /// Returns the live inner dictionary when the key exists, so changes made to it go straight
        /// into NetworkAmi.
        /// </summary>
        public Dictionary<string, AlertMetaInfo> FindDefaultAMIDict()
        {
            return FindDict(DEFAULT_AMI);
        }

        public Dictionary<string, AlertMetaInfo> FindNetworkAMIDict()
        {
            return FindDict(BuildKey());
        }

        /// <summary>
        /// Returns the site key and every card and channel key under that site. The inner
        /// dictionaries are shared with NetworkAmi, not copied.
        /// </summary>
        public Dictionary<string, Dictionary<string, AlertMetaInfo>> FindAllSiteAMIDict(int siteNo)
        {
            return FindAllDict(BuildKey(siteNo));
        }

        /// <summary>
        /// When the key is missing, a new empty dictionary is returned but not added to NetworkAmi,
        /// so entries placed in it are not kept.
        /// </summary>
        public Dictionary<string, AlertMetaInfo> FindDict(string searchKey)
        {
            Dictionary<string, AlertMetaInfo> amiDict = new Dictionary<string, AlertMetaInfo>();
            if (NetworkAmi.ContainsKey(searchKey))
                amiDict = NetworkAmi[searchKey];
            return amiDict;
        }

        public Dictionary<string, Dictionary<string, AlertMetaInfo>> FindAllDict(string searchKey)
        {
            // Matches the key itself and every key below it.
            Dictionary<string, Dictionary<string, AlertMetaInfo>> found = new Dictionary<string, Dictionary<string, AlertMetaInfo>>();
            foreach (string key in NetworkAmi.Keys)
            {
                // Searching "NETWORK|SITE:3" matches "NETWORK|SITE:3|CAGE:1|CARD:4" but not
                // "NETWORK|SITE:31", because the prefix includes '|'. For "NETWORK|" the prefix
                // becomes "NETWORK||", so only the exact key matches.
                if (key == searchKey || key.StartsWith(searchKey + SEPARATOR_CHAR, StringComparison.Ordinal))
                    found.Add(key, NetworkAmi[key]);
            }
            return found;
        }

        /// <summary>
        /// Lists only the network-level entries; the defaults are not included.
        /// </summary>
        public List<AlertMetaInfo> GetAmiList()
        {
            return GetAmiList(BuildKey());
        }

        public List<AlertMetaInfo> GetAmiList(int siteNo)
        {
            return GetAmiList(BuildKey(siteNo));
        }

        public List<AlertMetaInfo> GetAmiList(int siteNo, int cageNo, int cardNo)
        {
            return GetAmiList(BuildKey(siteNo, cageNo, cardNo));
        }

        public List<AlertMetaInfo> GetAmiList(int siteNo, int cageNo, int cardNo, int channelNo)
        {
            return GetAmiList(BuildKey(siteNo, cageNo, cardNo, channelNo));
        }

        /// <summary>
        /// Builds a new list on each call, holding the stored AlertMetaInfo objects themselves, not
        /// copies. An unknown key gives an empty list, and unlike GetMetaInfo no higher level is
        /// consulted.
        /// </summary>
        public List<AlertMetaInfo> GetAmiList(string key)
        {
            List<AlertMetaInfo> amiList = new List<AlertMetaInfo>();
            if (NetworkAmi.ContainsKey(key))
            {
                foreach (AlertMetaInfo ami in NetworkAmi[key].Values)
                    amiList.Add(ami);
            }
            return amiList;
        }
        #endregion

        #region Editing
        public bool SaveMetaInfo(AlertMetaInfo ami, string alertKey, int siteNo)
        {
            // Site-level overload; the other numeric overloads build card and channel keys the
            // same way.
            return SaveMetaInfo(ami, alertKey, BuildKey(siteNo));
        }

        public bool SaveMetaInfo(AlertMetaInfo ami, string alertKey, int siteNo, int cage, int card)
        {
            return SaveMetaInfo(ami, alertKey, BuildKey(siteNo, cage, card));
        }

        public bool SaveMetaInfo(AlertMetaInfo ami, string alertKey, int siteNo, int cage, int card, int channelNo)
        {
            return SaveMetaInfo(ami, alertKey, BuildKey(siteNo, cage, card, channelNo));
        }

        /// <summary>
        /// Creates the inner dictionary on the first save for a key, then adds the entry or
        /// replaces an existing one. The given object is stored by reference, any string is
        /// accepted as netKey, and the result is always true.
        /// </summary>
        public bool SaveMetaInfo(AlertMetaInfo ami, string alertKey, string netKey)
        {
            if (!NetworkAmi.ContainsKey(netKey))
                NetworkAmi.Add(netKey, new Dictionary<string, AlertMetaInfo>());

            Dictionary<string, AlertMetaInfo> amiDict = NetworkAmi[netKey];
            if (!amiDict.ContainsKey(alertKey))
                amiDict.Add(alertKey, ami);
            else
                amiDict[alertKey] = ami;

            return true;
        }

        public bool RemoveMetaInfo(string alertKey, int siteNo)
        {
            return RemoveMetaInfo(alertKey, BuildKey(siteNo));
        }

        public bool RemoveMetaInfo(string alertKey, int siteNo, int cageNo, int cardNo)
        {
            return RemoveMetaInfo(alertKey, BuildKey(siteNo, cageNo, cardNo));
        }

        public bool RemoveMetaInfo(string alertKey, int siteNo, int cageNo, int cardNo, int channelNo)
        {
            return RemoveMetaInfo(alertKey, BuildKey(siteNo, cageNo, cardNo, channelNo));
        }

        /// <summary>
        /// Returns false when either the key or the alert entry is missing. Removing the last entry
        /// leaves an empty inner dictionary in place, which FindDict still returns.
        /// </summary>
        public bool RemoveMetaInfo(string alertKey, string netKey)
        {
            bool removed = false;
            if (NetworkAmi.ContainsKey(netKey))
            {
                if (NetworkAmi[netKey].ContainsKey(alertKey))
                {
                    NetworkAmi[netKey].Remove(alertKey);
                    removed = true;
                }
            }
            return removed;
        }
        #endregion
    }
}
