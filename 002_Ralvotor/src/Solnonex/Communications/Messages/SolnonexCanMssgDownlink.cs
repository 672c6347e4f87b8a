/*
 * Decodes a canned text message arriving from the SOLNONEX and stores it in a compact binary form
 * of its own. The incoming buffer holds a big-endian unit number at offset 0, an HSID at offset 2
 * and text from offset 4 ending at the first zero byte, up to 128 bytes. The fields are written by
 * TinySeralize and read back by TinyDeseralize in one fixed order after the base class data, so
 * the two methods must change together. FromHsid is never set by parsing; only the property and
 * the compact form carry it.
 */
using System;
using System.IO;
using System.Text;

namespace Ralvotor.Solnonex.Communications.Messages
{
	[Serializable]
	public class SolnonexCanMssgDownlink : FromSolnonexMsg, ITinyBinFormattable
	{
		private const int CAN_MSG_UNIT = 0;
		private const int CAN_MSG_HSID = 2;
		private const int CAN_MSG_POS = 4;
		private const int CAN_MSG_TEXT_LEN = 128;

		private string textMssg = null;
		private int userMin;
		private int userHsid;
		private int fromHsid;

		public SolnonexCanMssgDownlink()
		{
			
		}

		public SolnonexCanMssgDownlink(byte[] fromSolnonex)
		{
			ParseSolnonexBytes(fromSolnonex);
		}

		public int UserMin
		{
			get{return userMin;}
			set{userMin = value;}
		}

		public int UserHsid
		{
			get{return userHsid;}
			set{userHsid = value;}
		}

		public int FromHsid
		{
			get{return fromHsid;}
			set{fromHsid = value;}
		}

		public string TextMssg
		{
			get{return textMssg;}
			set{textMssg = value;}
		}

		/// <summary>
		/// Text ends at the first zero byte or after 128 bytes; for example, bytes 4 to 6 holding
		/// "HI" and 0 give count 2 and the text "HI". The buffer must reach the terminator, or
		/// offset 131 when there is none.
		/// </summary>
		public override void ParseSolnonexBytes(byte[] fromMsg)
		{
			int count = 0;
			userMin = ByteShift.GetUShortFromBuff(fromMsg,CAN_MSG_UNIT,ProcType.BigEndian);
			userHsid = ByteShift.GetUShortFromBuff(fromMsg,CAN_MSG_HSID,ProcType.BigEndian);
			while(count < CAN_MSG_TEXT_LEN)
			{
				if(fromMsg[CAN_MSG_POS+count] == 0)
				{
					break;
				}
				count++;
			}

			// Changing to ASCII to keep the XmlExport() from barfing on invalid XML chars.
			System.Text.Encoding ascii = System.Text.Encoding.ASCII;
			textMssg = ascii.GetString(fromMsg, CAN_MSG_POS, count);
		}

		public override SolnonexMsgCategory Category
		{
			get {return SolnonexMsgCategory.Rtd;}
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

		/// <summary>
		/// Base fields come first, then the text with its length prefix from BinaryWriter, then
		/// userMin, userHsid and FromHsid as Int32 values.
		/// </summary>
		public override byte[] TinySeralize()
		{
			MemoryStream ms = new MemoryStream(256);
			BinaryWriter bw = new BinaryWriter(ms);
			bw.Write(base.TinySeralize());
			bw.Write(textMssg);
			bw.Write(userMin);
			bw.Write(userHsid);
			bw.Write(FromHsid);
			
			return ms.ToArray();		
		}
	
		/// <summary>
		/// Reads back in the exact order TinySeralize writes: base data, text, userMin, userHsid,
		/// fromHsid.
		/// </summary>
		public override void TinyDeseralize(Stream s)
		{
			BinaryReader br = new BinaryReader(s);
			base.TinyDeseralize(s);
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
	
		/// <summary>
		/// Wraps only the bytes from start to the end of buf, so reading begins at start.
		/// </summary>
		public override void TinyDeseralize(byte[] buf, int start)
		{
			MemoryStream ms = new MemoryStream(buf, start, buf.Length - start);
			this.TinyDeseralize(ms);
		}
	
		#endregion
	}
}
