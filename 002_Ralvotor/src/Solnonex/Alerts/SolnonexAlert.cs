/*
 * Abstract base for alerts raised about a site. Each alert holds a creation time stamp, the event
 * that triggered it, a site number and optional meta info. Latching and priority are read through
 * the meta info, with defaults when it is absent. Alerts sort by time stamp through CompareTo.
 * Subclasses supply the name, description, mail text, lookup key, XML export and cloning.
 */
using System;
using Ralvotor.Solnonex.Communications.Events;

namespace Ralvotor.Solnonex.Alerts
{
    [Serializable]
    public abstract class SolnonexAlert:IComparable,ICloneable
    {
        /// <summary>
        /// Set at construction, so unless TimeStamp is reassigned, alerts sort by the time they
        /// were created.
        /// </summary>
        private DateTime timeStamp = DateTime.Now;
        private SolnonexEvent triggeringEvent = null;
        public AlertMetaInfo MetaInfo = null;
        protected bool isLatchingOnly = false;

        public SolnonexAlert() { ; }

        protected int siteNo = 0;
        public int SiteNo
        {
            get { return this.siteNo; }
            set { this.siteNo = value; }
        }
        public bool IsLatchingOnly
        {
            get { return this.isLatchingOnly; }
        }

        /// <summary>
        /// True if the meta info marks the alert as latching or the subclass set isLatchingOnly;
        /// without meta info only the flag counts. Example: MetaInfo.IsLatching false and
        /// isLatchingOnly true gives true.
        /// </summary>
        public bool IsLatching
        {
            get 
            {
                bool islatching = false;
                if (this.MetaInfo != null)
                {
                    islatching |= MetaInfo.IsLatching;
                }
                islatching |= this.isLatchingOnly;
                
                return islatching; 
            }
        }

        public override string ToString()
        {
            return this.Name;
        }

        public abstract string Name { get; }
        public abstract string Description { get; }
        public abstract string MailString { get; }
        public abstract string GetKey { get; }
        public abstract string XmlExport();
        public abstract object Clone();

        /// <summary>
        /// An alert without meta info reports priority 0.
        /// </summary>
        public int Priority
        {
            get 
            {
                int ret = 0;
                if (this.MetaInfo != null)
                {
                    ret = this.MetaInfo.Priority;
                }
                return ret;
            }
        }

        public DateTime TimeStamp
        {
            get { return this.timeStamp; }
            set { this.timeStamp = value; }
        }

        public SolnonexEvent TriggeringEvent
        {
            get { return this.triggeringEvent; }
            set { this.triggeringEvent = value; }
        }

        /// <summary>
        /// Compares time stamps only, so two alerts created at the same instant compare as 0
        /// whatever their type or site. A null or non-alert argument raises ArgumentException. That
        /// exception is logged through ErrLg and rethrown with its original stack trace.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            try
            {
                SolnonexAlert rAlert = obj as SolnonexAlert;
                int ret = 0;
                if (rAlert != null)
                {
                    ret = this.TimeStamp.CompareTo(rAlert.TimeStamp);
                }
                else
                {
                    throw new ArgumentException("Object to compare is not an SolnonexAlert", "obj");
                }
                return ret;
            }
            catch (Exception ex)
            {
                ErrLg.Write(ex.ToString());
                throw;
            }
        }
    }
}
