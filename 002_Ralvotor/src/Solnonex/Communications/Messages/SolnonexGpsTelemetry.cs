/*
 * Decodes a fixed-layout, big-endian GPS-plus-telemetry message into position, heading, speed,
 * HDOP, a timestamp, a 40-byte telemetry block and a trailing ushort. It also writes and reads the
 * same fields in a compact binary form. ParseSolnonexBytes reads the raw buffer by fixed offsets
 * and sets the inherited Timestamp. It logs when the reported time is 15 or more minutes ahead of
 * now, then calls ParseTelemetry and ParseFromHsid. Latitude and longitude are kept as degrees,
 * minutes and thousandths of a minute, and TrueLat and TrueLon turn them into signed decimal
 * degrees. TinySeralize and TinyDeseralize handle the base part first and must agree on field
 * order and widths.
 */
using System;
using System.IO;
using System.Text;

namespace Ralvotor.Solnonex.Communications.Messages {
    [Serializable]
    public class SolnonexGpsTelemetry :FromSolnonexMsg, ITinyBinFormattable {
        #region Storage Locations

        /// <summary>
        /// Byte offsets into the raw message buffer. Two-byte fields are read big-endian, so each
        /// one uses its offset and the next byte, while offsets 16 to 22 are single-byte fields.
        /// </summary>
        protected const int GPS_ID_POS = 0;
        protected const int GPS_HSID_POS = 2;
        protected const int GPS_LAT_POS = 4;
        protected const int GPS_FLAT_POS = 6;
        protected const int GPS_LON_POS = 8;
        protected const int GPS_FLON_POS = 10;
        protected const int GPS_HEADING = 12;
        protected const int GPS_SPEED = 14;
        protected const int GPS_HDOP = 16;

        protected const int GPS_TS_H = 17;
        protected const int GPS_TS_MIN = 18;
        protected const int GPS_TS_SEC = 19;
        protected const int GPS_TS_M = 20;
        protected const int GPS_TS_D = 21;
        protected const int GPS_TS_Y = 22;

        /// <summary>
        /// The telemetry block uses bytes 23 through 62, which puts the trailing ushort at 63 and
        /// 64, so ParseSolnonexBytes needs a buffer of at least 65 bytes.
        /// </summary>
        protected const int TELEMETRY_DATA_POS = 23;
        protected const int TELEMETRY_DATA_LEN = 40;
        protected const int FROM_HSID_POS = TELEMETRY_DATA_POS + TELEMETRY_DATA_LEN;

        #endregion

        #region Variables
        protected ushort id = 0;
        protected ushort hsid = 0;

        /// <summary>
        /// Holds one latitude flag and one longitude flag. It stays North|East until a parse with
        /// both coordinate words nonzero replaces it.
        /// </summary>
        protected GpsDir direction = GpsDir.North | GpsDir.East;
        protected int latDegrees = 0;
        protected int latMinutes = 0;
        /// <summary>
        /// latFDegrees and lonFDegrees hold thousandths of a minute, as TrueLat, TrueLon and the
        /// seconds properties use them.
        /// </summary>
        protected int latFDegrees = 0;

        protected int lonDegrees = 0;
        protected int lonMinutes = 0;
        protected int lonFDegrees = 0;

        protected int heading = 0;
        protected int speed = 0;
        protected ushort fromHsid = 0;
        protected double hdop = 0;

        protected int hour = 0;
        protected int min = 0;
        protected int sec = 0;
        protected int day = 0;
        protected int month = 0;
        protected int year = 0;
        /// <summary>
        /// Kept at 40 bytes so TinyDeseralize can read it back without a length prefix.
        /// </summary>
        protected byte[] telemetryData =
            new byte[TELEMETRY_DATA_LEN];

        /// <summary>
        /// When true, TrueLat and TrueLon return random coordinates instead of the parsed position.
        /// </summary>
        public bool TestGps = false;

        #endregion

        #region c'tors
        public SolnonexGpsTelemetry() { }
        /// <summary>
        /// Parses at once, so the buffer must meet ParseSolnonexBytes' length requirement.
        /// </summary>
        public SolnonexGpsTelemetry(byte[] msgBytes) {
            ParseSolnonexBytes(msgBytes);
        }
        #endregion

        #region Properties
        public int UserMin {
            get {
                return id;
            }
            set {
                // The cast keeps only the low 16 bits, so 70000 is stored as 4464.
                id = (ushort)value;
            }
        }
        public int UserHSID {
            get {
                return hsid;
            }
            set {
                hsid = (ushort)value;
            }
        }
        public int LatDegMin {
            get {
                return latDegrees;
            }
            set {
                latDegrees = value;
            }
        }
        public double DecLatSecond {
            get {
                return 0.0;
            }
            set {
            }
        }
        public int LonDegMin {
            get {
                return lonDegrees;
            }
            set {
                lonDegrees = value;
            }
        }
        public int UnitHeading {
            get {
                return heading;
            }
            set {
                heading = value;
            }
        }
        public double UnitSpeed {
            get {
                return speed;
            }
            set {
                // The ushort cast drops the fraction, so 12.7 is stored as 12.
                speed = (ushort)value;
            }
        }

        #region Convenience Properties
        public int LatDegrees {
            get {
                return latDegrees;
            }
        }
        public int LatMinutes {
            get {
                return latMinutes;
            }
        }
        public int LonDegrees {
            get {
                return lonDegrees;
            }
        }
        public int LonMinutes {
            get {
                return lonMinutes;
            }
        }
        /// <summary>
        /// Returns a double decimal representation of latitude 
        /// </summary>
        public double TrueLat {
            get {
                if( TestGps ) {
                    Random rnd = new Random();
                    double test = 37 + rnd.NextDouble();
                    return test;
                } else {
                    // Zero minutes with zero fraction is treated as no position and gives 0.0
                    // whatever the degrees, which also covers a message whose position was never
                    // parsed.
                    if( ( latFDegrees == 0 ) && ( latMinutes == 0 ) ) {
                        return 0.0;
                    }

                    // Example: 37 degrees, 45 minutes and latFDegrees 500 give (45 + 0.5) / 60 =
                    // 0.758333, so 37.758333, negated to -37.758333 when the South flag is set.
                    double secFrac = ( ( LatMinutes + ( latFDegrees / 1000.0 ) ) / 60 );
                    double dec = LatDegrees + secFrac;

                    if( ( direction & GpsDir.South ) == GpsDir.South ) {
                        dec = -dec;
                    }

                    return dec;
                }
            }
        }
        /// <summary>
        /// Returns a double decimal representation of longitude 
        /// </summary>
        public double TrueLon {
            get {
                // Create fake longs
                if( TestGps ) {
                    Random rnd = new Random();
                    double test = 89 + rnd.NextDouble();
                    test = -test;
                    return test;
                } else {
                    if( ( LonMinutes == 0 ) && ( lonFDegrees == 0 ) ) {
                        return 0.0;
                    }

                    // Works like TrueLat: 122 degrees 30 minutes with lonFDegrees 250 gives 122 +
                    // 30.25 / 60 = 122.504167, negated when the West flag is set.
                    double secFrac = ( ( LonMinutes + ( lonFDegrees / 1000.0 ) ) / 60 );
                    double dec = LonDegrees + secFrac;

                    if( ( direction & GpsDir.West ) == GpsDir.West ) {
                        dec = -dec;
                    }

                    return dec;
                }
            }
        }

        public double LatSeconds {
            get {
                // Converts thousandths of a minute to seconds, so 500 gives 30.0.
                return latFDegrees / 1000.0 * 60;
            }
        }

        public double LonSeconds {
            get {
                return lonFDegrees / 1000.0 * 60;
            }
        }

        public string GpsString {
            get {
                // hsid is printed before id, and each hemisphere letter carries a trailing colon.
                string gpsStr =
                    "ID {0}/{1}: {2}° {3}' {4}\" {5} {6}° {7}' {8}\" {9}";

                return string.Format( gpsStr, new object[] {
                                                               hsid,
                                                               id,
                                                               LatDegrees,
                                                               LatMinutes,
                                                               LatSeconds,
                                                               ( ( direction & GpsDir.North ) == GpsDir.North ) ?
                                                               "N:" : "S:",
                                                               LonDegrees,
                                                               LonMinutes,
                                                               LonSeconds,
                                                               ( ( direction & GpsDir.West ) == GpsDir.West ) ?
                                                               "W:" : "E:"
                                                           } );
            }
        }

        public string GpsExportString {
            get {
                // Built from TrueLat and TrueLon, so it reads "0 0" without a position and shows
                // random values when TestGps is set.
                return string.Format( "{0} {1}", TrueLat, TrueLon );
            }
        }

        public double Hdop {
            get {
                return hdop;
            }
            set {
                hdop = value;
            }
        }
        public int Hour {
            get {
                return hour;
            }
            set {
                hour = value;
            }
        }
        public int Minute {
            get {
                return min;
            }
            set {
                min = value;
            }
        }
        public int Second {
            get {
                return sec;
            }
            set {
                sec = value;
            }
        }
        public int Month {
            get {
                return month;
            }
            set {
                month = value;
            }
        }
        public int Day {
            get {
                return day;
            }
            set {
                day = value;
            }
        }
        public int Year {
            get {
                return year;
            }
            set {
                year = value;
            }
        }
        public byte[] TelemetryData {
            // Returns the live array, which ParseTelemetry overwrites in place on each parse.
            get {
                return telemetryData;
            }
            set {
                telemetryData = value;
            }
        }
        public ushort FromHsid {
            get {
                return fromHsid;
            }
            set {
                fromHsid = value;
            }
        }

		#endregion
		#endregion

		#region Serialization/Deserialization

		#region SOLNONEX
		public override void ParseSolnonexBytes( byte[] fromSolnonex ) {
			
			// Common Values
			id = ByteShift.GetUShortFromBuff( fromSolnonex, GPS_ID_POS,
										  ProcType.BigEndian );
			hsid = ByteShift.GetUShortFromBuff( fromSolnonex,
											GPS_HSID_POS,
											ProcType.BigEndian );

			// Each coordinate word keeps the hemisphere in bit 15 and, in the low 15 bits, degrees
			// and minutes as one decimal number whose last two digits are the minutes. When either
			// word is zero, the position fields and direction keep their earlier values.
			ushort lat = ByteShift.GetUShortFromBuff( fromSolnonex, GPS_LAT_POS,
													  ProcType.BigEndian );
			ushort lon = ByteShift.GetUShortFromBuff( fromSolnonex, GPS_LON_POS,
													  ProcType.BigEndian );

			// Position incomplete: the position is left unset, the rest is still read
			if( ( lat != 0 ) && ( lon != 0 ) ) {
				// PadLeft keeps at least three digits so the degree substring is never empty. For
				// example, 45 becomes "045", which is 0 degrees and 45 minutes, and 3745 splits
				// into 37 and 45.
				string latStr = ( lat & 0x7FFF ).ToString().PadLeft( 3, '0' );
				// Plain assignment clears the earlier flags before the longitude flag is ORed in
				// below.
				direction = ( ( lat >> 15 ) == 0 )
					? GpsDir.North : GpsDir.South;
				latDegrees = int.Parse( latStr.Substring( 0, latStr.Length - 2 ) );
				latMinutes = int.Parse( latStr.Substring( latStr.Length - 2, 2 ) );

				latFDegrees = ByteShift.GetUShortFromBuff( fromSolnonex, GPS_FLAT_POS,
														   ProcType.BigEndian );

				// Longitude
				string lonStr = ( lon & 0x7FFF ).ToString().PadLeft( 3, '0' );
				direction |= ( ( lon >> 15 ) == 0 )
					? GpsDir.East : GpsDir.West;
				lonDegrees = int.Parse( lonStr.Substring( 0, lonStr.Length - 2 ) );
				lonMinutes = int.Parse( lonStr.Substring( lonStr.Length - 2, 2 ) );
				lonFDegrees = ByteShift.GetUShortFromBuff( fromSolnonex, GPS_FLON_POS,
														   ProcType.BigEndian );
			}

			// Heading/Speed
			heading = ByteShift.GetUShortFromBuff( fromSolnonex, GPS_HEADING,
												   ProcType.BigEndian );
			// Speed is stored as the raw ushort. The HDOP byte that follows is in tenths, so 12
			// becomes 1.2.
			speed = ByteShift.GetUShortFromBuff( fromSolnonex, GPS_SPEED,
												 ProcType.BigEndian );

			// Hdop
			hdop = fromSolnonex[GPS_HDOP] * .10;

			// Timestamps
			hour = ByteShift.BcdToDec( fromSolnonex[GPS_TS_H] );
			// The time bytes at offsets 17 to 22 are each converted by ByteShift.BcdToDec. The
			// year has two digits and gets 2000 added below.
			min = ByteShift.BcdToDec( fromSolnonex[GPS_TS_MIN] );
			sec = ByteShift.BcdToDec( fromSolnonex[GPS_TS_SEC] );
			month = ByteShift.BcdToDec( fromSolnonex[GPS_TS_M] );
			day = ByteShift.BcdToDec( fromSolnonex[GPS_TS_D] );
			year = ByteShift.BcdToDec( fromSolnonex[GPS_TS_Y] );

			// A month or day of zero means the message has no time, so the receive time in UTC is
			// used instead. Otherwise the DateTime constructor throws ArgumentOutOfRangeException
			// for values such as month 13 or hour 24.
			if( ( month != 0 ) && ( day != 0 ) ) {
				Timestamp = new DateTime( year + 2000, month, day, hour, min, sec );
				// Marks the decoded time as UTC rather than unspecified.
				Timestamp = DateTime.SpecifyKind( Timestamp, DateTimeKind.Utc );
			} else {
				Timestamp = DateTime.Now.ToUniversalTime();
			}

            //Check to see if GPS is wrong
            //If Mlrs time is greater than SOLNONEX time because
            //Mlrs may not be setting GPS system time
            DateTime now = DateTime.Now.ToUniversalTime();
            // Positive when the reported time is ahead of now. At 15 minutes or more the raw bytes
            // are logged in hex, but the reported timestamp is kept and parsing continues.
            TimeSpan ts = Timestamp.Subtract(now);
            if (ts.TotalMinutes >= 15)
            {
                StringBuilder err = new StringBuilder();
                err.Append("GPS Error:\r\n");
                err.Append("\tGPS Future Time Detected.\r\n");
                err.Append(string.Format("\tTime Now UTC:{0}, Time Reported UTC:{1}", now.ToString(), Timestamp.ToString()));
                err.Append("\tRaw GPS bytes:");
                for (int i = 0; i < fromSolnonex.Length; i++)
                    err.Append(string.Format("{0:x2} ", fromSolnonex[i]));
                err.Append("\r\n");
                ErrLg.Write(err.ToString());
            }

			// Both calls read past the position and time fields, at offsets 23 and 63.
			ParseTelemetry( fromSolnonex );
			ParseFromHsid( fromSolnonex );
		}
		/// <summary>
		/// Copies bytes 23 to 62 into the existing array rather than creating a new one.
		/// </summary>
		public virtual void ParseTelemetry( byte[] fromSolnonex ) {
			int start = TELEMETRY_DATA_POS;
			for( int ctr = 0; ctr < TELEMETRY_DATA_LEN; ctr++ ) {
				telemetryData[ctr] = fromSolnonex[start + ctr];
			}
		}

		/// <summary>
		/// Reads the big-endian ushort just after the telemetry block, at offset 63.
		/// </summary>
		public virtual void ParseFromHsid( byte[] fromSolnonex ) {
			fromHsid = ByteShift.GetUShortFromBuff(fromSolnonex, FROM_HSID_POS, ProcType.BigEndian);
		}
		#endregion

		#region Messages
		public override SolnonexMsgCategory Category {
			get {
				return SolnonexMsgCategory.Rtd;
			}
		}
		public override string MsgDescription() {
			string str = "GPS + Telemetry Message:{0}-{1} {2}:{3}";
			// Uses TrueLat and TrueLon, so TestGps changes this text as well.
			return string.Format( str, new object[] { hsid, id, TrueLat, TrueLon } );
		}
		public override string MsgTitle() {
			return "GPS + Telemetry Message";
		}
		#endregion

		#region Tiny

		/// <summary>
		/// Writes the base part first, then the fields in a fixed order: each ushort takes 2 bytes,
		/// direction 1 byte, each int 4, hdop 8, and the telemetry bytes are written raw with no
		/// length prefix. This part comes to 111 bytes when telemetryData holds 40 bytes.
		/// </summary>
		public virtual byte[] TinySeralize() {
			MemoryStream ms = new MemoryStream( 256 );

			BinaryWriter bw = new BinaryWriter( ms );

			// Base
			bw.Write( base.TinySeralize() );

			bw.Write( id );
			bw.Write( hsid );
			// Direction is narrowed to one byte, so only flag bits in the low 8 bits survive the
			// round trip.
			bw.Write( (byte)direction );
			bw.Write( latDegrees );
			bw.Write( latMinutes );
			bw.Write( latFDegrees );
			bw.Write( lonDegrees );
			bw.Write( lonMinutes );
			bw.Write( lonFDegrees );
			bw.Write( heading );
			bw.Write( speed );
			bw.Write( hdop );
			bw.Write( hour );
			bw.Write( min );
			bw.Write( sec );
			// Day is written before month, and TinyDeseralize reads them in that same order.
			bw.Write( day );
			bw.Write( month );
			bw.Write( year );
			bw.Write( telemetryData );
			bw.Write( fromHsid );

			return ms.ToArray();
		}

		public virtual void TinyDeseralize( byte[] buf ) {
			MemoryStream ms = new MemoryStream( buf );
			TinyDeseralize( ms );
		}
		public virtual void TinyDeseralize( byte[] buf, int start ) {
			// Wraps the bytes from start to the end of buf. Reading stops where the fields end,
			// leaving any extra bytes unread.
			MemoryStream ms = new MemoryStream( buf, start, buf.Length - start );
			TinyDeseralize( ms );
		}
		/// <summary>
		/// The base class reads its part first, then this reader continues from the stream's
		/// current position. The order and widths mirror TinySeralize exactly.
		/// </summary>
		public virtual void TinyDeseralize( Stream s ) {
			// Base
			base.TinyDeseralize( s );

			BinaryReader br = new BinaryReader( s );

			id = br.ReadUInt16();
			hsid = br.ReadUInt16();
			direction = (GpsDir)br.ReadByte();
			latDegrees = br.ReadInt32();
			latMinutes = br.ReadInt32();
			latFDegrees = br.ReadInt32();
			lonDegrees = br.ReadInt32();
			lonMinutes = br.ReadInt32();
			lonFDegrees = br.ReadInt32();
			heading = br.ReadInt32();
			speed = br.ReadInt32();
			hdop = br.ReadDouble();
			hour = br.ReadInt32();
			min = br.ReadInt32();
			sec = br.ReadInt32();
			day = br.ReadInt32();
			month = br.ReadInt32();
			year = br.ReadInt32();
			// ReadBytes returns fewer than 40 bytes if the stream ends early, and the ReadUInt16
			// after it then throws EndOfStreamException.
			telemetryData = br.ReadBytes( TELEMETRY_DATA_LEN );
			fromHsid = br.ReadUInt16();
		}
		#endregion
		#endregion
	}
}
