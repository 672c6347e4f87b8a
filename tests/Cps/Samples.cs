/*
 * Builds a sample codeplug and a sample frequency file in memory, and writes each to disk in the
 * form the program opens. NewCodeplug and NewFrequencyFile only build objects. WriteCno and
 * WriteTfn take such an object and a directory, write the file, and return its path so a test can
 * hand it to the window. A codeplug is stored as its composed XML encrypted under Key; a frequency
 * file is stored as its over-the-air encoding.
 */
using System.IO;
using Neptune_Option_Board_CPS;
using Ralvotor;

namespace Tests.Cps
{
    /// <summary>Codeplugs and frequency files the tests write, as the program stores them.</summary>
    public static class Samples
    {
        /// <summary>
        /// The key WriteCno passes to Cryptography.EncryptString for every sample codeplug.
        /// </summary>
        public const string Key = "This is just some made-up string";

        /// <summary>
        /// A UHF ('Q') portable codeplug with two zones, contacts, a knob position, a scan list,
        /// a text message and a one-touch call.
        /// Knob position 3 calls the zone's group, and it is on the zone's scan list.
        /// </summary>
        public static Codeplug NewCodeplug(string model = "H98QDH9JA7AN")
        {
            Codeplug cp = new Codeplug();
            cp.RadioModelNumber = model;
            cp.RadioSerialNumber = "123TST4567";
            cp.FirmwareVersion = 0x2805;
            cp.NetworkId = 0x123;
            cp.MultiGroupId = 1000;
            cp.MenuHangTime = 10;
            cp.TalkPermit = true;
            cp.UtilitiesPrivacy = true;
            cp.SideButton1ShortPress = (byte)Codeplug.ButtonItemIndex.EmergencyOn;
            cp.OrangeButtonShortPress = (byte)Codeplug.ButtonItemIndexForER.RR;
            cp.OrangeButtonLongPress = (byte)Codeplug.ButtonItemIndexForER.Emergency;
            cp.AccessoryOrangeButtonShortPress = (byte)Codeplug.ButtonItemIndexForER.RR;
            cp.AccessoryOrangeButtonLongPress = (byte)Codeplug.ButtonItemIndexForER.Emergency;
            cp.TextMessages.Add("Hello base");
            // Two zones, z = 0 and 1: Zone1 gets Group1 (call id 100) and Private1 (200), and
            // Zone2 gets Group2 (101) and Private2 (201).
            for (byte z = 0; z < 2; z++)
            {
                Zone zone = new Zone();
                zone.ZoneAlias = "Zone" + (z + 1);
                zone.ZoneIndex = z;
                Contact group = new Contact("Group" + (z + 1), 0, false);
                group.CallId = 100u + z;
                zone.Contacts.Add(group);
                Contact priv = new Contact("Private" + (z + 1), 1, false);
                priv.CallId = 200u + z;
                zone.Contacts.Add(priv);
                // Sorted before the knob is assigned, because the ContactIndex set just below
                // refers to a place in the sorted list.
                zone.SortContacts();
                zone.KnobAssignment(3, group.ContactName, group.CallId, 0, group.ContactName, group.CallId, 0, false);
                // Knob position 3 is slot 2 of KnobAssignments; ContactIndex 0 points it at the
                // zone's first contact.
                zone.KnobAssignments[2].ContactIndex = 0;
                ScanKnobAssignment scan = new ScanKnobAssignment();
                scan.ScanKnobPosition = 2;
                zone.ScanList.Add(scan);
                cp.Zones.Add(zone);
            }
            // One-touch call 0 targets zone 0, contact 0, with call id 100, which is Group1's call
            // id.
            cp.OneTouchCalls[0].OneTouchCallZoneIndex = 0;
            cp.OneTouchCalls[0].OneTouchCallContactIndex = 0;
            cp.OneTouchCalls[0].OneTouchCallContactType = 0;
            cp.OneTouchCalls[0].OneTouchCallCallType = 0;
            cp.OneTouchCalls[0].OneTouchCallContactCallId = 100;
            return cp;
        }

        /// <summary>
        /// Existing files of the same name are overwritten; the text written is the encrypted XML,
        /// not the XML itself.
        /// </summary>
        public static string WriteCno(string dir, Codeplug cp, string name = "test.cno")
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, Cryptography.EncryptString(cp.ComposeXml(), Key));
            return path;
        }

        /// <summary>One site with a control channel at the given Tx frequency, version 1.2.3.</summary>
        public static FrequencyFile NewFrequencyFile(double txFreq)
        {
            FrequencyFile ff = new FrequencyFile();
            ff.NetworkId = 0x123;
            ff.MajorVer = 1;
            ff.MinorVer = 2;
            ff.BuildVer = 3;
            Site site = new Site();
            site.SiteId = 1;
            // Fifteen channels with ChannelIndex 0 to 14; only channel 0 is filled, the rest keep
            // their defaults.
            for (byte i = 0; i < 15; i++)
            {
                Channel c = new Channel();
                c.ChannelIndex = i;
                if (i == 0)
                {
                    c.TxFreq = txFreq;
                    // Rx sits 5 MHz above Tx, so NewFrequencyFile(451e6) gives a control channel
                    // at Tx 451 MHz and Rx 456 MHz.
                    c.RxFreq = txFreq + 5e6;
                    c.IsCc = true;
                    c.ColorCode = 1;
                }
                site.Channels.Add(c);
            }
            ff.Sites.Add(site);
            return ff;
        }

        public static string WriteTfn(string dir, FrequencyFile ff, string name = "test.tfn")
        {
            string path = Path.Combine(dir, name);
            // EncodeForOTA writes to a stream, so the bytes are gathered in memory and then
            // written to the file in one go.
            MemoryStream ms = new MemoryStream();
            ff.EncodeForOTA(ms);
            File.WriteAllBytes(path, ms.ToArray());
            return path;
        }
    }
}
