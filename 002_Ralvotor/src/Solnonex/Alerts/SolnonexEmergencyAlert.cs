using System;
using System.Text;
using Ralvotor.Solnonex.Data;
using System.Collections.Generic;

namespace Ralvotor.Solnonex.Alerts
{
    /// <summary>
    /// This class represents an SOLNONEX Emergency Alert.
    /// </summary>
    [Serializable]
    public class SolnonexEmergencyAlert : SolnonexAlert
    {
        #region Fields
        private const int MAX_EMG_SITES = 127;
        int homeSiteNo = 0;
        SolnonexId id;
        List<ushort> hsidList = new List<ushort>();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new SolnonexEmergency instance.
        /// </summary>
        public SolnonexEmergencyAlert()
            : base()
        { }

        /// <summary>
        /// Initializes a SolnonexEmergency instance specifying initial data.
        /// </summary>
        /// <param name="homeSiteNo"></param>
        /// <param name="id"></param>
        public SolnonexEmergencyAlert(int homeSiteNo, SolnonexId id)
        {
            // The base site number is set to the home site as well.
            siteNo = homeSiteNo;
            this.homeSiteNo = homeSiteNo;
            this.id = id;
        }
        #endregion

        #region SolnonexAlert

        /// <summary>
        /// Gets a string representation of this alert for submissions as email.
        /// </summary>
        public override string MailString
        {
            get
            {
                string metaString = "";
                if (MetaInfo != null)
                {
                    // Alias and priority details come first, followed by the emergency text.
                    metaString = string.Format("{0}\r\nPriority:{1} {2}", MetaInfo.Alias, MetaInfo.Priority, MetaInfo.PriorityDescription);
                }
                // Argument {2} is the meta text, so it is printed before the ID and home site.
                return string.Format("{2}The ID:{0} has declared an emergency home site {1}.", id.ToString(), homeSiteNo, metaString);
            }
        }

        /// <summary>
        /// Gets an xml representation of this alert.
        /// </summary>
        /// <returns></returns>
        public override string XmlExport()
        {
            string blkFmt = "<SolnonexEmergencyAlert><HomeSite>{0}</HomeSite><InvolvedSites>{1}</InvolvedSites>{2}{3}</SolnonexEmergencyAlert>";
            // Each entry in hsidList is written as one SiteNo element.
            string hsidFmt = "<SiteNo>{0}</SiteNo>";
            StringBuilder sitesBld = new StringBuilder(256);

            for (int i = 0; i < hsidList.Count; i++)
            {
                sitesBld.Append(string.Format(hsidFmt, hsidList[i]));
            }
            string metaStr = "";
            if (MetaInfo != null)
            {
                metaStr = MetaInfo.XmlExport();
            }
            return string.Format(blkFmt, homeSiteNo, sitesBld.ToString(), id.XmlExport(), metaStr);
        }

        /// <summary>
        /// Initializes a new SolnonexEmergency instance from another SolnonexEmergency.
        /// </summary>
        /// <param name="alert"></param>
        public SolnonexEmergencyAlert(SolnonexEmergencyAlert alert)
        {
            Copy(alert);
        }

        /// <summary>
        /// The emergency's home site number.
        /// </summary>
        public int HomeSiteNo
        {
            get
            {
                return homeSiteNo;
            }
            set
            {
                homeSiteNo = value;
            }
        }

        /// <summary>
        /// The identifier of the used declaritn the emergency.
        /// </summary>
        public SolnonexId Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// If a topology, this is the list of sites reportedly involved in the emergency.
        /// </summary>
        public List<ushort> HsidList
        {
            get
            {
                return hsidList;
            }
            set
            {
                hsidList = value;
            }
        }

        /// <summary>
        /// Copies parameters from another instance.
        /// </summary>
        /// <param name="alert"></param>
        public void Copy(SolnonexEmergencyAlert alert)
        {
            homeSiteNo = alert.HomeSiteNo;
            id = alert.Id;
            // Entries are copied into this list, so the two alerts do not share a list. The Id
            // reference itself is shared.
            hsidList.Clear();
            foreach (ushort hsid in alert.HsidList)
                hsidList.Add(hsid);
            TimeStamp = alert.TimeStamp;
        }

        /// <summary>
        /// Override SolnonexAlert
        /// </summary>
        public override string Name
        {
            get
            {
                return "Emergency";
            }
        }

        /// <summary>
        /// Override SolnonexAlert
        /// </summary>
        public override string Description
        {
            get
            {
                return string.Format("Radio emergency declared at Site {0}, User {1}.", homeSiteNo, Id.ToString());
            }
        }

        /// <summary>
        /// Creates the key used to index this alert.
        /// </summary>
        ///<param name="siteNo"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string BuildKey(int siteNo, SolnonexId id)
        {
            // For example, site 3 gives "SolnonexEmergencyAlert:SiteNo:3:Unit:" followed by id.Key.
            return "SolnonexEmergencyAlert:SiteNo:" + siteNo + ":Unit:" + id.Key;
        }

        /// <summary>
        /// Sets the SolnonexAlert Key to make searching for and storage easier.
        /// </summary>
        public override string GetKey
        {
            get
            {
                // The key follows HomeSiteNo, so changing the home site changes the key.
                return BuildKey(homeSiteNo, id);
            }
        }

        #region ICloneable Members

        /// <summary>
        /// Creates a deep copy of this class instance.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new SolnonexEmergencyAlert(this);
        }

        #endregion
        #endregion
    }
}
