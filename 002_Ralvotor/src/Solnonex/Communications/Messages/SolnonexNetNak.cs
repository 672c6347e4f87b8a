using System.Text;
using System.IO;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
    /// A negative acknowledge message with an option
	/// </summary>
    public class SolnonexNetNak : FromSolnonexMsg, ITinyBinFormattable
	{
        const int BODY_START_POS = 0;
        const int NET_NAK_REASON_POS = 0;

        private ushort netNakReason = 0;

        private enum NET_NAK_CAUSE
        {
            NET_NO_ERROR = 0,   //used if this code number has no error cause associated with it
            NET_NAK_PW,         //bad password during login
            NET_NAK_AUTH,       //backbone/peg does not have the protocol password of the peg/backbone
            NET_NAK_NO_ENT,     //ethernet link not running
            NET_NAK_LOCAL_BUSY, //local site busy, is all ready actively talking with remote site
            NET_NAK_REMOTE_BUSY,//remote site is busy talking with another site, can not talk to two sites at once
            NET_NAK_BAD_CRC,    //indicates that a CRC has been determined to be in error
            NET_NAK_TO,         //occurs when can't connect, or no replies before a timeout occurs
            NET_NAK_NO_MEM,     //remote site out of memory buffers so it can not process further requests
            NET_NAK_NO_ROUTE,   //communication routing not built
            NET_NAK_FILE_XFER_TO//file transfer timeout
        }

        private static string[] NET_NAK_CAUSE_STRINGS = {
                "No matching error message could be found.  If you are seeing this message please contact Ralvotor Micro Systems.",
                "The site rejected the supplied password.", 
                "The requested feature is not authorized in this system.  Please contact Ralvotor Micro Systems to purchase this feature.",
                "The site requested is not available or does not exist.",
                "The requested route is already established on the local node.",
                "The remote node is already hosting a network connection.",
                "Bad CRC in message. If you are seeing this message please contact Ralvotor Micro Systems.",
                "The site timed out in response to a communications request.  Please try your communication's request again.",
                "Cannot allocate memory.  If you are seeing this message please contact Ralvotor Micro Systems.",
                "The site requested either does not exist or the current route to that site is down.",
                "The site has given up on the transfer."
            };

		public SolnonexNetNak()
		{            
		}
		
        public SolnonexNetNak(byte[] fromSolnonex)
        {
            ParseSolnonexBytes(fromSolnonex);
        }

        /// <summary>
        /// Get the NAK message as a string
        /// </summary>
        /// <returns></returns>
        public override string MsgDescription()
        {
            StringBuilder description = new StringBuilder();            
            // Reason codes are used directly as indexes into the cause strings, so the strings
            // must stay in the same order as the enum; any code past the end falls back to the
            // first entry.
            if (netNakReason < NET_NAK_CAUSE_STRINGS.Length)
                description.Append(NET_NAK_CAUSE_STRINGS[netNakReason]);
            else
                description.Append(NET_NAK_CAUSE_STRINGS[(int)NET_NAK_CAUSE.NET_NO_ERROR]);
            return description.ToString();
        }

        /// <summary>
        /// Gets the title of the message
        /// </summary>
        /// <returns></returns>
        public override string MsgTitle()
        {
            return "Net Nak";
        }

        /// <summary>
        /// Parse the bytes and set the properties of the object
        /// </summary>
        /// <param name="fromSolnonex"></param>
        public override void ParseSolnonexBytes(byte[] fromSolnonex)
        {
            // The reason is a big-endian ushort at the start of the body, read with no length
            // check, so a body shorter than two bytes fails here.
            netNakReason = ByteShift.GetUShortFromBuff(fromSolnonex, NET_NAK_REASON_POS, ProcType.BigEndian);
        }

        /// <summary>
		/// Get the SOLNONEX message Category
		/// </summary>
		public override SolnonexMsgCategory Category
		{
			get { return SolnonexMsgCategory.Confirm; }
		}     

        public override byte[] TinySeralize()
        {
            MemoryStream buffer = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(buffer);
            // The base fields are written first and the reason last; TinyDeseralize reads them
            // back in the same order, so both sides must change together.
            writer.Write(base.TinySeralize());
            // BinaryWriter writes the ushort little-endian, unlike the big-endian wire form parsed
            // in ParseSolnonexBytes.
            writer.Write(this.netNakReason);
            return buffer.ToArray();
        }

        public override void TinyDeseralize(Stream s)
        {
            BinaryReader reader = new BinaryReader(s);
            base.TinyDeseralize(s);
            this.netNakReason = reader.ReadUInt16();
        }

        public override void TinyDeseralize(byte[] buf)
        {
            MemoryStream stream = new MemoryStream(buf);
            TinyDeseralize(stream);
        }

        public override void TinyDeseralize(byte[] buf, int start)
        {
            // The stream covers only the bytes from start to the end of the buffer.
            MemoryStream stream = new MemoryStream(buf, start, buf.Length - start);
            TinyDeseralize(stream);
        }
	}
}
