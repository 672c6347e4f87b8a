/*
 * Carries a remote console's answer to a chat connection request (message ID 11). It holds an
 * accept flag byte at offset 5, followed by a serialized chat member from offset 6. Parsing and
 * building both let the base class handle the common header first.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Dalbenia.Networking.Messages
{
    using Messages = Ralvotor.Dalbenia.Networking.Messages;

    /// <summary>
    /// Chat connection request response message from remote console
    /// </summary>
    public class DalbeniaNetConnReqResp : DalbeniaNetConnMsg
    {
        protected const Int32 CHAT_ACC_POS = 5; // chat accepted pos
        protected const Int32 CHAT_MEMBER_POS = 6; // pos at which the chat member begins

        private bool bChatAccepted = false; // user response as to whether or not the chat is accepted
        private DalbeniaNetConnMember chatMember; // host server info

        public override UInt16 MsgID
        {
            get { return 11; }
        }

        public override DALBENIA_NET_MSG_CAT Category
        {
            get { return DALBENIA_NET_MSG_CAT.NET_CONN; }
        }

        public bool ChatAccepted
        {
            get { return bChatAccepted; }
            set { bChatAccepted = value; }
        }

        public DalbeniaNetConnMember ChatMember
        {
            get { return chatMember; }
            set { chatMember = value; }
        }

        public DalbeniaNetConnReqResp()
        {
            
        }

        public DalbeniaNetConnReqResp(Byte[] buff)
        {
            ParseBytes(buff);
        }

        public override void ParseBytes(Byte[] buff)
        {
            base.ParseBytes(buff);
            // Any nonzero byte reads as accepted, and zero as declined.
            bChatAccepted = Convert.ToBoolean(buff[DalbeniaNetConnReqResp.CHAT_ACC_POS]);
            chatMember = new DalbeniaNetConnMember(buff, DalbeniaNetConnReqResp.CHAT_MEMBER_POS);
        }

        /// <summary>
        /// With no chat member set, the result is an empty array and msgLen is left unchanged.
        /// </summary>
        public override Byte[] ToBytes()
        {
            Byte[] buff = new Byte[0];

            if (chatMember != null)
            {
                // The extra 1 counts the accept-flag byte at offset 5, which comes before the
                // member at offset 6.
                msgLen += (UInt16)(chatMember.TotalLen + 1);
                buff = base.ToBytes();
                buff[DalbeniaNetConnReqResp.CHAT_ACC_POS] = Convert.ToByte(bChatAccepted);
                chatMember.PlaceBytes(buff, DalbeniaNetConnReqResp.CHAT_MEMBER_POS);
            }

            return buff;
        }
    }
}
