/*
 * Alert reporting a logging card error at a site, carrying free error text. The mail string and
 * XML include that text, while Description and GetKey depend only on the site number. Copy and
 * Clone carry over the site number and the error text.
 */
using System;

namespace Ralvotor.Solnonex.Alerts
{
    [Serializable]
    public class SolnonexLoggingCardAlert : SolnonexAlert
    {
        /// <summary>
        /// Template for XmlExport: {0} is the site, {1} the error text and {2} the optional
        /// metadata XML. The error text is inserted as it is.
        /// </summary>
        string xml = "<SolnonexLoggingCardAlert><SiteNo>{0}</SiteNo><ErrText>{1}</ErrText>{2}</SolnonexLoggingCardAlert>";
        string errText;

        public SolnonexLoggingCardAlert()
        {

        }

        public SolnonexLoggingCardAlert(int siteNo, string errText)
        {
            this.siteNo = siteNo;
            this.errText = errText;
        }

        public SolnonexLoggingCardAlert(SolnonexLoggingCardAlert cloneParent)
        {
            Copy(cloneParent);
        }

        /// <summary>
        /// Gets a string for mailing a the current error
        /// </summary>
        public override string MailString
        {
            get 
            {
                string metaData = "";
                if (MetaInfo != null)
                {
                    metaData = string.Format("{0}\r\nPriority:{1} {2}", MetaInfo.Alias, MetaInfo.Priority, MetaInfo.PriorityDescription);
                }
                // When there is no MetaInfo, {2} is empty, so the mail text starts directly with
                // the logging card sentence.
                return string.Format("{2}The Logging Card at Site {0} has an error:{1}.", siteNo, errText, metaData); 
            }
        }

        /// <summary>
        /// Gets or sets the text  of the current error
        /// </summary>
        public string ErrText
        {
            get { return errText; }
            set { errText = value; }
        }

       /// <summary>
        /// Creates the XML transport string for data transportation
        /// </summary>
        /// <returns></returns>
        public override string XmlExport()
        {
            string metaData = "";
            if (MetaInfo != null)
            {
                metaData = MetaInfo.XmlExport();
            }
            return string.Format(xml, siteNo, errText, metaData);
        }

        public void Copy(SolnonexLoggingCardAlert from)
        {
            // Only the site and error text are copied; TimeStamp and MetaInfo keep the new
            // instance's values.
            this.SiteNo = from.SiteNo;
            this.ErrText = from.ErrText;
        }

        public override object Clone()
        {
            return new SolnonexLoggingCardAlert(this);
        }

        public override string Description
        {
            get
            {
                return string.Format("Logging card for site {0} is missing.",siteNo);
            }
        }

        public override string GetKey
        {
            get
            {
                // There is no separator after "Site", so site 5 gives
                // "SolnonexLoggingCardAlert:Site5". Every alert for one site therefore shares one
                // key, whatever its error text.
                return string.Format("SolnonexLoggingCardAlert:Site{0}",siteNo);
            }
        }

        public override string Name
        {
            get
            {
                return "SOLNONEX Logging Card Alert";
            }
        }
    }
}
