using System;

namespace Ralvotor.NetCom.Messages
{

    /// <summary>
    /// Login request for a network client to send to the network server
    /// </summary>
    [Serializable()]
    public class NcAuthRequest : NcRequest
    {
        /// <summary>
        /// Name the client gives itself when it logs in to the server.
        /// </summary>
        public string ClientAlias
        {
            get { return clientAlias; }
            set { clientAlias = value; }
        }
        /// <summary>
        /// Starts empty rather than null, so reading the alias before it is set never returns null.
        /// </summary>
        private string clientAlias = "";

        public NcAuthRequest() :
            base()
        {
        }
    }
}
