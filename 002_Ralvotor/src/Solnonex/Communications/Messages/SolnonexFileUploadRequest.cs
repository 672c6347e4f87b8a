/*
 * Builds the body of a file upload request: a header that depends on the file type, followed by
 * the file size, both big-endian. Firmware uploads send the caller-supplied 40-byte header where
 * other types send a two-byte type field.
 */
namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// Summary description for SolnonexFileUploadRequest.
	/// </summary>
	public class SolnonexFileUploadRequest : ToSolnonexMsg
	{
		#region Constants

		private const int BODY_START_POS = 0;

		// file transfer types
		//	0x00 = default
		//  0x01 = Path file
		//  0x02 = Firmware file
		//	0x03 = Firmware UPDATE file (after upload it updates the firmware)

		/// <summary>
		/// firmware header is 40 bytes
		/// </summary>
		private const ushort FIRMWARE_FILE_HEADER_LEN = 33 + 7;

		/// <summary>
		/// file size is 4 bytes
		/// </summary>
		private const ushort FILE_SIZE_LEN = 4;

		/// <summary>
		/// length of default and path file size
		/// </summary>
		private const ushort DEFAULT_FILE_HEADER_LEN = 2 + FILE_SIZE_LEN;

		#endregion

		#region Members, Setters and Getters
        private ushort fileType;

		public ushort FileType
		{
			get{ return fileType; }
			set{ fileType = value; }
		}

		private uint fileSize;

		public uint FileSize
		{
			get{ return fileSize; }
			set{ fileSize = value; }
		}

        /// <summary>
        /// Starts as 40 zero bytes, and 40 is the length passed when the header is written, so a
        /// replacement header should be 40 bytes long.
        /// </summary>
        private byte[] firmwareFileHeader = new byte[FIRMWARE_FILE_HEADER_LEN];
        public byte[] FirmwareFileHeader
        {
            get { return firmwareFileHeader; }
            set { firmwareFileHeader = value; }
        }
		#endregion

		#region Constructors
		public SolnonexFileUploadRequest()
		{
		}

        public SolnonexFileUploadRequest(ushort fileTransferType, uint size)
        {
            fileType = fileTransferType;
            fileSize = size;
        }

		public SolnonexFileUploadRequest(FILE_TRANSFER_TYPE fileTransferType, uint size)
		{
			// The enum value is narrowed to ushort, the width of the type field.
			fileType = (ushort)fileTransferType;
			fileSize = size;
		}

		#endregion

		#region ToSolnonexMsg Overrides

		public override byte[] ToSolnonexBytes()
        {
            byte[] buf = null;
			int offset = 0;
			int bufSize = 0;

			switch( fileType )
			{
				case (ushort)FILE_TRANSFER_TYPE.FIRMWARE:
					// Firmware layout: header in bytes 0-39 and size in bytes 40-43, 44 bytes in
					// all.
					offset = FIRMWARE_FILE_HEADER_LEN;
					bufSize = offset + FILE_SIZE_LEN;		// plus file size
					buf = new byte[bufSize];

					ByteShift.PutBytesInBuff( buf, 0, firmwareFileHeader, FIRMWARE_FILE_HEADER_LEN );
					break;
				default:
					// Default layout: type in bytes 0-1 and size in bytes 2-5, 6 bytes in all,
					// which equals DEFAULT_FILE_HEADER_LEN. Example: type 1 with size 4096 gives
					// 00 01 00 00 10 00.
					offset = 2;
					bufSize = offset + FILE_SIZE_LEN;		// plus file size
					buf = new byte[bufSize];

					ByteShift.PutUShortInBuff( buf, 0, fileType, ProcType.BigEndian );
					break;
			}
			
			// offset points just past whichever header was written.
			ByteShift.PutUIntInBuff( buf, offset, fileSize, ProcType.BigEndian );
			return buf;
		}

		public override SolnonexMsgCategory Category
		{
			get{ return SolnonexMsgCategory.Transaction; }
		}

		public override string MsgTitle()
		{
			return "SOLNONEX File Upload Request";
		}

		public override string MsgDescription()
		{
			return "A request to upload a file to the SOLNONEX.";
		}

		#endregion
	}
}
