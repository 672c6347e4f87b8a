/*
 * Builds the request that turns the data stream on or off, sent as message ID 149 in the
 * transaction category.
 */
#region Using

using System;

#endregion

namespace Ralvotor.Solnonex.Communications.Messages {
	public class SolnonexSetDataStream : ToSolnonexMsg {
		private bool isDataStreamOn = false;
		private const int CRC_POS = 9;
		private const int MSG_LEN = 11;
		private const ushort BODY_LEN = 1;
		public const ushort ID = 149;

		public bool IsDataStreamOn {
			get {
				return isDataStreamOn;
			}
			set {
				isDataStreamOn = value;
			}
		}

		#region Ralvotor.Solnonex.Communications.Messages.ToSolnonexMsg Overrides
		/// <summary>
		/// Returns only the one-byte body: 1 when the stream is to be on and 0 when off. No header
		/// or CRC is added here.
		/// </summary>
		public override byte[] ToSolnonexBytes() {
			byte[] body = new byte[BODY_LEN];
			body[0] = (byte)(isDataStreamOn ? 0x1 : 0x0);

			return body;
		}

		public override SolnonexMsgCategory Category {
			get {
				return SolnonexMsgCategory.Transaction;
			}
		}

		public override string MsgDescription() {
			return "Request data stream on/off.";
		} 


		public override string MsgTitle() {
			return "Solnonex Request Data Stream.";
		}

		public override String ToString() {
			return "Message Stream Requested: " + isDataStreamOn; 
		} 
		#endregion
	} 
}
