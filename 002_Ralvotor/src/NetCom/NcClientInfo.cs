using System;
using System.Net;
using System.Net.Sockets;

namespace Ralvotor.NetCom
{
    /// <summary>
    /// Contains the remote client information that is
    /// associated with a call id.
    /// </summary>
    [Serializable]
    public class NcClientInfo
    {
        int currentSeqNo = 0;
        DateTime lastCall = DateTime.Now;        
        /// <summary>
        /// IPAddress.None means no client address has been recorded yet.
        /// </summary>
        IPAddress lastIPAddress = IPAddress.None;
        int lastPort = 0;
        Guid key;

        public IPAddress LastIPAddress
        {
            get { return lastIPAddress; }
            set { lastIPAddress = value; }
        }

        public int LastPort
        {
            get { return lastPort; }
            set { lastPort = value; }
        }

        public DateTime LastCall
        {
            get { return lastCall; }
            set { lastCall = value; }
        }

        public int CurrentSeqNo
        {
            get { return currentSeqNo; }
            set { currentSeqNo = value; }
        }

        public Guid Key
        {
            get { return key; }
            set { key = value; }
        }

        /// <summary>
        /// Field for the passback to the caller's asyncallback
        /// </summary>
        public object PassBack = new object();
    }
}
