namespace Ralvotor.Dalbenia.Networking
{
    using System;

    /// <summary>
    /// Carries the connection created for an incoming request and whether that request was accepted
    /// automatically.
    /// </summary>
    public class DalbeniaConnReqEventArgs : EventArgs
    {
        private bool bIsAccepted = false;
        private DalbeniaNetConn conn;

        public DalbeniaConnReqEventArgs(DalbeniaNetConn inConn, bool bAccepted)
        {
            this.conn = inConn;
            this.bIsAccepted = bAccepted;
        }

        public DalbeniaNetConn NetConn
        {
            get
            {
                return this.conn;
            }
            set
            {
                this.conn = value;
            }
        }

        public bool IsAccepted
        {
            get
            {
                return this.bIsAccepted;
            }
            set
            {
                this.bIsAccepted = value;
            }
        }
    }
}
