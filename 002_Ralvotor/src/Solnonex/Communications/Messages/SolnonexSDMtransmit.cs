/*
 * Builds a request to send an SDM text to a unit identified by MIN and HSID. ToSolnonexBytes
 * writes the wire form: an attempts byte, MIN and HSID as two bytes each, a status byte, then the
 * ASCII body. The status byte packs the read-receipt flag in bit 0, the delivery-receipt flag in
 * bit 1 and the priority in bits 5 to 7. TinySeralize and TinyDeseralize keep a separate
 * BinaryWriter form, which must be read back in the order it was written.
 */
using System;
using System.Text;
using System.IO;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
	[Serializable]
	public class SolnonexSDMtransmit : ToSolnonexMsg, ITinyBinFormattable
	{
		// Constants used to write to the Parameter buffer.
		private const int ATT_POS = 0;
		/// <summary>
		/// These offsets match the order ToSolnonexBytes writes: attempts at 0, MIN at 1, HSID at
		/// 3, status at 5 and the body from 6.
		/// </summary>
		private const int MIN_POS = 1;
		private const int HSID_POS = 3;
		private const int STAT_POS = 5;
		private const int SUBJ_POS = 6;
		private const int TEXT_POS = 25;
		private const int BODY_LEN = 140;
		private const int MSSG_LEN = 130;
		// Msg Status bits
		private const int STAT_READ_RCPT_POS = 0;
		private const int STAT_DELV_RCPT_POS = 1;
		// Fields
		byte sendAttempts = 2;
		byte mssgStatus = 0;
		int unitMin = 0;
		int unitHsid = 0;
		string msgBody = null;

		#region Constructors / Overrides
		public SolnonexSDMtransmit()
		{ }

		/// <summary>
		/// The status byte is stored as given, so it sets both receipt bits and the priority at
		/// once.
		/// </summary>
		public SolnonexSDMtransmit(int min,int hsid,byte status,string mssg)
		{
			unitMin = min;
			unitHsid = hsid;
			mssgStatus = status;
			msgBody = mssg;
		}
		#endregion

		#region Properties
		public int Min
		{
			get { return unitMin; }
			set { unitMin = value; }
		}

		public int Hsid
		{
			get { return unitHsid; }
			set { unitHsid = value; }
		}

		public string Body
		{
			get { return msgBody; }
			set { msgBody = value; }
		}

		public bool RequestReadRcpt
		{
			// Tests bit 0 of the status byte, so status 0x21 gives true and 0x22 gives false.
			get { return (mssgStatus & (1 << STAT_READ_RCPT_POS)) == (1 << STAT_READ_RCPT_POS); }
			set
			{
				if (value)
				{
					mssgStatus |= (byte)(1 << STAT_READ_RCPT_POS);
				}
				else
				{
					// The mask is computed as an int and cast back to a byte, which clears only
					// bit 0 and keeps every other bit.
					mssgStatus = (byte)(mssgStatus & ~(1 << STAT_READ_RCPT_POS));
				}
			}
		}

		public bool RequestDelvRcpt
		{
			get { return (mssgStatus & (1 << STAT_DELV_RCPT_POS)) == (1 << STAT_DELV_RCPT_POS); }
			set
			{
				if (value)
				{
					mssgStatus |= (byte)(1 << STAT_DELV_RCPT_POS);
				}
				else
				{
					mssgStatus = (byte)(mssgStatus & ~(1 << STAT_DELV_RCPT_POS));
				}
			}
		}

		public int Priority
		{
			// Priority is the top three bits, so status 0x61 (binary 0110 0001) gives priority 3.
			get { return mssgStatus >> 5; }
			set 
			{
				// Masking with 31 (binary 0001 1111) clears bits 5 to 7 and keeps the receipt
				// bits. The byte cast then drops shifted bits above bit 7, so value 9 gives 288,
				// which is cast to 32 and read back as priority 1.
				mssgStatus &= 31;
				byte newVal = (byte)(value << 5);
				mssgStatus |= newVal;
			}
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Method ToSolnonexBytes for ToSolnonexMsg
		/// </summary>
		/// <returns></returns>
		public override byte[] ToSolnonexBytes()
		{
			System.Text.Encoding myEncoding = System.Text.Encoding.ASCII;
			MemoryStream ms = new MemoryStream(256);
			ms.WriteByte(sendAttempts);
			// The ushort casts keep only the low 16 bits of MIN and HSID.
			ms.Write(ByteShift.ToUshortBuf((ushort)unitMin), 0, 2);
			ms.Write(ByteShift.ToUshortBuf((ushort)unitHsid), 0, 2);
			ms.WriteByte(mssgStatus);
			// Body must be set before this call. With ASCII each character is one byte, so
			// msgBody.Length matches the encoded length.
			ms.Write(myEncoding.GetBytes(msgBody), 0, msgBody.Length);
			return ms.ToArray();
		}
		#region Properties
		/// <summary>
		/// Property Category for ToSolnonexMsg
		/// </summary>
		public override SolnonexMsgCategory Category
		{
			get
			{
				return SolnonexMsgCategory.Rtd;
			}
		}

		#endregion Properties
		#region Methods
		/// <summary>
		/// Method MsgTitle for ToSolnonexMsg
		/// </summary>
		public override string MsgTitle()
		{
			return "SDM send request.";
		}

		/// <summary>
		/// Method MsgDescription for ToSolnonexMsg
		/// </summary>
		public override string MsgDescription()
		{
			return "SDM send request.";

		}
		#endregion Methods
		#endregion

		#region ITinyBinFormattable Members

		/// <summary>
		/// Package contents as a byte array.
		/// </summary>
		/// <returns></returns>
		public override byte[] TinySeralize()
		{
			MemoryStream ms = new MemoryStream(256);
			BinaryWriter bw = new BinaryWriter(ms);

			// The base fields come first, then these five in a fixed order that TinyDeseralize
			// reads back the same way.
			bw.Write(base.TinySeralize());
			bw.Write(sendAttempts);
			bw.Write(mssgStatus);
			bw.Write(unitMin);
			bw.Write(unitHsid);
			// BinaryWriter writes the string with a length prefix, which is how ReadString knows
			// where the body ends.
			bw.Write(msgBody);

			return ms.ToArray();
		}

		/// <summary>
		/// Unpack a stream into this instance.
		/// </summary>
		/// <param name="s"></param>
		public override void TinyDeseralize(Stream s)
		{
			BinaryReader br = new BinaryReader(s);
			// The base reads its fields from the same stream first, so the reads below continue
			// where the base stopped.
			base.TinyDeseralize(s);

			sendAttempts = br.ReadByte();
			mssgStatus = br.ReadByte();
			unitMin = br.ReadInt32();
			unitHsid = br.ReadInt32();
			msgBody = br.ReadString();
		}

		/// <summary>
		/// Unpack a byte array into this instance.
		/// </summary>
		/// <param name="buf"></param>
		public override void TinyDeseralize(byte[] buf)
		{
			TinyDeseralize(new MemoryStream(buf));
		}

		/// <summary>
		/// Unpack a byte array into this instance.
		/// </summary>
		/// <param name="buf"></param>
		/// <param name="start"></param>
		public override void TinyDeseralize(byte[] buf, int start)
		{
			// Only the bytes from start to the end of buf are wrapped, so reading begins at offset
			// start.
			TinyDeseralize(new MemoryStream(buf, start, buf.Length - start));
		}

		#endregion
	}
}
