using System.Text;
using System.Collections.Generic;

namespace Ralvotor.Dalbenia.Networking.Messages
{
    /// <summary>
    /// Added members to the chat information
    /// </summary>
    public class DalbeniaNetConnAddCom : DalbeniaNetConnMsg
    {
        /// <summary>
        /// Position of the first member in the message
        /// </summary>
        private const int MEMBERS_START_POS = 5;

        public override ushort MsgID
        {
            get
            {
                return 13;
            }
        }

        public override DALBENIA_NET_MSG_CAT Category
        {
            get
            {
                return DALBENIA_NET_MSG_CAT.NET_CONN;
            }
        }
           

        #region Properties

        /// <summary>
        /// Sorted list of the conn members to add
        /// </summary>
        protected SortedList<ushort, DalbeniaNetConnMember> connMembersToAdd = new SortedList<ushort,DalbeniaNetConnMember>();
        public SortedList<ushort, DalbeniaNetConnMember> ConnMembersToAdd
        {
            get { return connMembersToAdd; }
            set { connMembersToAdd = value; }
        }

        /// <summary>
        /// Encoding use to transform data
        /// </summary>
        protected Encoding encodingType = new ASCIIEncoding();
        public Encoding EncodingType
        {
            get { return encodingType; }
            set { encodingType = value; }
        }
        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public DalbeniaNetConnAddCom()
            : base()
        {
        }

        /// <summary>
        /// Constructor that takes bytes
        /// </summary>
        /// <param name="bytes"></param>
        public DalbeniaNetConnAddCom(byte[] bytes)
        {
            ParseBytes(bytes);
        }

        /// <summary>
        /// Parses the bytes for DalbeniaNetConnAddCom
        /// </summary>
        /// <param name="buff"></param>
        public override void ParseBytes(byte[] buff)
        {
            // The list is replaced before parsing, so members from an earlier parse do not remain.
            connMembersToAdd = new SortedList<ushort, DalbeniaNetConnMember>();

            base.ParseBytes(buff);

            int currPos = MEMBERS_START_POS;
            // Members are read one after another until the buffer ends; each member's own length
            // moves the position forward.
            while (currPos < buff.Length)
            {
                DalbeniaNetConnMember member = new DalbeniaNetConnMember(buff, currPos);
                // If an HSID appears twice, only the first member with it is kept.
                if (!connMembersToAdd.ContainsKey(member.HSID))
                {
                    connMembersToAdd.Add(member.HSID, member);
                }
                // A member always counts at least four bytes, so the loop always moves forward. A
                // short tail, however, can give a member with no name.
                currPos += member.TotalLen;
            }
        }

        /// <summary>
        /// Packages the bytes for DalbeniaNetConnAddCom
        /// </summary>
        /// <returns></returns>
        public override byte[] ToBytes()
        {
            int membersLen = 0;
            foreach (KeyValuePair<ushort, DalbeniaNetConnMember> userInfo in connMembersToAdd)
            {
                membersLen += userInfo.Value.TotalLen;
            }
            // The member bytes are added to msgLen before the base builds the buffer, so the
            // buffer has room for them. Because msgLen is increased in place, calling this twice
            // adds the member length twice.
            msgLen += (ushort)(membersLen);
            byte[] buff = base.ToBytes();
            int currPos = MEMBERS_START_POS;
            // Members are written in HSID order, since the list is sorted.
            foreach (KeyValuePair<ushort, DalbeniaNetConnMember> userInfo in connMembersToAdd)
            {
                userInfo.Value.PlaceBytes(buff, currPos);
                currPos += userInfo.Value.TotalLen;
            }
            return buff;
        }
    }
}
