/*
 * Turns a received login reply buffer into a password-type result, a site name, major and minor
 * alarm values and a firmware disable timeout, and exposes them as settable properties with a text
 * summary. The byte-array constructor parses at once. The empty constructor keeps the defaults (no
 * alarms, timeout 255) until ParseSolnonexBytes is called.
 */
using System.Text;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications
{
	/// <summary>
	/// A response for a login request.
	/// </summary>
	public class SolnonexLoginResponse : FromSolnonexMsg
	{
		#region Constants

		// field sizes
		private const int VALID_POS = 0;
        /// <summary>
        /// These are byte offsets into the reply, not sizes; the minor alarm word comes two bytes
        /// before the major one.
        /// </summary>
        private const int SITE_NAME_POS = 36;
		private const int MAJ_POS = 58;
		private const int MIN_POS = 56;
		private const int FW_DIS_TO = 105;

		#endregion

		#region Members, Setters, and Getters

        private SolnonexPasswordTypes valid;
        private string siteName = null;
        private SiteMajorAlarms majorAlarms = SiteMajorAlarms.NoAlarm;
        private SiteMinorAlarms minorAlarms = SiteMinorAlarms.NoAlarm;
		private int firmwareDisableTimeout = 255;

		#endregion

		#region Constructors
		public SolnonexLoginResponse()
		{
		}

		public SolnonexLoginResponse( byte[] fromSolnonex )
		{
			ParseSolnonexBytes( fromSolnonex );
		}
		#endregion

		#region Overrides
		public override void ParseSolnonexBytes( byte[] fromSolnonex )
		{
			int length = 0;
			// The site name is at most 20 bytes from offset 36 and stops at the first zero byte,
			// so bytes 'A','B',0 give "AB" with length 2.
			while( length < 20 )
			{
				if( fromSolnonex[SITE_NAME_POS + length] == 0 )
				{
					break;
				}
				length++;
			}

            ASCIIEncoding ascii = new ASCIIEncoding();
            siteName = ascii.GetString(fromSolnonex, SITE_NAME_POS, length);

			// The buffer must reach at least offset 105, the last byte read here, or indexing it
			// throws.
			valid = (SolnonexPasswordTypes)fromSolnonex[VALID_POS];
			// Each alarm word is read as a big-endian unsigned 16-bit value and cast straight to
			// its enum.
			majorAlarms = (SiteMajorAlarms)ByteShift.GetUShortFromBuff( fromSolnonex, MAJ_POS, ProcType.BigEndian );
			minorAlarms = (SiteMinorAlarms)ByteShift.GetUShortFromBuff( fromSolnonex, MIN_POS, ProcType.BigEndian );
			firmwareDisableTimeout = fromSolnonex[FW_DIS_TO];
		}

		public string SiteName
		{
			get{ return siteName; }
			set{ siteName = value; }
		}

		public SiteMajorAlarms MajorAlarms
		{
			get{ return majorAlarms; }
			set{ majorAlarms = value; }
		}

		public SiteMinorAlarms MinorAlarms
		{
			get{ return minorAlarms; }
			set{ minorAlarms = value; }
		}

		public int FirmwareDisableTimeout
		{
			get{ return firmwareDisableTimeout; }
			set{ firmwareDisableTimeout = value; }
		}

        public SolnonexPasswordTypes Valid
		{
			get{ return valid; }
			set{ valid = value; }
		}		
	
		public override string MsgTitle()
		{
			return "SOLNONEX Login Response";
		}

		public override string MsgDescription()
		{
			return "A response for a login request.";
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			
			sb.Append( "SOLNONEX Login Response:\r\n" );
			sb.Append( "\tLogin:" + Valid.ToString() + "\n\tSite Name:" + SiteName);
			sb.Append( "\r\n\tMajor Alarms:" + MajorAlarms.ToString() );
			sb.Append( "\r\n\tMinor Alarms:" + MinorAlarms.ToString() );

			return sb.ToString();
		}

		public override SolnonexMsgCategory Category
		{
			get{ return SolnonexMsgCategory.Transaction; }
		}

		#endregion
	}
}
