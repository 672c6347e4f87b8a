/*
 * Defines the NetCom wire messages. Every message carries a Guid token. A response also carries
 * the sequence number of the request it answers. The authentication response adds a grant status,
 * a server key and an opaque pass-back object. All of these types are marked serializable so they
 * can be written as whole object graphs.
 */
using System;

namespace Ralvotor.NetCom.Messages
{
    public enum NcAuthStatus { Granted, Denied }

	/// <summary>
	/// Base class for any message that needs to be sent
	/// over the wire in a serialized format.  All messages
	/// must have a token so that the sender can tell if
	/// it needs to process a message.
	/// </summary>
	[Serializable]
    public abstract class NcMessage
    {
        Guid token;

        public NcMessage()
		{}

        public Guid Token
        {
            get { return this.token; }
            set { this.token = value; }
        }
    }

    [Serializable]
    public abstract class NcResponse : NcMessage
    {
        /// <summary>
        /// Stays 0 when the parameterless constructor is used.
        /// </summary>
        int sentSeqNo = 0;
        public NcResponse() : base() { }
        public NcResponse(int sentSeqNo)
            : base()
        {
            this.sentSeqNo = sentSeqNo;
        }

        public int SentSeqNo
        {
            get { return this.sentSeqNo; }
            set { this.sentSeqNo = value; }
        }
    }

    [Serializable]
    public class NcAuthResponse : NcResponse
    {
        public Guid Token;
        /// <summary>
        /// Starts as Denied, so a response whose status is never set refuses access.
        /// </summary>
        public NcAuthStatus Status = NcAuthStatus.Denied;
        public string ServerKey = null;
        public object PassBack = null;

        public NcAuthResponse()
            : base() { }
    }
}
