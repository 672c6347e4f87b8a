using System;
using System.Collections.Generic;
using System.IO;
using Ralvotor;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Deployment.Application;

namespace Neptune_Option_Board_CPS
{
    /// <summary>
    /// this data structure stores an MCAIE frequency file
    /// The intent is to be the only element that really knows the file, and if the file changes, all the code
    /// changes are localized into this file and its associated file RfsFile.cs
    /// </summary>
    [Serializable]
    public class FrequencyFile : System.ICloneable
    {
        /// <summary>
        /// When first created, the frequency file format had us per-defining each site
        /// for each instance of this object in UI, each site has space for the same number of channels
        /// </summary>
        public const int CHANNELS_PER_SITE = 15;
        /// <summary>
        /// Each channel record in the programming stream is 9 bytes: site id, then 4 bytes carrying
        /// channel index, control-channel bit and tx, then 4 bytes carrying colour code and rx.
        /// </summary>
        private const int NETWORK_FREQ_FILE_HEADER_LENGTH = 4;
        private const int FREQ_PAIR_INFO_LENGTH = 9;
        private const int CRC_LENGTH = 4;

        /// <summary>
        /// Min and max ranges are inclusive
        /// </summary>
        public const double MIN_800_TX = 806e6;
        public const double MAX_800_TX = 870e6;
        public const double MIN_900_TX = 896e6;
        public const double MAX_900_TX = 941e6;
        public const double MIN_UHF_BAND_1 = 403e6;
        public const double MAX_UHF_BAND_1 = 470e6;
        public const double MIN_UHF_BAND_2 = 450e6;
        public const double MAX_UHF_BAND_2 = 527e6;
        public const double MIN_VHF = 136e6;
        public const double MAX_VHF = 174e6;
        public const double MIN_BAND_X = 450e6;
        public const double MAX_BAND_X = 527e6;

        /// <summary>
        /// Raw 16-bit file version. 0x2004 and above adds Channel_Index to the XML.
        /// DecodeFromSavedOTA rebuilds it from the major, minor and build numbers.
        /// </summary>
        private ushort version;
        public int MajorVer
        {
            get { return majorVer;}
            set { majorVer = value; CheckVersionDirty(); }
        }
        public int MinorVer
        {
            get { return minorVer;}
            set { minorVer = value; CheckVersionDirty(); }
        }
        public int BuildVer
        {
            get { return buildVer;}
            set { buildVer = value; CheckVersionDirty(); }
        }

        /// <summary>
        /// Uses the versionDirty string variable to track whether the version has been modified
        /// As soon as a change is detected, it sets isVersionDirty
        /// </summary>
        private void CheckVersionDirty()
        {
            // The comparison uses plain concatenation, so 1.23.4 and 12.3.4 both give "1234" and
            // do not count as a change.
            if (GetVersionString() != versionDirty)
            {
                isVersionDirty = true;
            }
            else
            {
                isVersionDirty = false;
            }
        }
        private string GetVersionString()
        {
            // There is no separator between the parts, so different triples can produce the same
            // string.
            return (((majorVer.ToString()) + minorVer.ToString()) + buildVer.ToString());
        }

        private int majorVer, minorVer, buildVer;
        public bool isVersionDirty;
        private string versionDirty = ""; // test string for changes in version #'s
        
        private UInt32 freqFileCrc;
        public uint FreqFileCrc
        {
            get { return freqFileCrc;}
            set { freqFileCrc = value; }
        }

        public ushort Version
        {
            get { return version; }
            set { version = value; }
        }
        
        private ushort networkId;
        public ushort NetworkId 
        {
            get { return networkId; }
            set { networkId = value; }
        }
        
        // the list of Site objs
        private List<Site> sites = new List<Site>();
        public List<Site> Sites
        {
            get { return sites; }
        }

        /// <summary>
        /// Enumerates the available bandwidths per the FCC.  These are just initial bandwidth ranges,
        /// more restrictions are put in place in some instances, for instance, the US910 bandwidth extends
        /// from 904 thru 921 MHz, the actual frequencies are specified by the usage of each channel.
        /// </summary>
        public enum Bandwidth
        {
            DUAL_BAND_800,
            DUAL_BAND_900,
            UHF_BAND1,
            UHF_BAND2,
            VHF,
            INVALID
        };

        public enum ChannelItemIndex
        {
            TxFreq,
            RxFreq,
            ColorCode,
            IsCc
        };

        public FrequencyFile()
        {
            version = 0x2003;
            // The second assignment is the one that takes effect, so new files start at 0x2004 and
            // write Channel_Index in ComposeXml.
            version = 0x2004;
            freqFileCrc = 0;
        }

        /// <summary>
        /// Encode - creates a MemoryStream of a programmer frequency file.  It is used for saving items to disk
        /// and for usage in the programmer require reboot.
        /// </summary>
        public MemoryStream Encode(ushort networkId)
        {
            MemoryStream ms = new MemoryStream();
            UInt32 tx, rx;
            byte[] ba = new byte[9];

            // This list gets one entry per site, in site order, and is rebuilt on every call. Each
            // entry is the 2-byte header plus 9 bytes per written channel; a site with 3 channels
            // gives 2 + 27 = 29.
            Form1.FileBlockMessageSizeList.Clear();
            foreach (Site s in sites)
            {
                byte channelCount = 0;
                // The network id is shifted left 4 bits, so only its low 12 bits fit in the 16-bit
                // header.
                ByteShift.PutUShortInBuff((ushort)(networkId << 4), ms);
                foreach (Channel c in s.Channels)
                {
                    // A channel is skipped only when both frequencies are zero, so a site with no
                    // set channels writes just its 2-byte header.
                    if (c.TxFreq != 0 || c.RxFreq != 0)
                    {
                        channelCount++;
                        // Frequencies are stored in 10 Hz units, truncated. For example, 851012500
                        // Hz becomes 85101250. Only 27 bits are kept (3 in the flag byte plus 24),
                        // which holds up to about 1.34 GHz.
                        tx = (uint)(c.TxFreq / (double)10);
                        rx = (uint)(c.RxFreq / (double)10);
                        ba[0] = s.SiteId;
                        // The position in the list is used here, not ChannelIndex. A channel that
                        // appears twice in the list would get its first position. The index must
                        // be 0..15 to fit in the high nibble.
                        ba[1] = (byte)(s.Channels.IndexOf(c) << 4);
                        // IsCc attribute is the only bit that is not part of the VersionedFiles.dll (which is agnostic of the channel CC bit)
                        if (c.IsCc) ba[1] |= (byte)0x8;
                        ba[1] |= (byte)((tx >> 24) & 0x7);
                        ba[2] = (byte)((tx >> 16) & 0xff);
                        ba[3] = (byte)((tx >> 8) & 0xff);
                        ba[4] = (byte)((tx >> 0) & 0xff);
                        // The colour code takes the high nibble; values above 15 lose their upper
                        // bits. Bit 3 of this byte is always left clear.
                        ba[5] = (byte)((uint)((uint)c.ColorCode << 4));
                        ba[5] |= (byte)((rx >> 24) & 0x7);
                        ba[6] = (byte)((rx >> 16) & 0xff);
                        ba[7] = (byte)((rx >> 8) & 0xff);
                        ba[8] = (byte)((rx >> 0) & 0xff);
                        for (int i = 0; i < 9; i++)
                        {
                            ms.WriteByte(ba[i]);
                        }
                    }
                }
                Form1.FileBlockMessageSizeList.Add(2 + (channelCount * 9));
            }
            return ms;
        }

        /// <summary>
        /// Decode - Creates the data structure out of an incoming MemoryStream. This is used when opening
        /// a saved file on disk, and when reading the file from the device.
        /// </summary>
        public void Decode(MemoryStream ms, ushort blockCount)
        {
            byte chanIdx = 0;
            sites.Clear();
            for (int numSites = 0; numSites < blockCount; numSites++)
            {
                Site newSite = new Site();
                // Each block starts with a single channel-count byte, not the 2-byte header that
                // Encode writes. Its value sets how many 9-byte records follow.
                byte channelCount = (byte)ms.ReadByte();
                // a site can have no channels (the encode function supplies such a site).
                // Populate all sites with the maximum channels, so that later we can set the channel ptr to go 
                // to any channel's frequency information
                for (int j = 0; j < CHANNELS_PER_SITE; j++)
                {
                    Channel newChannel = new Channel();
                    newChannel.TxFreq = 0.0;
                    newChannel.RxFreq = 0.0;
                    newChannel.IsCc = false;
                    newChannel.ColorCode = 0;
                    newChannel.ChannelIndex = (byte)j;

                    newSite.Channels.Add(newChannel);
                }

                // if no channels, a site obj with CHANNELS_PER_SITE channels has been instantiated, and
                // the outer 'for' loop proceeds to create the next site obj
                for (int j = 0; j < channelCount; j++)
                {
                    Channel newChannel = new Channel();

                    UInt32 tx;
                    // Every record carries the site id, and the last record read wins. A site with
                    // no records keeps the default SiteId.
                    newSite.SiteId = (byte)ms.ReadByte();
                    newSite.SiteName = "Site " + newSite.SiteId;

                    chanIdx = (byte)ms.ReadByte();
                    newChannel.ChannelIndex = (byte)(chanIdx >> 4);

                    tx = (uint)((chanIdx & 0x7) << 24);
                    newChannel.IsCc = false;
                    chanIdx &= 0x8; // this gets the control channel bit
                    if (chanIdx != 0)
                    {
                        newChannel.IsCc = true;
                    }

                    chanIdx = (byte)ms.ReadByte();
                    tx += (uint)(chanIdx << 16);
                    chanIdx = (byte)ms.ReadByte();
                    tx += (uint)(chanIdx << 8);
                    chanIdx = (byte)ms.ReadByte();
                    tx += (uint)chanIdx;

                    // unpack the color code (this is a part of byte 7)
                    chanIdx = (byte)ms.ReadByte();
                    newChannel.ColorCode = (byte)((chanIdx & 0xf0) >> 4);
                    UInt32 rx = (UInt32)((chanIdx & 0x7) << 24);

                    // unpack the rx frequency
                    chanIdx = (byte)ms.ReadByte();
                    rx += (uint)(chanIdx << 16);
                    chanIdx = (byte)ms.ReadByte();
                    rx += (uint)(chanIdx << 8);
                    chanIdx = (byte)ms.ReadByte();
                    rx += (uint)chanIdx;

                    // This multiplies 10 Hz units back to Hz. The result is a whole number of 10
                    // Hz steps, so any remainder that Encode truncated is gone.
                    newChannel.TxFreq = tx * 10;
                    newChannel.RxFreq = rx * 10;

                    // The record's own index chooses the slot. An index of 15 or more throws,
                    // because the site has slots 0..14 only.
                    newSite.Channels[(int)newChannel.ChannelIndex] = newChannel;
                }
                newSite.SiteIndex = numSites;
                // Bandwidth comes from channel 0 only. If that channel is empty, the 0 Hz
                // frequency gives INVALID even when other channels are set.
                newSite.BandWidth = GetBandwidthFromFirstFreq(newSite.Channels[0].TxFreq);
                sites.Add(newSite);
            }
        }

        /// <summary>
        /// Uses the first channel's transmit frequency to determine what bandwidths we are running.
        /// </summary>
        private Bandwidth GetBandwidthFromFirstFreq(double freq)
        {
            Bandwidth bw = Bandwidth.INVALID;
            /// compare the freq with our Tx range
            if (freq >= MIN_800_TX && freq <= MAX_800_TX)
            {
                bw = Bandwidth.DUAL_BAND_800;
            }
            else if (freq >= MIN_900_TX && freq <= MAX_900_TX)
            {
                bw = Bandwidth.DUAL_BAND_900;
            }
            else if (freq >= MIN_UHF_BAND_1 && freq <= MAX_UHF_BAND_1)
            {
                bw = Bandwidth.UHF_BAND1;
            }
            else if (freq >= MIN_UHF_BAND_2 && freq <= MAX_UHF_BAND_2)
            {
                bw = Bandwidth.UHF_BAND2;
            }
            else if (freq >= MIN_VHF && freq <= MAX_VHF)
            {
                bw = Bandwidth.VHF;
            }
            else if ( freq >= MIN_BAND_X && freq <= MAX_BAND_X)
            {
                bw = Bandwidth.VHF;
            }
            return bw;
        }

        public string ComposeXml()
        {
            string s = "";
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlElement freqFile = xmlDoc.CreateElement("Neptune_Option_Board_Frequencies");

                xmlDoc.AppendChild(freqFile);

                XmlElement versionElement = xmlDoc.CreateElement("Version");
                // The version is written in hex, which matches the HexNumber parse in
                // UpdateFromFile.
                versionElement.InnerText = Version.ToString("X");
                freqFile.AppendChild(versionElement);

                XmlElement networkIdElement = xmlDoc.CreateElement("Network_ID");
                networkIdElement.InnerText = NetworkId.ToString();
                freqFile.AppendChild(networkIdElement);

                XmlElement siteCount = xmlDoc.CreateElement("Site_Count");
                siteCount.InnerText = Sites.Count.ToString();
                freqFile.AppendChild(siteCount);
                foreach (Site site in Sites)
                {
                    XmlElement siteParent = xmlDoc.CreateElement("Site");
                    freqFile.AppendChild(siteParent);

                    XmlElement siteIdElement = xmlDoc.CreateElement("Site_ID");
                    siteIdElement.InnerText = site.SiteId.ToString();
                    siteParent.AppendChild(siteIdElement);

                    XmlElement siteNameElement = xmlDoc.CreateElement("Site_Name");
                    siteNameElement.InnerText = site.SiteName;
                    siteParent.AppendChild(siteNameElement);

                    foreach (Channel chan in site.Channels)
                    {
                        // The site id is used as the namespace prefix with an empty namespace. The
                        // absolute XPath queries in UpdateFromFile still match these elements by
                        // local name.
                        XmlElement channelElement = xmlDoc.CreateElement(site.SiteId.ToString(), "Channel", string.Empty);
                        siteParent.AppendChild(channelElement);

                        XmlElement txElement = xmlDoc.CreateElement("Tx_Freq");
                        txElement.InnerText = chan.TxFreq.ToString();
                        channelElement.AppendChild(txElement);

                        XmlElement rxElement = xmlDoc.CreateElement("Rx_Freq");
                        rxElement.InnerText = chan.RxFreq.ToString();
                        channelElement.AppendChild(rxElement);

                        XmlElement codeElement = xmlDoc.CreateElement("Digital_Color_Code");
                        codeElement.InnerText = chan.ColorCode.ToString();
                        channelElement.AppendChild(codeElement);

                        XmlElement controlElement = xmlDoc.CreateElement("Is_Control_Channel");
                        controlElement.InnerText = chan.IsCc.ToString();
                        channelElement.AppendChild(controlElement);

                        if (version >= 0x2004)
                        {
                            XmlElement ChannelIndexElement = xmlDoc.CreateElement("Channel_Index");
                            ChannelIndexElement.InnerText = chan.ChannelIndex.ToString();
                            channelElement.AppendChild(ChannelIndexElement);
                        }
                    }
                }

                s = xmlDoc.OuterXml;
            }
            catch (Exception oops)
            {
                // On failure the error is logged and an empty string is returned instead of
                // throwing.
                ErrLg.Write("Exception in frequency file ComposeXml :" + oops.ToString());
            }
            return s;
        }

        public void UpdateFromFile(string xmlData)
        {
            XmlNode node;
            XmlDocument xmlDoc = new XmlDocument();

            xmlDoc.LoadXml(xmlData);

            node = xmlDoc.SelectSingleNode(@"/Neptune_Option_Board_Frequencies/Version");
            Version = UInt16.Parse(node.InnerText, System.Globalization.NumberStyles.HexNumber);
            // Files at 0x2002 are raised to 0x2003. Neither version reads Channel_Index, so such
            // channels take their position in the site as the index.
            if (Version == 0x2002)            Version = 0x2003;

            node = xmlDoc.SelectSingleNode(@"/Neptune_Option_Board_Frequencies/Network_ID");
            NetworkId = UInt16.Parse(node.InnerText);

            node = xmlDoc.SelectSingleNode(@"/Neptune_Option_Board_Frequencies/Site_Count");
            // The site count is parsed as a byte, so a value above 255 throws.
            int site_count = byte.Parse(node.InnerText);

            XmlNodeList siteIds = xmlDoc.SelectNodes(@"/Neptune_Option_Board_Frequencies/Site/Site_ID");
            XmlNodeList siteNames = xmlDoc.SelectNodes(@"/Neptune_Option_Board_Frequencies/Site/Site_Name");
            // These lists are flattened across all sites. The lookup below assumes every site has
            // exactly CHANNELS_PER_SITE channels in order; a short site shifts every later site's
            // data.
            XmlNodeList txFreqs = xmlDoc.SelectNodes(@"/Neptune_Option_Board_Frequencies/Site/Channel/Tx_Freq");
            XmlNodeList rxFreqs = xmlDoc.SelectNodes(@"/Neptune_Option_Board_Frequencies/Site/Channel/Rx_Freq");
            XmlNodeList colors = xmlDoc.SelectNodes(@"/Neptune_Option_Board_Frequencies/Site/Channel/Digital_Color_Code");
            XmlNodeList cc = xmlDoc.SelectNodes(@"/Neptune_Option_Board_Frequencies/Site/Channel/Is_Control_Channel");
            XmlNodeList chanIndex = xmlDoc.SelectNodes(@"/Neptune_Option_Board_Frequencies/Site/Channel/Channel_Index");

            Sites.Clear();
            for (int i = 0; i < site_count; i++)
            {
                Site site = new Site();
                site.SiteId = byte.Parse(siteIds.Item(i).InnerXml);
                site.SiteName = siteNames.Item(i).InnerXml;
                for (int j = 0; j < CHANNELS_PER_SITE; j++)
                {
                    Channel chan = new Channel();
                    int index = (i * CHANNELS_PER_SITE) + j;
                    chan.TxFreq = double.Parse(txFreqs.Item(index).InnerXml);
                    chan.RxFreq = double.Parse(rxFreqs.Item(index).InnerXml);
                    chan.ColorCode = byte.Parse(colors.Item(index).InnerXml);
                    chan.IsCc = bool.Parse(cc.Item(index).InnerXml);
                    // This reads the field just set from the file, so Channel_Index is required
                    // for 0x2004 and above, and a missing node throws.
                    if (version >= 0x2004)
                    {
                        chan.ChannelIndex = byte.Parse(chanIndex.Item(index).InnerXml);
                    }
                    else
                    {
                        chan.ChannelIndex = (byte)j;
                    }
                    site.Channels.Add(chan);
                }
                Sites.Add(site);
            }
        }
        
        /// <summary>
        /// 'EncodeForOtaCrc'
        /// This function should pack up the sites into a memory stream in the exact same way that the DSP's calculate the CRC
        /// The ms returned from this function is only used for calculating the Crc32 value. It does not encode NetworkID, or site names and Ids,
        /// since these are redundant in the rebrand.
        /// </summary>
        public MemoryStream EncodeForOtaCRC()
        {
            MemoryStream ms = new MemoryStream();

            // variables for maintaining order in how we process the siteId and siteIndex variables inherent in
            // our FrequencyFile object
            List<Site> sitesOrder = new List<Site>(6);
            // The CRC input is always 6 sites × 15 channels × 8 bytes = 720 bytes. Sites with ids
            // 1..6 fill their slots; any other id is left out of the CRC.
            for (int i = 0; i < 6; i++)
            {
                Site s = new Site();
                s.SiteIndex = (byte)i;
                s.SiteName = "Site " + i;
                s.SiteId = (byte)(i + 1); // explicitly, the SiteId must be the SiteIndex + 1
                for (int c = 1; c <= FrequencyFile.CHANNELS_PER_SITE; c++)
                {
                    Channel chan = new Channel();
                    chan.ChannelIndex = (byte)(c - 1);
                    s.Channels.Add(chan);
                }
                sitesOrder.Add(s);
            }

            // order the sites for writing
            for (int i = 0; i < sitesOrder.Count; i++)
            {
                foreach (Site site in sites)
                {
                    if (sitesOrder[i].SiteId == site.SiteId)
                    {
                        sitesOrder[i] = site;
                        break;
                    }
                }
            }

            // now the sites vars are in order, so write out the freq info
            foreach (Site site in sitesOrder)
            {
                foreach (Channel c in site.Channels)
                {
                    UInt32 tx = (UInt32)(c.TxFreq / 10);
                    UInt32 rx = (UInt32)(c.RxFreq / 10);
                    byte[] ba = new byte[8]; // there is no site Id in this incoming stream

                    // if the frequencies are empty, write out "0xff" for all bytes
                    if ((c.TxFreq == 0.0) || (c.RxFreq == 0.0))
                    {
                        for (int i = 0; i < 8; i++)
                        {
                            ba[i] = 0xff;
                        }
                    }
                    else
                    {
                        // ChannelIndex is used here, where Encode uses list position. The two must
                        // agree, or the CRC will not match the payload.
                        ba[0] = (byte)(c.ChannelIndex << 4);

                        // IsCc attribute is the only bit that is not part of the VersionedFiles.dll (which is agnostic of the channel CC bit)
                        if (c.IsCc) ba[0] |= (byte)0x8;
                        ba[0] |= (byte)((tx >> 24) & 0x7);
                        ba[1] = (byte)((tx >> 16) & 0xff);
                        ba[2] = (byte)((tx >> 8) & 0xff);
                        ba[3] = (byte)((tx >> 0) & 0xff);
                        ba[4] = (byte)((uint)((uint)(c.ColorCode) << 4));
                        ba[4] |= (byte)((rx >> 24) & 0x7);
                        ba[5] = (byte)((rx >> 16) & 0xff);
                        ba[6] = (byte)((rx >> 8) & 0xff);
                        ba[7] = (byte)((rx >> 0) & 0xff);
                    }
                    for (int i = 0; i < 8; i++)
                        ms.WriteByte(ba[i]);
                }
            }
            return ms;
        }

        /// <summary>
        /// EncodeForOTA
        /// Encodes the frequency file in the DSP message format, in preparation for transfer to the
        /// DSP for programming.
        /// </summary>
        public void EncodeForOTA(MemoryStream ms)
        {
            MemoryStream encodedMs = new MemoryStream();
            UInt32 tx, rx;

            ByteShift.PutUShortInBuff((ushort)(NetworkId << 4), encodedMs);
            // This is a fixed byte pair that follows the network header. DecodeFromSavedOTA skips
            // it as the channel-count byte and the next byte.
            encodedMs.WriteByte(0x06);
            encodedMs.WriteByte(0x00);
            foreach (Site s in sites)
            {
                foreach (Channel c in s.Channels)
                {
                    if (c.TxFreq != 0 || c.RxFreq != 0)
                    {
                        tx = (uint)(c.TxFreq / 10);
                        rx = (uint)(c.RxFreq / 10);
                        byte[] ba = new byte[9];
                        ba[0] = s.SiteId;
                        ba[1] = (byte)((uint)c.ChannelIndex << 4);
                        if (c.IsCc) ba[1] |= (byte)0x8;
                        ba[1] |= (byte)((tx >> 24) & 0x7);
                        ba[2] = (byte)((tx >> 16) & 0xff);
                        ba[3] = (byte)((tx >> 8) & 0xff);
                        ba[4] = (byte)((tx >> 0) & 0xff);
                        ba[5] = (byte)(c.ColorCode << 4);
                        ba[5] |= (byte)((rx >> 24) & 0x7);
                        ba[6] = (byte)((rx >> 16) & 0xff);
                        ba[7] = (byte)((rx >> 8) & 0xff);
                        ba[8] = (byte)((rx >> 0) & 0xff);
                        for (int i = 0; i < 9; i++)
                        {
                            encodedMs.WriteByte(ba[i]);
                        }
                    }
                }
            }
            // The CRC covers the fixed 6-site layout from EncodeForOtaCRC, not the bytes just
            // written to encodedMs.
            UInt32 crc32 = Form1.GetCrc32((byte[])EncodeForOtaCRC().ToArray());
            ByteShift.PutUIntInBuff((uint)crc32, encodedMs);

            ms.WriteByte(0x02);
            ms.WriteByte((byte)MajorVer);
            ms.WriteByte((byte)MinorVer);
            ByteShift.PutUShortInBuff((ushort)BuildVer, ms);
            // After writing, the current version becomes the new baseline, so isVersionDirty is
            // cleared.
            versionDirty = GetVersionString();
            CheckVersionDirty();

            // The length is cut to 16 bits and then written as 4 bytes. Payloads of 64 KiB or more
            // wrap.
            ByteShift.PutUIntInBuff((uint)(ushort)encodedMs.Length, ms);
            ms.Write(encodedMs.ToArray(), 0, (int)encodedMs.ToArray().Length);
        }

        /// <summary>
        /// When a freq file is loaded off disk, this function decodes the DSP format into an internal format that is easier
        /// for the CPS to deal with - this code derived from the original 'Decode' function.
        /// </summary>
        public void DecodeFromSavedOTA(MemoryStream ms)
        {
            byte chanIdx = 0;
            UInt32 freqFileLen = 0;
            UInt16 projBandId = 0;

            ms.ReadByte(); // drop the profile 
            MajorVer = ms.ReadByte();
            MinorVer = ms.ReadByte();
            BuildVer = ByteShift.GetUShortFromBuff(ms);
            versionDirty = GetVersionString();
            CheckVersionDirty();

            // construct the freq file version
            int tempVal = (MajorVer & 0x7) << 13;
            tempVal |= ((MinorVer & 0x7) << 10);
            tempVal |= (BuildVer & 0x3ff);
            Version = (ushort)tempVal;

            freqFileLen = (uint)ByteShift.GetUIntFromBuff(ms);
            projBandId = (UInt16)ByteShift.GetUShortFromBuff(ms);
            NetworkId = (UInt16)((UInt16)(projBandId >> 4)); // drops the Crc bit in the MSB
            ms.ReadByte(); // drop the number of channels
            ms.ReadByte(); // byte 0x07 of the above file info

            sites.Clear();
            UInt32 tx;
            UInt32 rx;
            Site newSite = new Site();
            byte curSiteId;
            byte curSiteIndex;
            sites.Add(newSite);
            int sitesIdx = 0; // index into the collection of dynamic sites
            for (int j = 0; j < FrequencyFile.CHANNELS_PER_SITE; j++)
            {
                Channel newChannel = new Channel();
                sites[sitesIdx].Channels.Add(newChannel);
                sites[sitesIdx].Channels[j].ChannelIndex = (byte)j;
            }

            bool first = false;

            // each record holds one channel; a change in site id starts a new site
            for (int i = 0; ms.Position < (ms.Length - CRC_LENGTH); i++)
            {
                curSiteId = (byte)ms.ReadByte();

                // A new site starts only when the site id changes. Records for one site that are
                // not next to each other produce duplicate sites.
                if ((first == true) && (curSiteId != sites[sitesIdx].SiteId))
                {
                    newSite = new Site();

                    // dynamically create the site based on reading the site id
                    sites.Add(newSite);
                    sitesIdx++;

                    for (int j = 0; j < FrequencyFile.CHANNELS_PER_SITE; j++)
                    {
                        Channel newChannel = new Channel();
                        sites[sitesIdx].Channels.Add(newChannel);
                        sites[sitesIdx].Channels[j].ChannelIndex = (byte)j;
                    }
                }

                first = true;

                sites[sitesIdx].SiteId = curSiteId;
                // This uses newSite, which is still the first site until a new one is created.
                sites[sitesIdx].SiteName = "Site " + newSite.SiteId;

                chanIdx = (byte)ms.ReadByte();
                tx = (uint)((chanIdx & 0x7) << 24);
                curSiteIndex = (byte)(chanIdx >> 4);
                // A channel index of 15 in the high nibble throws, because there are only 15
                // slots.
                sites[sitesIdx].Channels[curSiteIndex].ChannelIndex = curSiteIndex;

                sites[sitesIdx].Channels[curSiteIndex].IsCc = false;
                chanIdx &= 0x8; // this gets the control channel bit
                if (chanIdx != 0)
                    sites[sitesIdx].Channels[curSiteIndex].IsCc = true;

                chanIdx = (byte)ms.ReadByte();
                tx += (uint)(chanIdx << 16);
                chanIdx = (byte)ms.ReadByte();
                tx += (uint)(chanIdx << 8);
                chanIdx = (byte)ms.ReadByte();
                tx += (uint)chanIdx;

                chanIdx = (byte)ms.ReadByte();
                sites[sitesIdx].Channels[curSiteIndex].ColorCode = (byte)((chanIdx & 0xf0) >> 4);
                rx = (uint)((chanIdx & 0x7) << 24);

                chanIdx = (byte)ms.ReadByte();
                rx += (uint)(chanIdx << 16);
                chanIdx = (byte)ms.ReadByte();
                rx += (uint)(chanIdx << 8);
                chanIdx = (byte)ms.ReadByte();
                rx += (uint)chanIdx;

                sites[sitesIdx].Channels[curSiteIndex].TxFreq = tx * 10;
                sites[sitesIdx].Channels[curSiteIndex].RxFreq = rx * 10;
                sites[sitesIdx].BandWidth = GetBandwidthFromFirstFreq(sites[sitesIdx].Channels[0].TxFreq);
            }
            UInt32 crcx32 = ByteShift.GetUIntFromBuff(ms);
        }


        /// <summary>
        /// Creates a deep copy of this frequency file.
        /// </summary>
        public object Clone()
        {
            // BinaryFormatter needs every reachable type, including Site and Channel, to be
            // [Serializable], or the clone throws.
            System.Runtime.Serialization.IFormatter f = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            f.Serialize(ms, (object)this);
            ms.Position = 0;
            return f.Deserialize(ms);
        }
    }
}
