/*
 * Builds a 42-byte body that holds the new and old supervisor passwords as ASCII, each in its own
 * 21-byte field.
 */
using System;
using System.Text;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// A request to change the supervisor login password.
	/// </summary>
	public class SolnonexSupPassChangeRequest : ToSolnonexMsg
	{
		#region Constants

		private const ushort MAX_PW_LEN = 21;
		private const ushort MSG_LEN = MAX_PW_LEN * 2;

		private const ushort NEW_PW_POS = 0;
		/// <summary>
		/// The old password field starts right after the new one, at byte 21, so the two 21-byte
		/// fields fill MSG_LEN exactly.
		/// </summary>
		private const ushort OLD_PW_POS = 21;

		public const int BODY_START_POS = 0;

		#endregion

		#region Members, Setters and Getters

		private string oldPassword = "";
		public string OldPassword
		{
			get{ return oldPassword; }
			set{ oldPassword = value; }
		}

		private string newPassword = "";
		public string NewPassword
		{
			get{ return newPassword; }
			set{ newPassword = value; }
		}

		#endregion

		#region Constructor
        public SolnonexSupPassChangeRequest( string oldPass, string newPass )
        {
            oldPassword = oldPass;
            newPassword = newPass;
        }

		#endregion

		#region Overrides

		public override byte[] ToSolnonexBytes()
		{
			try
			{
                ASCIIEncoding encoding = new ASCIIEncoding();
				byte[] buf = new byte[MSG_LEN];

				// The new password goes first, at byte 0, and each field is written with length
				// MAX_PW_LEN.
				ByteShift.PutBytesInBuff( buf, NEW_PW_POS, encoding.GetBytes(newPassword), MAX_PW_LEN );
                ByteShift.PutBytesInBuff( buf, OLD_PW_POS, encoding.GetBytes(oldPassword), MAX_PW_LEN );

				return buf;
			}
			catch( Exception e )
			{
				// The failure is logged and rethrown unchanged, so callers still see it.
				ErrLg.Write(e.ToString());
				throw;
			}
		}

		public override SolnonexMsgCategory Category
		{
			get{ return SolnonexMsgCategory.Transaction; }
		}

		public override string MsgTitle()
		{
			return "Solnonex Supervisor Password Change Request";
		}

		public override string MsgDescription()
		{
			return "A request to change the Supervisor Login password.";
		}

		#endregion
	}
}
