/*
 * Alert raised when a site stops answering ping requests. Its mail text, key and XML all embed the
 * site number, so there is one key per site. When meta info is present, its XML is placed inside
 * the SolnonexDown element after the site number.
 */
using System;
using Ralvotor.Solnonex;

namespace Ralvotor.Solnonex.Alerts
{
    [Serializable]
    public class SolnonexDown:SolnonexAlert
    {
       public override string Name
       {
           get { return "SOLNONEX Down"; }
       }

       public override string Description
       {
           get { return "The SOLNONEX has stopped responding to ping requests."; }
       }

       public override string MailString
       {
           get { 
               return string.Format("The SOLNONEX, site {0} is down.  It is not responding to ping requests.", this.SiteNo); 
           }
       }
       public override string GetKey
       {
           // For site 3 this gives SOLNONEX_DOWN(3).
           get { return string.Format("SOLNONEX_DOWN({0})", this.SiteNo); }
       }

       public override string XmlExport()
       {
           string format = "<SolnonexDown><SiteNumber>{0}</SiteNumber>{1}</SolnonexDown>";
           // Stays empty when there is no meta info, so the format's second placeholder adds
           // nothing.
           string mi = "";
           if (this.MetaInfo != null)
           {
               mi = this.MetaInfo.XmlExport();
           }

           return string.Format(format, this.SiteNo.ToString(), mi); 
       }

       public override object Clone()
       {
           throw new Exception("The method or operation is not implemented.");
       }
    }
}
