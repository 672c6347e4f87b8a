/*
 * Holds a site's index, name, byte ID, bandwidth and list of channels, and is marked serializable
 * as a unit. Clone makes a deep copy, so a copy can be edited without touching the original site
 * or its channels.
 */
using System;
using System.Collections.Generic;

namespace Neptune_Option_Board_CPS
{
    [Serializable]
    public class Site : ICloneable
    {
        private int siteIndex = 0;

        public int SiteIndex
        {
            get { return siteIndex; }
            set { siteIndex = value; }
        }
        private String siteName = "";

        public String SiteName
        {
            get { return siteName; }
            set { siteName = value; }
        }
        private byte siteId = 1;

        public byte SiteId
        {
            get { return siteId; }
            set { siteId = value; }
        }
        /// <summary>
        /// Has no setter, so callers may change the list's contents, but only Clone swaps in a new
        /// list.
        /// </summary>
        private List<Channel> channels = new List<Channel>();

        public List<Channel> Channels
        {
            get { return channels; }
        }
        private FrequencyFile.Bandwidth bandWidth = FrequencyFile.Bandwidth.INVALID;

        public FrequencyFile.Bandwidth BandWidth
        {
            get { return bandWidth; }
            set { bandWidth = value; }
        }
        #region ICloneable Members

        public object Clone()
        {
            // A memberwise copy alone would leave both sites sharing one channel list; the new
            // list and per-channel clones break that link, and null entries stay null.
            Site copy = (Site)MemberwiseClone();
            copy.channels = new List<Channel>();
            if (channels != null)
            {
                foreach (Channel channel in channels)
                {
                    copy.channels.Add(channel == null ? null : (Channel)channel.Clone());
                }
            }
            return copy;
        }

        #endregion
    }
}
