/*
 * Models the NET_CONN message with ID 12, whose payload is a single 16-bit HSID value placed right
 * after the common header. Parsing lets the base class fill the header fields from the byte array
 * and then reads the HSID from offset 5. Serializing first adds the payload size to msgLen, lets
 * the base class build the header bytes, and writes the HSID into that same array at offset 5 in
 * BigEndian order.
 */
using Ralvotor;

namespace Ralvotor.Dalbenia.Networking.Messages
{
    /// <summary>
    /// Header, header extension, payload header, payload extension
    /// unique to this message class
    /// </summary>
    public class DalbeniaNetConnAddReq : DalbeniaNetConnMsg
    {
        public const int HSID_TO_ADD_LEN = 2;

        protected ushort hsidToAdd;

        public override ushort MsgID
        {
            get { return 12; }
        }

        public override DALBENIA_NET_MSG_CAT Category
        {
            get { return DALBENIA_NET_MSG_CAT.NET_CONN; }
        }

        public ushort HSIDToAdd
        {
            get { return hsidToAdd; }
            set { hsidToAdd = value; }
        }
        /// <summary>
        /// Creates a null object of type NET_CONN_ADD_REQ class
        /// </summary>
        public DalbeniaNetConnAddReq() { }

        /// <summary>
        /// Converts the byte array to an object of type NET_CONN_ADD_REQ class using the field
        /// format rules set forth in the Ralvotor Dalbenia reference documentation
        /// </summary>
        /// <param name="bytes">byte[] src object</param>
        public DalbeniaNetConnAddReq(byte[] bytes)
        {
            // Parsing goes through the overridable ParseBytes, so the array must reach at least
            // offsets 5 and 6, where the HSID bytes sit after the header fields.
            ParseBytes(bytes);
        }

        /// <summary>
        /// Converts the payload bytes of a message to an extension object of type NET_CONN_ADD_REQ 
        /// class using the field format rules set forth in the Ralvotor Dalbenia reference documentation
        /// </summary>
        /// <param name="bytes">Full bytes with a header, extension, and payload portions</param>
        public override void ParseBytes(byte[] bytes)
        {
            base.ParseBytes(bytes);  // load header and extended header fields
            //off 5 is where payload bytes start
            hsidToAdd = ByteShift.GetUShortFromBuff(bytes, 5, ProcType.BigEndian);
        }

        /// <summary>
        /// Converts the payload bytes of a message from an extension object of type NET_CONN_ADD_REQ 
        /// class using the field format rules set forth in the Ralvotor Dalbenia reference documentation
        /// </summary>
        /// <returns>byte[] src object</returns>
        public override byte[] ToBytes()
        {
            // msgLen grows by 2 on each call and before base.ToBytes runs, so the header built
            // there already counts the HSID bytes. The array it returns is the one the HSID is
            // then written into.
            this.msgLen += HSID_TO_ADD_LEN;  // increment all needed message field sizes
            byte[] dst = base.ToBytes();  // load header and extended header bytes
            // now load payload bytes
            ByteShift.PutUShortInBuff(dst, 5, hsidToAdd, ProcType.BigEndian);

            //return concatenated complete bytes
            return dst;
        }
    }
}
