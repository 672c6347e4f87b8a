/*
 * Carries one chat line between consoles, as the network message with ID 15. The sender's HSID is
 * a big-endian ushort at offset 5, and the text fills every byte from offset 7 to the end.
 * ParseBytes and ToBytes each let the base class handle the common header first, then read or
 * write these two fields. The text encoding defaults to ASCII and is set through EncodingType.
 */
using System;
using System.Text;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Dalbenia.Networking.Messages
{
    /// <summary>
    /// A chat conversation message
    /// </summary>
    public class DalbeniaChatConv : DalbeniaNetConnMsg
    {
        /// <summary>
        /// Two bytes for the sender HSID, which sits at offsets 5–6 just before the conversation at
        /// 7.
        /// </summary>
        protected const Int32 CHAT_CONV_HEADER_LEN = 2; // msgId = 15, DalbeniaUserTransport (ID + protocol)
        protected const Int32 SENDING_HSID_POS = 5; // starting position of the hsid of the user sending this chat message
        protected const Int32 CONVERSATION_POS = 7; // starting position of the conversation

        protected ushort sendingHSID; // hsid of the user sending this chat message
        protected string conversation; // may be unicode or ascii.  depending on advertisements

        public override UInt16 MsgID
        {
            get { return 15; }
        }

        public override DALBENIA_NET_MSG_CAT Category
        {
            get { return DALBENIA_NET_MSG_CAT.NET_CONN; }
        }

        public ushort SendingHSID
        {
            get { return sendingHSID; }
            set { sendingHSID = value; }
        }

        public String Conversation
        {
            get { return conversation; }
            set { conversation = value; }
        }
        public System.Text.Encoding EncodingType
        {
            get { return this.encodingType; }
            set { this.encodingType = value; }
        }
        /// <summary>
        /// Field initializers run before any constructor body, so the byte-array constructor always
        /// decodes with ASCII.
        /// </summary>
        protected System.Text.Encoding encodingType = System.Text.Encoding.ASCII;

        public DalbeniaChatConv()
        {
        }

        public DalbeniaChatConv(Byte[] bytes)
        {
            ParseBytes(bytes);
        }

        public override void ParseBytes(Byte[] buff)
        {
            base.ParseBytes(buff);
            sendingHSID = ByteShift.GetUShortFromBuff(buff, DalbeniaChatConv.SENDING_HSID_POS, ProcType.BigEndian);
            // There is no length field; the conversation is every byte from offset 7 to the end of
            // the buffer.
            conversation = encodingType.GetString(buff, DalbeniaChatConv.CONVERSATION_POS, buff.Length - DalbeniaChatConv.CONVERSATION_POS);
        }

        public override Byte[] ToBytes()
        {
            // msgLen must grow before base.ToBytes runs, because the base sizes the buffer from
            // it. For example, "hi" in ASCII adds 2 + 2 = 4.
            msgLen += (UInt16)(DalbeniaChatConv.CHAT_CONV_HEADER_LEN + encodingType.GetByteCount(conversation));

            Byte[] buff = base.ToBytes();
            ByteShift.PutUShortInBuff(buff, DalbeniaChatConv.SENDING_HSID_POS, sendingHSID, ProcType.BigEndian);
            ByteShift.PutBytesInBuff(buff, DalbeniaChatConv.CONVERSATION_POS, encodingType.GetBytes(conversation), encodingType.GetByteCount(conversation));

            return buff;
        }
    }
}
