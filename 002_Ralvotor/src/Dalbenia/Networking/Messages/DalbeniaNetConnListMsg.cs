using System;
using System.Collections.Generic;

namespace Ralvotor.Dalbenia.Networking.Messages
{
    /// <summary>
    /// Layout after the base header: respToUMID at 5, a 2-byte member length at 7, members from 9,
    /// then a 2-byte resource length and the resources, all big-endian.
    /// </summary>
    public class DalbeniaNetConnListMsg : DalbeniaNetConnMsg, IRespondToNetMsgs
    {
        #region  constants...
        /// <summary>
        /// Offsets are absolute within the whole message buffer, base header included.
        /// </summary>
        private const int RESP_TO_UMID_POS = 5;

        private const int CONN_MEMBERS_LEN_POS = 7;

        private const int RESP_TO_UMID_LEN = 2;
        private const int CONN_MEMBERS_SIZE_LEN = 2;//size in bytes of the portion of the buffer that 
        //holds the ConnMembers data
        private const int REMOTE_RESOURCE_SIZE_LEN = 2;//size in bytes of the portion of the buffer that 
        //holds the RemoteResource Data
        //...constants
        #endregion constants

        #region properties

        public override ushort MsgID
        {
            get { return 20; }
        }

        public override DALBENIA_NET_MSG_CAT Category
        {
            get { return DALBENIA_NET_MSG_CAT.NET_CONN; }
        }

        public ushort RespToUMID
        {
            get { return respToUMID; }
            set { respToUMID = value; }
        }

        public System.Collections.Generic.SortedList<ushort,
            DalbeniaNetConnMember> ConnMembers
        {
            get { return connMembers; }
            set { connMembers = value; }
        }

        public SortableCollection<DalbeniaRemoteResource> RemoteResources
        {
            get { return remoteResources; }
            set { remoteResources = value; }
        }
        #endregion properties

        #region data members
        //The MsgID that this LoginMsg is requesting in its responseBody
        protected ushort respToUMID = 0;

        //Same Keyed structure as in NetConfiguration so that we
        //can use it as a simple calling mechanism and find the particular
        //connMember by its device HSID.  Would probably need to be a 
        //singal keyed setting if more than message (CONN_LOST) could 
        //contain a list of ConnMembers and the key would be singlar
        protected System.Collections.Generic.SortedList<ushort,
            DalbeniaNetConnMember> connMembers = new
                System.Collections.Generic.SortedList<ushort, DalbeniaNetConnMember>();

        //Used for the transfer of remote resources instances for connecting 
        //the consoles to the local resources that are being detected by the 
        //CONN module running on this device....
        protected SortableCollection<DalbeniaRemoteResource> remoteResources
            = new SortableCollection<DalbeniaRemoteResource>();
        #endregion data members

        #region constructors

        public DalbeniaNetConnListMsg()
            : base()
        {
        }

        public DalbeniaNetConnListMsg(byte[] buff)
            : base()
        {
            ParseBytes(buff);
        }
        #endregion constructors

        #region methods

        /// <summary>
        /// Each length header counts bytes, not entries, so the parsers advance by each item's
        /// TotalLen until that byte count is used up.
        /// </summary>
        public override void ParseBytes(byte[] buff)
        {
            //first parse the main msg header from the base class
            base.ParseBytes(buff);

            //then extract the portion of the buffer that holds 
            //the respToUMID out of the buffer
            respToUMID = ByteShift.GetUShortFromBuff(buff, RESP_TO_UMID_POS, 
                ProcType.BigEndian);

            //extract the portion of the buff that holds the number of
            //bytes in the buffer that holds the ConnMember data
            int byteLen = ByteShift.GetUShortFromBuff(buff, CONN_MEMBERS_LEN_POS, 
                ProcType.BigEndian);

            //the ConnMember data follows right after its length header
            int pos = CONN_MEMBERS_LEN_POS + CONN_MEMBERS_SIZE_LEN;
            // Returns the position just past the member block, where the resource length header
            // starts.
            pos = parseConnMembers(buff, pos, byteLen);

            //now get the number of bytes that hold the 
            //Remote resources that are being transfered to the C receiver
            //from the CONN module
            int rosByteLen = ByteShift.GetUShortFromBuff(buff, pos,
                ProcType.BigEndian);
            // Skip the 2-byte length header so pos points at the first resource.
            pos += REMOTE_RESOURCE_SIZE_LEN;

            pos = parseRemoteResources(buff, pos, rosByteLen);
        }


        /// <summary>
        /// Stops at the declared end or at the end of the buffer, whichever comes first; a zero
        /// length leaves startPos unchanged. Duplicate HSIDs keep the first entry.
        /// </summary>
        private int parseConnMembers(byte[] buff, int startPos, int len)
        {
            int endPos = startPos + len;
            //there will only be ConnMembers if there are ConnMembers in the
            //buff so only try to do them if len is not 0
            if (len > 0)
            {
                while (startPos < endPos && startPos < buff.Length)
                {
                    //while we have not parsed all the bytes that the CONN_LIST
                    //message said we were suppose to have
                    DalbeniaNetConnMember cm = new DalbeniaNetConnMember(buff, startPos);

                    //Add it to the collection, but first see if this team member
                    //is already in the collection...use the same protocol as 
                    //the ABCC2OptiSwitchCodeplug as far as checking dups because
                    //I don't know that the ConfigMessage Parse code does it...
                    if (!connMembers.ContainsKey(cm.HSID))
                    {
                        connMembers.Add(cm.HSID, cm);
                    }

                    // Items are variable length, so the next item starts TotalLen bytes on; an
                    // item crossing the declared end still gets parsed whole.
                    startPos += cm.TotalLen;
                }
            }

            return startPos;
        }


        /// <summary>
        /// Same bounds as the member parser; duplicates are judged by the collection's Contains,
        /// and the first copy is kept.
        /// </summary>
        private int parseRemoteResources(byte[] buff, int startPos, int len)
        {
            int endPos = startPos + len;
            //there will only be Resources if there are Resources in the
            //buff so only try to do them if len is not 0
            if (len > 0)
            {
                while (startPos < endPos && startPos < buff.Length)
                {
                    //while we have not parsed all the bytes that the CONN_LIST
                    //message said we were suppose to have
                    DalbeniaRemoteResource rr = new DalbeniaRemoteResource(buff, startPos);

                    //Add it to the collection, but first see if this resource
                    //is already in the collection
                    if (!remoteResources.Contains(rr))
                    {
                        remoteResources.Add(rr);
                    }

                    startPos += rr.TotalLen;
                }
            }

            return startPos;
        }

        /// <summary>
        /// msgLen is increased before base.ToBytes so the base sizes the buffer for this level's
        /// payload too. The 6 covers the three 2-byte fields: respToUMID and both length headers.
        /// </summary>
        public override byte[] ToBytes()
        {
            //first get the message into an array the way it is parsed by its parent.
            ushort ConnMembersByteLen = (ushort)this.getConnMembersTotalLen();
            // Lengths are cast to ushort, so totals over 65535 bytes wrap and no longer match the
            // data written.
            ushort RemoteResourceByteLen = (ushort)this.getRemoteResourcesTotalLen();
            // msgLen is added to, not assigned, so each call to ToBytes grows it again.
            msgLen += (ushort)(6 + ConnMembersByteLen + RemoteResourceByteLen);

            //...and its ancestors
            byte[] buf = base.ToBytes();

            //Add the data pertinent to this level
            ByteShift.PutUShortInBuff(buf, RESP_TO_UMID_POS, this.respToUMID,
                ProcType.BigEndian);

            //And the data pertinent to later levels...
            ByteShift.PutUShortInBuff(buf, CONN_MEMBERS_LEN_POS,
                ConnMembersByteLen, ProcType.BigEndian);


            //so that we can use it as the advancing start j for 
            //the placement of the ConnMemeberBytes into the buff...
            int j = 9;
            // 9 is CONN_MEMBERS_LEN_POS plus its 2-byte header, where the first member is written.
            j = this.placeConnMemberBytes(buf, j);//add the size of the 
            //connMembers len header

            ByteShift.PutUShortInBuff(buf, j, RemoteResourceByteLen,
                ProcType.BigEndian);
            // Skip the 2-byte resource length header just written.
            j += 2;

            j = this.placeRemoteResourcesBytes(buf, j);

            //finally return the completed byte array.
            return buf;
        }

        private int getConnMembersTotalLen()
        {
            int retVal = 0;
            foreach (KeyValuePair<ushort, DalbeniaNetConnMember> connMemberKVP in connMembers)
            {
                retVal += connMemberKVP.Value.TotalLen;
            }

            return retVal;
        }

        private int getRemoteResourcesTotalLen()
        {
            int retVal = 0;
            foreach (DalbeniaRemoteResource rr in remoteResources)
            {
                retVal += rr.TotalLen;
            }

            return retVal;
        }


        /// <summary>
        /// Writes members in SortedList key order, ascending HSID, and returns the position just
        /// past the last one.
        /// </summary>
        private int placeConnMemberBytes(byte[] buff, int startPos)
        {
            //copy each connMember into the buff...
            foreach (KeyValuePair<ushort, DalbeniaNetConnMember> connMemberKVP in connMembers)
            {
                connMemberKVP.Value.PlaceBytes(buff, startPos);//the ConnMember
                //serializes its own bytes into buff so we don't have
                //to worry about that here.

                //Now advance the position...
                startPos += connMemberKVP.Value.TotalLen;
            }

            return startPos;
        }

        /// <summary>
        /// Writes resources in collection order and returns the position just past the last one.
        /// </summary>
        private int placeRemoteResourcesBytes(byte[] buff, int startPos)
        {
            //copy each remote resource into the buff...
            foreach (DalbeniaRemoteResource rr in remoteResources)
            {
                rr.PlaceBytes(buff, startPos);//the remote resource
                //serializes its own bytes into buff so we don't have
                //to worry about that here.

                //Now advance the position...
                startPos += rr.TotalLen;
            }

            return startPos;
        }

        #endregion methods
    }
}
