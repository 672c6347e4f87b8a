/*
 * Builds the request that asks a SOLNONEX unit for a file of a given type. The body is a fixed
 * 2-byte frame holding only the file type.
 */
using System;
using System.Text;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// Summary description for ToSolnonexFileDownloadRequest.
	/// </summary>
	public class SolnonexFileDownloadRequest : ToSolnonexMsg
	{
		private const int BODY_START_POS = 0; 
		private const int MSG_LEN = 2;

		private const int FILE_TYPE_POS = 0;  

		private ushort fileType;


		
		public SolnonexFileDownloadRequest()
		{
		}

		public SolnonexFileDownloadRequest(ushort requestedFileType )
		{
			this.fileType = requestedFileType;
		}
		
		/// <summary>
		/// The enum value is cast straight to the 16-bit file type.
		/// </summary>
		public SolnonexFileDownloadRequest(FILE_TRANSFER_TYPE fileTransferType)
		{
			this.fileType = (ushort) fileTransferType;
		}

		public ushort FileType
		{
			get { return fileType; }
			set { fileType = value;	}
		}

		//===============================================================
		//=============       Overriden Methods           ===============
		//===============================================================

		public override SolnonexMsgCategory Category
		{
			get	{ return SolnonexMsgCategory.Transaction; }
		}

		public override string MsgTitle()
		{
			return "SOLNONEX File Download Request";
		}

		public override string MsgDescription()
		{
			return "A request to download a file from the SOLNONEX.";
		}

		public override byte[] ToSolnonexBytes()
		{
			// We don't need a string with this because there isn't any text involved.
			byte[] bytes = new byte[MSG_LEN];
			// Writes the type big-endian, so 0x0102 becomes the bytes 0x01, 0x02.
			ByteShift.PutUShortInBuff(bytes, FILE_TYPE_POS, this.fileType, ProcType.BigEndian);
			return bytes;			
		}

		public override string ToString()
		{
			StringBuilder sbuf = new StringBuilder();
			sbuf.Append("SOLNONEX File Download Request: ");
			sbuf.Append("File Type: ");
			sbuf.Append(this.fileType.ToString());

			return sbuf.ToString();
		}
	}
}
