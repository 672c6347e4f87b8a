/*
 * Parses a GPS message whose time sits in six bytes at offsets 17 to 22. The base parser runs
 * first and fills everything else, then Timestamp is overwritten from those bytes. An all-zero
 * time block falls back to the machine clock in UTC.
 */
using System;

namespace Ralvotor.Solnonex.Communications.Messages
{
	[Serializable]
	public class SolnonexGpsMsgTs : SolnonexGpsMsg
	{
		#region Storage Locations

		protected const int GPS_TS_H = 17;
		protected const int GPS_TS_MM = 18;
		protected const int GPS_TS_S = 19;
		protected const int GPS_TS_M = 20;
		protected const int GPS_TS_D = 21;
		protected const int GPS_TS_Y = 22;
		protected const int GPS_FROM_HSID = 23;
		#endregion

		#region c'tors
		public SolnonexGpsMsgTs() {}
		public SolnonexGpsMsgTs( byte[] msgBytes ) {
			ParseSolnonexBytes( msgBytes );
		}
		#endregion

		#region Properties
		#endregion

		#region Overrides
		#region Serialization/Deserialization
		
		public override void ParseSolnonexBytes( byte[] fromSolnonex ) {
			// Use the base class
			base.ParseSolnonexBytes( fromSolnonex );

			// Each byte goes through ByteShift.BcdToDec, and the year byte counts from 2000.
			int h = ByteShift.BcdToDec( fromSolnonex[GPS_TS_H] );
			int m = ByteShift.BcdToDec( fromSolnonex[GPS_TS_MM] );
			int s = ByteShift.BcdToDec( fromSolnonex[GPS_TS_S] );
			int mnth = ByteShift.BcdToDec( fromSolnonex[GPS_TS_M] );
			int d = ByteShift.BcdToDec( fromSolnonex[GPS_TS_D] );
			int y = ByteShift.BcdToDec( fromSolnonex[GPS_TS_Y] );

			// If not a zero for timestamp, process
			// NOTE:  Can't create invalid date-times,
			// so can't run other tests
			if( ( h + m + s + mnth + d + y ) != 0 ) {
				// Only an all-zero block is caught. A nonzero total with an out-of-range field,
				// such as month 0, makes the DateTime constructor throw
				// ArgumentOutOfRangeException.
				Timestamp = new DateTime( y + 2000, mnth, d, h, m, s );
				Timestamp = DateTime.SpecifyKind( Timestamp, DateTimeKind.Utc );
			} else {

				// Default to computer
				Timestamp = DateTime.Now.ToUniversalTime();
			}
		}

		/// <summary>
		/// The body is empty, so this message type never reads a from-HSID value.
		/// </summary>
		public override void ParseFromHsid( byte[] fromSolnonex ) {
		}
		#endregion		
		#endregion
	}
}
