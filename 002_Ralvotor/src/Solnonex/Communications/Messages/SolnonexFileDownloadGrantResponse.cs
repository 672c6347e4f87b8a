/*
 * Parses a grant reply whose first four bytes carry the file size as a big-endian unsigned 32-bit
 * number.
 */
namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// Summary description for SolnonexFileDownloadGrantResponse.
	/// </summary>
	public class SolnonexFileDownloadGrantResponse : FromSolnonexMsg
	{
		#region Members, Setters and Getters

		private uint fileSize = 0;
		public uint FileSize{ get{ return fileSize; } }

		#endregion

		#region Constructor
		public SolnonexFileDownloadGrantResponse()
		{
		}

		public SolnonexFileDownloadGrantResponse( byte[] fromSolnonex )
		{
			// Parsing happens at construction; the parameterless constructor leaves FileSize at 0.
			ParseSolnonexBytes( fromSolnonex );
		}
		#endregion

		#region Overrides
		public override void ParseSolnonexBytes( byte[] fromSolnonex )
		{
			// The buffer must hold at least four bytes; for example 00 00 10 00 gives a FileSize
			// of 4096.
			fileSize = ByteShift.GetUIntFromBuff( fromSolnonex, 0, ProcType.BigEndian );
		}

		public override SolnonexMsgCategory Category
		{
			get{ return SolnonexMsgCategory.Transaction; }
		}

		public override string MsgTitle()
		{
			return "SOLNONEX File Download Request Granted";
		}

		public override string MsgDescription()
		{
			return "A response for an SOLNONEX File Download Request";
		}
		#endregion
	}
}
