/*
 * Defines the alert raised when a console fails to register at a site. It is latching only. Its
 * error text has trailing and leading NUL characters removed, and its key combines the site number
 * with the time the object was created. Description and MailString give the same text, while
 * XmlExport carries only the site number and any meta info.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Alerts
{
    /// <summary>
    /// Raised when a console fails to login to an Rtd            
    /// </summary>
    [Serializable]
    public class SolnonexSrConsoleFailedReg : SolnonexAlert
    {
        private const String XML = "<SolnonexSrConsoleFailedReg><SiteNo>{0}</SiteNo>{1}</SolnonexSrConsoleFailedReg>";

        private String errText = "";
        /// <summary>
        /// This is captured once at construction and is part of GetKey, so two alerts for the same
        /// site get different keys unless they are created within the same second of DateTime's
        /// default string form.
        /// </summary>
        private DateTime alertDate = DateTime.Now; 

        public SolnonexSrConsoleFailedReg(int siteNo, String errText)
        {
            this.siteNo = siteNo;
            this.isLatchingOnly = true;
            // The Trim removes NUL padding from both ends of the text; a null errText throws here.
            this.errText = errText.Trim('\0');
        }

        public SolnonexSrConsoleFailedReg()
        {
            this.isLatchingOnly = true;
            this.errText = errText.Trim('\0');
        }

        public override String Name
        {
            get { return "Console Failed to Register";  }
        }

        public String ErrorText 
        {
            get { return errText; }
            set { errText = value; }
        }

        public override String Description
        {
            get { return String.Format("The console at site {0} failed to register:{1}", siteNo, errText); }
        }

        public override string MailString
        {
            get { return Description; }
        }

        public override string GetKey
        {
            get { return this.BuildKey(siteNo); }
        }

        public String BuildKey(int siteNo)
        {
            return String.Format("CONSOLE_FAILED_REG_{0}_{1}", siteNo, alertDate.ToString());
        }

        public override string XmlExport()
        {
            String metaInfo = "";
            if (MetaInfo != null)
                metaInfo = MetaInfo.XmlExport();

            // The error text is not part of the XML; only the site number and the meta-info XML
            // are written.
            return String.Format(XML, SiteNo, metaInfo);
        }
        public override object Clone()
        {
            // The copy gets its own alertDate from its constructor, so its GetKey can differ from
            // the original's.
            SolnonexSrConsoleFailedReg a = new SolnonexSrConsoleFailedReg();
            a.SiteNo = SiteNo;
            a.ErrorText = this.errText;
            if (MetaInfo != null)
                a.MetaInfo = (AlertMetaInfo)MetaInfo.Clone();
            a.TimeStamp = this.TimeStamp;
            return a;

        }
    }
}
