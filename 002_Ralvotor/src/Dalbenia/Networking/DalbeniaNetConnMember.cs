using System;
using System.Text;

namespace Ralvotor.Dalbenia.Networking
{    
    /// <summary>
    /// Holds information about a person who is part of a chat conversation.
    /// </summary>
    public class DalbeniaNetConnMember : IConvertBytes
	{
        /// <summary>
        /// Length of the chat member size attribute
        /// </summary>
        protected const int MEMBER_SIZE_LEN = sizeof(ushort);

        /// <summary>
        /// Length of the HSID attribute
        /// </summary>
        protected const int HSID_LEN = sizeof(ushort);

        /// <summary>
        /// Start position of chat member size attribute
        /// </summary>
        protected const int CHAT_MEMBER_SIZE_POS = 0;

        /// <summary>
        /// Start position of the HSID attribute
        /// </summary>
        protected const int HSID_POS = CHAT_MEMBER_SIZE_POS + MEMBER_SIZE_LEN;

        /// <summary>
        /// Start position of the user name attribute
        /// </summary>
        protected const int USER_NAME_POS = HSID_POS + HSID_LEN;

        /// <summary>
        /// Total length of the attributes in bytes
        /// </summary>
        public int TotalLen
        {
            get
            {
                int count = 0;
                count += MEMBER_SIZE_LEN;
                count += HSID_LEN;
                // The name's byte count depends on the encoding, so changing EncodingType changes
                // the length of the member on the wire.
                count += encodingType.GetByteCount(userName);
                return count; 
            }
        }

		/// <summary>
		/// HSID of the remote user
		/// </summary>
		protected ushort hsid;
		public ushort HSID
		{
			get { return hsid; }
			set { hsid = value; }
		}
		
		/// <summary>
		/// The name of the user
		/// </summary>
		protected string userName = "";
		public string UserName
		{
			get { return userName; }
			set { userName = value; }
		}

        /// <summary>
        /// Type of encoding used for the string
        /// </summary>
        protected Encoding encodingType = new ASCIIEncoding();
        public Encoding EncodingType
        {
            get { return encodingType; }
            set { encodingType = value; }
        }
		
		/// <summary>
		/// Default Constructor
		/// </summary>
		public DalbeniaNetConnMember()
		{
		}
		
		/// <summary>
		/// Constructor that takes hsid and username
		/// </summary>
		/// <param name="inHSID"></param>
		/// <param name="inUserName"></param>
        public DalbeniaNetConnMember(ushort inHSID, string inUserName)
		{
			hsid = inHSID;
			userName = inUserName;
		}

        /// <summary>
        /// Constructor that takes a stream to parse
        /// </summary>
        /// <param name="inBuff"></param>
        /// <param name="startPos"></param>
        public DalbeniaNetConnMember(byte[] inBuff, int startPos)
        {
            ParseBytes(inBuff, startPos);
        }

        /// <summary>
        /// Parse the bytes and set val
        /// </summary>
        /// <param name="buff"></param>
        /// <param name="startPos"></param>
        public void ParseBytes(byte[] buff, int startPos)
        {
            int remainBufLen = buff.Length - startPos;            
            if (remainBufLen >= MEMBER_SIZE_LEN) //make sure there is enough bytes left to get the chat member size attribute
            {
                // The size field counts the HSID plus the name, not the size field itself. For
                // example, a 5-byte name gives a size of 7 and a total of 9 bytes.
                int chatMemberInByteCount = ByteShift.GetUShortFromBuff(buff, startPos + CHAT_MEMBER_SIZE_POS, ProcType.BigEndian);
                remainBufLen -= MEMBER_SIZE_LEN;
                
                if (remainBufLen >= HSID_LEN) //make sure there is enough bytes left to get the hsid attribute
                {
                    hsid = ByteShift.GetUShortFromBuff(buff, startPos + HSID_POS, ProcType.BigEndian);
                    remainBufLen -= HSID_LEN;

                    //get the username, only if the user name length is greater then zero and remainBufLen is greater then equal to username
                    if ((chatMemberInByteCount - HSID_LEN) > 0 && remainBufLen >= (chatMemberInByteCount - HSID_LEN))
                    {
                        userName = encodingType.GetString(buff, startPos + USER_NAME_POS, chatMemberInByteCount - HSID_LEN);                        
                    }
                }
            }
        }

        /// <summary>
        /// Packages the byte stream
        /// </summary>
        /// <returns></returns>
        public void PlaceBytes(byte[] buff, int startPos)
        {
            //make sure there is enough room for the whole attributes
            if (buff.Length >= (startPos + TotalLen))
            {
                // The value written is TotalLen minus 2, which matches what ParseBytes expects in
                // the size field.
                ByteShift.PutUShortInBuff(buff, startPos + CHAT_MEMBER_SIZE_POS, (ushort)(TotalLen - MEMBER_SIZE_LEN), ProcType.BigEndian);
                ByteShift.PutUShortInBuff(buff, startPos + HSID_POS, hsid, ProcType.BigEndian);
                ByteShift.PutBytesInBuff(buff, startPos + USER_NAME_POS, encodingType.GetBytes(userName), encodingType.GetByteCount(userName));                
            }
        }

        /// <summary>
        /// Gets the text format for the chat member from the list of remote sites
        /// </summary>
        /// <param name="member"></param>
        /// <param name="remoteSites"></param>
        /// <returns></returns>
        public static string GetMemberFullName(DalbeniaNetConnMember member, SortableCollection<DalbeniaRemoteSite> remoteSites)
        {
            StringBuilder chatMemberText = new StringBuilder(); // the text to be displayed
            if (member != null && remoteSites != null)
            {
                // The site is looked up by the member's HSID. If there is no match, the overload
                // below returns an empty string.
                DalbeniaRemoteSite remoteSite = remoteSites.Find(DalbeniaRemoteSite.HSID_PROP_NAME, member.HSID);
                chatMemberText.Append(GetMemberFullName(member, remoteSite));
            }
            return chatMemberText.ToString();
        }

        /// <summary>
        /// Gets the text format for the chat member and remote site
        /// </summary>
        /// <param name="member"></param>
        /// <param name="remoteSite"></param>
        /// <returns></returns>
        public static string GetMemberFullName(DalbeniaNetConnMember member, DalbeniaRemoteSite remoteSite)
        {
            StringBuilder chatMemberText = new StringBuilder(); // the text to be displayed
            if (member != null && remoteSite != null)
            {
                if (remoteSite != null)
                {
                    chatMemberText.Append("[ ");
                    chatMemberText.Append(remoteSite.SiteName);
                    chatMemberText.Append(" ]");
                }
                // When the user name is empty, only the site name is shown.
                if (member.UserName.Length > 0)
                {
                    chatMemberText.Append(" ( ");
                    chatMemberText.Append(member.UserName);
                    chatMemberText.Append(" ) ");
                }
            }
            return chatMemberText.ToString();
        }
    }
}
