/*
 * Builds the three-byte request that asks the CPU card for a macro, chosen either by its position
 * or by its macro identifier. Byte 0 holds the REQUEST_TYPE value and bytes 1 and 2 hold
 * requestInfo in big-endian order, and the message is sent as a transaction.
 */
using Ralvotor.Solnonex.Communications;

namespace Ralvotor.Dalbenia.Communications.Messages
{
	/// <summary>
	/// This list is not exact and need to be updated in the Protocol Guide.
	/// </summary>
	public class DalbeniaMacroRequest : Ralvotor.Solnonex.Communications.ToSolnonexMsg
	{
		//constants for message fields
		private const int REQUEST_TYPE_POS = 0;
		private const int REQUEST_INFO_POS = 1;
		
		/// <summary>
		/// One type byte plus a two-byte ushort.
		/// </summary>
		private const int MESSAGE_LEN = 3;

		/// <summary>
		/// The values are implicit, so BY_INDEX goes on the wire as 0 and BY_MACRO_ID as 1;
		/// reordering or inserting members changes the byte sent.
		/// </summary>
		public enum REQUEST_TYPE
		{
			BY_INDEX,
			BY_MACRO_ID
		};

		private REQUEST_TYPE requestType;
		public REQUEST_TYPE RequestType
		{
			get{ return requestType; }
			set{ requestType = value; }
		}

		/// <summary>
		/// Set only through the two-argument constructor; the default constructor leaves it at 0
		/// and the type at BY_INDEX.
		/// </summary>
		private ushort requestInfo;
		public DalbeniaMacroRequest()
		{
		}

		public DalbeniaMacroRequest(REQUEST_TYPE inReqType, ushort inRequestInfo)
		{
			this.requestType = inReqType;
			this.requestInfo = inRequestInfo;
		}

		public override byte[] ToSolnonexBytes()
		{
			// Example: BY_MACRO_ID with requestInfo 258 (0x0102) yields {1, 0x01, 0x02}; offset 1
			// on the next lines is the same as REQUEST_INFO_POS.
			byte[] b = new byte[MESSAGE_LEN];
			b[ REQUEST_TYPE_POS ] = (byte) this.requestType;
			ByteShift.PutUShortInBuff( b, 1, this.requestInfo, ProcType.BigEndian );
			
			return b;
		}

		public override Ralvotor.Solnonex.Communications.SolnonexMsgCategory Category
		{
			get { return Ralvotor.Solnonex.Communications.SolnonexMsgCategory.Transaction; }
		}

		public override string MsgDescription()
		{
			return "Requests a Macro from the dalbeNia CPU Card.";
		}

		public override string MsgTitle()
		{
			return "Request Macro";
		}
	}
}
