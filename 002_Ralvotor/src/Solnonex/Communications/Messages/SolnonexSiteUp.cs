using System;
using Ralvotor.Solnonex.Data;
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Events;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// Indication that an RTD site has come up.
	/// </summary>
    [Serializable]
	public class SolnonexSiteUp : SrFromSolnonexMsg, ITinyBinFormattable
	{
		/// <summary>
		/// Byte offset of the 16-bit site number in the raw message, read after the base header
		/// fields.
		/// </summary>
		private const Int32 SITE_NO_POS = 14;

		private int siteNo = 0;
		public int SiteNo
		{
			get {return this.siteNo;}
			set {this.siteNo = value;}
		}

		public override SolnonexMsgCategory Category
		{
			get {return SolnonexMsgCategory.Rtd;}
		}

        public override string MsgDescription()
        {
            return "Site Up Message.";    
        }
        public override string MsgTitle()
        {
            return "Site Up";    
        }

        /// <summary>
        /// The base parse must run first so the shared header fields are filled before the site
        /// number is read.
        /// </summary>
        public override void ParseSolnonexBytes(Byte[] fromSolnonex)
        {
            base.ParseSolnonexBytes(fromSolnonex);

			// Read big-endian as an unsigned 16-bit value, so SiteNo is always in the range 0 to
			// 65535 after a parse.
			this.siteNo = ByteShift.GetUShortFromBuff(fromSolnonex, SITE_NO_POS, ProcType.BigEndian);
        }

		/// <summary>
		/// Writes the base bytes, then siteNo as a 4-byte Int32. TinyDeseralize must read them back
		/// in this same order.
		/// </summary>
		public override Byte[] TinySeralize()
		{
			// initial capacity; the stream grows as needed
			System.IO.MemoryStream ms = new System.IO.MemoryStream(256);
			System.IO.BinaryWriter sw = new System.IO.BinaryWriter(ms);

			// first serialize the base class
			sw.Write(base.TinySeralize());

			// Now we serialize this object
			sw.Write(this.siteNo);

			return ms.ToArray();
		}

		/// <summary>
		/// The base object is read first from the same stream. The next 4 bytes are then taken as
		/// siteNo.
		/// </summary>
		public override void TinyDeseralize(System.IO.Stream s)
		{
			System.IO.BinaryReader sr = new System.IO.BinaryReader(s);
			// first de-serialize the base object
			base.TinyDeseralize(s);
			// now de-serialize this object
			this.siteNo = sr.ReadInt32();
		}

		public override void TinyDeseralize(Byte[] buf)
		{
			TinyDeseralize(new System.IO.MemoryStream(buf));
		}
		public override void TinyDeseralize(byte[] buf, int start)
		{
			// Reads from start to the end of buf. A start greater than buf.Length makes the stream
			// constructor throw.
			TinyDeseralize(new System.IO.MemoryStream(buf, start, buf.Length - start));
		}

    }
}
