/*
 * Builds the fixed 24-byte login frame sent to a SOLNONEX unit. The frame is an ASCII password
 * field of up to 21 bytes followed by one byte each for the major, minor and revision version
 * numbers.
 */
using System;
using System.Text;

namespace Ralvotor.Solnonex.Communications
{
	/// <summary>
	/// Summary description for ToLoginRequest.
	/// </summary>
	public class SolnonexLoginRequest : ToSolnonexMsg
	{
		private const int BODY_START_POS = 0; 
		private const int MSG_LEN = 24;


		/// <summary>
		/// The password field spans bytes 0 to 20, and the version bytes follow at 21, 22 and 23.
		/// </summary>
		private const int MAX_PW = 21;           
		private const int PW_POS = 0;          //start null terminating character
		private const int MAJ_POS = 21;         
		private const int MINOR_POS = 22;       
		private const int REV_POS = 23;        

		private string passWord = "control";
		/// <summary>
		/// The default version bytes give 2.8.9.
		/// </summary>
		private byte major = 0x02;
		private byte minor = 0x08;
		private byte revision = 0x09;

		public SolnonexLoginRequest()
		{
		}

		public SolnonexLoginRequest(string passWord, int major, int minor, int revision)
		{
			this.passWord = passWord;
			// Each int is cast to byte, so values above 255 wrap. For example, 300 becomes 44.
			this.major = (byte)major;
			this.minor = (byte) minor;
			this.revision = (byte)revision;
		}

		public string PassWord
		{
			get { return passWord; }
			set { passWord = value; }
		}

		public byte Major
		{
			get { return major; }
			set { major = value; }
		}

		public byte Minor
		{
			get { return minor; }
			set { minor = value; }
		}

		public byte Revision
		{
			get { return revision; }
			set { revision = value; }
		}

		//===============================================================
		//=============       Overriden Methods           ===============
		//===============================================================

		public override SolnonexMsgCategory Category
		{
			get { return SolnonexMsgCategory.Transaction; }
		}

		public override string MsgTitle()
		{
			return "Solnonex Login Request";
		}

		public override string MsgDescription()
		{
			return "A login request.";
		}

		public override byte[] ToSolnonexBytes()
		{
			Encoding ascEnc = Encoding.ASCII;
			byte[] bytes = new byte[MSG_LEN];
			// The password is ASCII-encoded into the first MAX_PW bytes of a zeroed buffer.
			ByteShift.PutBytesInBuff(bytes, PW_POS, ascEnc.GetBytes(this.passWord), MAX_PW );
			bytes[MAJ_POS] = this.major;
			bytes[MINOR_POS] = this.minor;
			bytes[REV_POS] = this.revision;

			return bytes;			
		}

		public override string ToString()
		{
			StringBuilder sbuf = new StringBuilder();
			sbuf.Append("SOLNONEX Login Request password: ");
			sbuf.Append(this.passWord);
			sbuf.Append(" Version:");
			sbuf.Append(this.major);
			sbuf.Append(".");
			sbuf.Append(this.minor);
			sbuf.Append(".");
			sbuf.Append(this.revision);

			return sbuf.ToString();
		}
	}
}
