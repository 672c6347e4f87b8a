/*
 * Models a latching-only alert for a user kill at a site, identified by site number, hsid and min.
 * The same three numbers feed the description, the key and the XML export, so two alerts with
 * equal values share a key. XmlExport fills a fixed template with those values and appends any
 * meta info as already-built XML.
 */
using System;
using System.Data.SqlClient;

namespace Ralvotor.Solnonex.Alerts
{
    [Serializable]
    public class SolnonexKillUserAlert : SolnonexAlert
    {
        private int hsid = 0;
        private int min = 0;

        /// <summary>
        /// Placeholders {0} to {2} take site, hsid and min; {3} takes the serialized meta info,
        /// which is inserted unescaped after the Unit element.
        /// </summary>
        string xml = "<SolnonexKillUserAlert>" +
           "<SiteNo>{0}</SiteNo>" +
           "<Unit>" +
              "<Hsid>{1}</Hsid>" +
              "<Min>{2}</Min>" +
           "</Unit>" +
           "{3}" +
        "</SolnonexKillUserAlert>";

        /// <summary>
        /// Leaves hsid and min at 0 but still marks the alert latching-only, like the other
        /// constructor.
        /// </summary>
        public SolnonexKillUserAlert()
            : base()
        {
            isLatchingOnly = true;
        }

        public SolnonexKillUserAlert(int siteNo, int hsid, int min)
            : base()
        {
            isLatchingOnly = true;
            this.siteNo = siteNo;
            this.hsid = hsid;
            this.min = min;
        }

        public int Hsid
        {
            get { return hsid; }
            set { hsid = value; }
        }
        public int Min
        {
            get { return min; }
            set { min = value; }
        }

        public override string Name
        {
            get { return "SOLNONEX Kill User"; }
        }

        public override string Description
        {
            // For example, site 5, hsid 12 and min 3 give "User kill detected at site 5: 12-3".
            get { return String.Format("User kill detected at site {0}: {1}-{2}", siteNo, hsid, min); }
        }

        public override string MailString
        {
            get { return Description; }
        }

        public override string GetKey
        {
            get { return BuildKey(siteNo, hsid, min); }
        }

        /// <summary>
        /// The same site, hsid and min always give the same key, e.g. site 5, hsid 12, min 3 gives
        /// "SOLNONEX_KILL_USER_5_12_3".
        /// </summary>
        public static string BuildKey(int siteNo, int hsid, int min)
        {
            return String.Format("SOLNONEX_KILL_USER_{0}_{1}_{2}", siteNo, hsid, min);
        }

        public override string XmlExport()
        {
            string metaInfoXml = "";
            // Without meta info the {3} slot gets an empty string, so the root end tag follows the
            // Unit element directly.
            if (MetaInfo != null)
                metaInfoXml = MetaInfo.XmlExport();

            return String.Format(xml, siteNo, hsid, min, metaInfoXml);
        }

        public override object Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }

    }
}
