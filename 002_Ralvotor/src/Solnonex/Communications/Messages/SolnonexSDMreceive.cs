/*
 * Parses the canned text message stream a SOLNONEX unit sends: two big-endian 16-bit fields, then
 * NUL-terminated ASCII text starting at offset 4. The same fields are written to and read from a
 * compact binary form that chains through the base class.
 */
using System;
using System.IO;
using System.Text;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// This data object represents the canned message stream output from the SOLNONEX unit.
	/// </summary>
	[Serializable]
	public class SolnonexSDMreceive : FromSolnonexMsg,ITinyBinFormattable
	{
		private const int CAN_MSG_UNIT = 0;
		private const int CAN_MSG_HSID = 2;
		private const int CAN_MSG_POS  = 4;
		/// <summary>
		/// The text scan stops after this many bytes even when no NUL byte is found.
		/// </summary>
		private const int CAN_MSG_TEXT_LEN = 128;
		private string textMssg = null;
		private int userMin  = 0x00;
		private int userHsid = 0x00;
		private int fromHsid = 0x00;

		public SolnonexSDMreceive()
		{
			
		}

		public SolnonexSDMreceive(byte[] fromSolnonex)
		{
			ParseSolnonexBytes(fromSolnonex);
		}

		public int UserMin
		{
			get { return userMin; }
			set	{ userMin = value; }
		}

		public int UserHsid
		{
			get { return userHsid; }
			set	{ userHsid = value; }
		}

		public int FromHsid
		{
			get { return fromHsid; }
			set	{ fromHsid = value; }
		}

		public string TextMssg
		{
			get { return textMssg; }
			set	{ textMssg = value; }
		}
		//==============================================================//
		//						FromSolnonexMsg Overrides	                //
		//==============================================================//
		
		public override void ParseSolnonexBytes(byte[] fromMsg)
		{
			int strLen = 0;
			// Offsets 0 and 2 hold the two 16-bit values, and text starts at CAN_MSG_POS.
			this.userMin  = ByteShift.GetUShortFromBuff(fromMsg, CAN_MSG_UNIT, ProcType.BigEndian);
			this.userHsid = ByteShift.GetUShortFromBuff(fromMsg, CAN_MSG_HSID, ProcType.BigEndian);

			// Counts bytes up to the first NUL, capped at 128. For example, "HI" then 0x00 gives
			// strLen 2. The buffer must reach past the last byte the scan examines, or indexing
			// throws.
			while( strLen < CAN_MSG_TEXT_LEN ) 
			{
				if( fromMsg[CAN_MSG_POS + strLen] == 0x00) // Search for a null terminator
				{
					break;
				}
				strLen++;
			}

			Encoding ascEnc = Encoding.ASCII;
			this.textMssg = ascEnc.GetString(fromMsg, CAN_MSG_POS, strLen );
		}
		

		public override SolnonexMsgCategory Category
		{
			get { return SolnonexMsgCategory.Rtd; }
		}

		public override string MsgDescription()
		{
			return "Canned text message data stream from the SOLNONEX.";
		}

		public override string MsgTitle()
		{
			return "Canned text message data";
		}

		#region ITinyBinFormattable Members

		public override byte[] TinySeralize()
		{
			MemoryStream ms = new MemoryStream(256);
			BinaryWriter bw = new BinaryWriter(ms);
			
			// The base fields go first as raw bytes with no length prefix, so base.TinyDeseralize
			// must read back exactly what base.TinySeralize wrote.
			bw.Write( base.TinySeralize() );
			bw.Write( this.textMssg );
			bw.Write( this.userMin );
			bw.Write( this.userHsid );
			bw.Write( this.FromHsid );
			return ms.ToArray();
		}

		public override void TinyDeseralize(Stream s)
		{
			BinaryReader br= new BinaryReader(s);
			base.TinyDeseralize(s);
			
			// The reads must follow the order of TinySeralize: string, then three Int32 values.
			textMssg = br.ReadString();
			userMin = br.ReadInt32();
			userHsid = br.ReadInt32();
			fromHsid = br.ReadInt32();
		}
		
		public override void TinyDeseralize(byte[] buf)
		{
			MemoryStream ms = new MemoryStream(buf);
			this.TinyDeseralize(ms);
		}

		public override void TinyDeseralize(byte[] buf, int start)
		{
			// Wraps the buffer from start to its end, so the message is read starting at that
			// offset.
			MemoryStream ms = new MemoryStream(buf, start, buf.Length - start);
			this.TinyDeseralize(ms);
		}
		#endregion
	}
}
