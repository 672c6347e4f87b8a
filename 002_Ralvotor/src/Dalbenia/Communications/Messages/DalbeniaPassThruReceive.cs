/*
 * Wraps an incoming pass-through message whose whole body is kept unparsed as Payload. The
 * byte-array constructor fills Payload at once. The parameterless constructor leaves it null until
 * ParseSolnonexBytes runs or the property is set.
 */
using System;
using Ralvotor.Dalbenia.Communications.Messages;
using Ralvotor.Dalbenia.Data;
using Ralvotor.Solnonex.Communications;
using System.Xml.Serialization;

namespace Ralvotor.Dalbenia.Communications.Messages
{
	#region SOLNONEX Generic Passthru Message

	/// <summary>
	/// This message is used to 'pass through' messages from one system to another system through the
	/// Ralvotor dalbeNia
	/// </summary>
	public class DalbeniaPassThruReceive : FromSolnonexMsg
	{
		/// <summary>
		/// Both offsets are zero because the body starts at the first byte and all of it is
		/// payload.
		/// </summary>
		private const int BODY_START_POS = 0;
		private const int PAYLOAD_POS = 0;

		private byte[] payload;

		public byte[] Payload
		{
			get { return payload; }
			set { payload = value; }
		}

		#region Constructors
        public DalbeniaPassThruReceive()
		{
		}

		public DalbeniaPassThruReceive(byte[] fromSolnonex)
		{
			ParseSolnonexBytes(fromSolnonex);
		}

        /// <summary>
        /// Takes every byte of fromSolnonex, from index 0 for its full length, as the payload. A
        /// null array throws, and that exception is logged and rethrown.
        /// </summary>
        public override void ParseSolnonexBytes(byte[] fromSolnonex)
        {
            try
            {
                //parse out the body (which is the entire message
                payload = ByteShift.CopyBytesFromArray(fromSolnonex, BODY_START_POS, fromSolnonex.Length);
            }
            catch (Exception e)
            {
                ErrLg.Write(e.ToString());
                throw;
            }
        }
		#endregion

		#region SolnonexMsg Overloaded Methods

		/// <summary>
		/// Reports PassThru, which sets this message apart from the Transaction requests.
		/// </summary>
		public override SolnonexMsgCategory Category
		{
			get {return SolnonexMsgCategory.PassThru;}
		}

        public override string MsgDescription()
        {
            return "Dalbenia PassThru Message. This message is bounced by the Master Card to another site, and then client instead of being consumed.";
        }

        public override string MsgTitle()
        {
            return "Dalbenia PassThru Message";
        }

		#endregion
	}
	#endregion
}
