/*
 * Holds a text message for a unit identified by Min and Hsid and turns it into two byte forms.
 * ToSolnonexBytes builds the fixed-layout wire bytes. TinySeralize writes a length-prefixed form
 * that begins with the base class's fields. TinyDeseralize must read the fields in exactly the
 * order TinySeralize writes them. The status byte packs a read-receipt flag in bit 0, a
 * delivery-receipt flag in bit 1 and a priority in bits 5 to 7.
 */
using System;
using System.IO;
using System.Text;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// Summary description for ToSolnonexTextSendMssg.
	/// This message is a canned message sent to the SOLNONEX to be forwarded to the user.
	/// </summary>
	[Serializable]
	public class SolnonexTextSendMssg : ToSolnonexMsg, ITinyBinFormattable
	{
		/// <summary>
		/// Wire offsets: attempts at 0, Min at 1 to 2, Hsid at 3 to 4, status at 5, subject at 6 to
		/// 24, body from 25; TEXT_POS minus SUBJ_POS sizes the subject at 19 bytes.
		/// </summary>
		private const int ATT_POS = 0;
		private const int MIN_POS = 1;
		private const int HSID_POS = 3;
		private const int STAT_POS = 5;
		private const int SUBJ_POS = 6;
		private const int TEXT_POS = 25;
		private const int BODY_LEN = 140;
		private const int MSSG_LEN = 130;
		
		private const int STAT_READ_RCPT_POS = 0;
		private const int STAT_DELV_RCPT_POS = 1;

		/// <summary>
		/// Sent as the first wire byte; it starts at 2, and only TinyDeseralize changes it.
		/// </summary>
		private byte sendAttempts = 2;
		private byte mssgStatus = 0; //Normal Priority - no rcpts by default.
		private int unitMin = 0x00;
		private int unitHsid = 0x00;
		private string mssgSubject = null;
		string msgBody = null;


		public SolnonexTextSendMssg()
		{
			
		}

		public SolnonexTextSendMssg( int min, int hsid, byte status, string subject, string mssg)
		{
			unitMin = min;
			unitHsid = hsid;
			mssgStatus = status;
			mssgSubject = subject;
			msgBody = mssg;
		}



		public int Min
		{
			get { return unitMin; }
			set	{ unitMin = value; }
		}

		public int Hsid
		{
			get { return unitHsid; }
			set	{ unitHsid = value; }
		}

		public string Subject
		{
			get { return mssgSubject; }
			set	{ mssgSubject = value; }
		}

		public string Body
		{
			get { return msgBody; }
			set	{ msgBody = value; }
		}

		public bool RequestReadRcpt
		{
			get 
			{
				// Masking bit 0 leaves 0 or 1, so comparing with 1 tests the read-receipt flag.
				return (mssgStatus & (1 << STAT_READ_RCPT_POS)) == 1;	
			}

			set
			{
				if( value )
				{
					mssgStatus |= (1 << STAT_READ_RCPT_POS);
				}
				else
				{
					// The complement is computed as an int, so the result has to be cast back to
					// byte.
					mssgStatus = (byte)(mssgStatus & ~(1 << STAT_READ_RCPT_POS));
				}
			}
		}

		public bool RequestDelvRcpt
		{
			get 
			{
				// Masking bit 1 leaves 0 or 2, hence the comparison with 2.
				return (mssgStatus & (1 << STAT_DELV_RCPT_POS)) == 2;	
			}

			set
			{
				if( value )
				{
					mssgStatus |= (1 << STAT_DELV_RCPT_POS);
				}
				else
				{
					mssgStatus = (byte)(mssgStatus & ~(1 << STAT_DELV_RCPT_POS));
				}
			}
		}

		public int Priority
		{
			get 
			{
				// Example: status 0x63 gives priority 3, since 0x63 >> 5 is 3; bits 0 and 1 hold
				// the receipt flags.
				return mssgStatus >> 0x05;
			}

			set
			{
				// Clear any existing priority
				mssgStatus &= 0x1F;

				// Only the low three bits of value survive the byte cast; e.g. 9 << 5 is 0x120,
				// which becomes 0x20, i.e. priority 1.
				byte tmp = (byte)(value << 0x05);
				mssgStatus |= tmp;
			}
		}

		//==============================================================//
		//						ToSolnonexMsg Overrides	                    //
		//==============================================================//

		public override byte[] ToSolnonexBytes()
		{
			Encoding ascEnc = Encoding.ASCII;
			MemoryStream buf = new MemoryStream(256);
			buf.WriteByte(sendAttempts);
			// Min and Hsid are cut to 16 bits each; ByteShift.ToUshortBuf decides their byte
			// order.
			buf.Write( ByteShift.ToUshortBuf((ushort)unitMin) , 0,  2);
			buf.Write( ByteShift.ToUshortBuf((ushort)unitHsid) , 0, 2);
			buf.WriteByte(mssgStatus );
			// The subject is a fixed 19-byte field: longer subjects are cut to 19 characters, and
			// shorter or null ones leave zero bytes from the new array.
			byte[] subj = new byte[TEXT_POS - SUBJ_POS];
			if( this.mssgSubject != null )
				ascEnc.GetBytes(this.mssgSubject, 0, Math.Min(this.mssgSubject.Length, subj.Length), subj, 0);
			buf.Write(subj, 0, subj.Length);
			// The body follows with no length prefix; ASCII gives one byte per character, so
			// Length equals the encoded byte count.
			buf.Write(ascEnc.GetBytes(this.msgBody) , 0, this.msgBody.Length);

			return buf.ToArray();
		}

		public override SolnonexMsgCategory Category
		{
			get { return SolnonexMsgCategory.Rtd; }
		}

		public override string MsgTitle()
		{
			return "SDM send request.";
		}

		public override string MsgDescription()
		{
			return "SDM send request.";
		}

		#region ITinyBinFormattable Members

		public override byte[] TinySeralize()
		{
			MemoryStream ms = new MemoryStream(256);
			BinaryWriter bw = new BinaryWriter(ms);

			// The base fields go first so that TinyDeseralize can call base.TinyDeseralize on the
			// same stream before reading these.
			bw.Write( base.TinySeralize() );
			bw.Write( sendAttempts );
			bw.Write( mssgStatus );
			bw.Write( unitMin );
			bw.Write( unitHsid );
			bw.Write( msgBody );
			// The flag lets a null subject come back as null, because BinaryWriter cannot write a
			// null string.
			bw.Write( mssgSubject != null );
			if( mssgSubject != null )
				bw.Write( mssgSubject );

			return ms.ToArray();
		}

		public override void TinyDeseralize(Stream s)
		{
			BinaryReader br = new BinaryReader(s);
			base.TinyDeseralize(s);
			
			sendAttempts  =  br.ReadByte();
			mssgStatus    =  br.ReadByte();
			unitMin       =  br.ReadInt32();
			unitHsid      =  br.ReadInt32();
			msgBody       =  br.ReadString();
			// This reads the flag written by TinySeralize and reads a string only when it is true.
			mssgSubject   =  br.ReadBoolean() ? br.ReadString() : null;
		}

		public override void TinyDeseralize(byte[] buf)
		{
			this.TinyDeseralize( new MemoryStream(buf) );
		}

		public override void TinyDeseralize(byte[] buf, int start)
		{
			// Wraps buf from start to its end, so deserialization begins at that offset.
			this.TinyDeseralize(new MemoryStream(buf,start,buf.Length - start));
		}
		#endregion
	}
}
