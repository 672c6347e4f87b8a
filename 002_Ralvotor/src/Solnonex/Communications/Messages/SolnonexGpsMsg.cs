/*
 * Decodes a big-endian GPS position report into id, position, heading, speed and HDOP, and turns
 * the packed degrees-and-minutes values into signed decimal degrees and text. It also writes and
 * reads its fields in a compact binary form. Parsing goes through ParseSolnonexBytes, which calls
 * the overridable ParseFromHsid and logs odd headings or report times through ErrLg. TinySeralize
 * and TinyDeseralize must keep the same field order and sizes, after the base class's own fields.
 * Setting TestGps makes TrueLat and TrueLon return random values instead of the parsed position.
 */
#region using statements

using System;
using System.Text;
using System.IO;

using Ralvotor;

#endregion

namespace Ralvotor.Solnonex.Communications.Messages
{
#region SOLNONEX_GPS_MSG Object
  /// <summary>
	/// GPS position message received from the SOLNONEX.
	/// </summary>
  [Serializable]
  public class SolnonexGpsMsg : FromSolnonexMsg, ITinyBinFormattable
	{

		/*This is here to spoof a valid GPS on the in the 
		 *development lab, when valid gps is unavailable.*/
		public bool TestGps = false;

		#region fields
				
		/// <summary>
		/// Byte offsets into the GPS body; the two-byte fields are read big-endian, while GPS_HDOP
		/// is read as a single byte.
		/// </summary>
		protected const int GPS_ID_POS = 0;
		protected const int GPS_HSID_POS = 2;
		protected const int GPS_LAT_POS = 4;
		protected const int GPS_FLAT_POS = 6;
		protected const int GPS_LON_POS = 8;
		protected const int GPS_FLON_POS = 10;
		protected const int GPS_HEADING = 12;
		protected const int GPS_SPEED = 14;
		protected const int GPS_FSPEED = 16;
		protected const int GPS_FROM_HSID = 17;
		protected const int GPS_HDOP = 16;

		protected ushort id = 0;
		protected ushort hsid = 0;
		/// <summary>
		/// Flag set holding one north/south bit and one east/west bit; the tiny serializer writes
		/// and reads it as a single byte.
		/// </summary>
		protected GpsDir direction = GpsDir.North | GpsDir.East;
		protected int latDegrees = 0;
		protected int latMinutes = 0;
		/// <summary>
		/// Thousandths of a minute of latitude, as TrueLat and LatSeconds use it; lonFDegrees does
		/// the same for longitude.
		/// </summary>
		protected int latFDegrees = 0;
		protected int lonDegrees = 0;
		protected int lonMinutes = 0;
		protected int lonFDegrees = 0;
		protected int heading = 0;
		protected int speed = 0;
		protected int fSpeed = 0;
		protected ushort fromHsid = 0;
		protected double hdop = 0.0;
		#endregion
	 

		#region constuctors/destructors
		public SolnonexGpsMsg() : base(){}
		public SolnonexGpsMsg(byte[] msgBytes){ParseSolnonexBytes(msgBytes);}
		#endregion

		#region properties
		
    public int UserMin
		{
			get{ return (int)id; }
			set{ id = (ushort)value; }
		}

		public int UserHSID
		{
			get{ return (int)hsid; }
			set{ hsid = (ushort)value; }
		}

		public int FromHsid
		{
			get{ return fromHsid; }
			set{ fromHsid = (ushort)value; }
		}
		
		public int LatDegMin
		{
			get{ return this.latDegrees; }
			set{ this.latDegrees = value;}
		}

		public double DecLatSecond
		{
			get{ return 0.0; }
			set{ ; }
		}

		public int LonDegMin
		{
			get{ return this.lonDegrees; }
			set{ this.lonDegrees = value;}
		}

		public int UnitHeading
		{
			get{ return this.heading; }
			set{ this.heading = value;}
		}

		public double UnitSpeed
		{
			get{ return this.speed; }
			// The cast to ushort drops any fraction, so 12.7 stores 12.
			set{ this.speed = (ushort)value;}
		}

		public double Fspeed
		{
			get{ return this.fSpeed; }
			set{ this.fSpeed = (ushort)value;}
		}

		public int LatDegrees{get{return latDegrees;}}
		public int LatMinutes{get{return latMinutes;}}

		public int LonDegrees{get{return lonDegrees;}}
		public int LonMinutes{get{return lonMinutes;}}

		public double TrueLat {
			get {
			if(this.TestGps)
				{
				// Test mode returns a new random latitude between 37 and 38 on every read, from a
				// fresh Random each time.
				Random r = new Random();
				double idkDouble = 37.0 + r.NextDouble();
				return idkDouble;
				}
			else
				{
				// Zero minutes and zero thousandths give 0.0 even when degrees are set.
				if(this.latFDegrees == 0 && this.latMinutes == 0)
					return 0.0;
				// Example: 37 degrees, 12 minutes and 500 thousandths give 37 + (12 + 0.5) / 60 =
				// 37.2083, negated when the South flag is set.
				double mins = (((double)(LatMinutes)) + ( ((double)latFDegrees)/1000.0 )) / 60.0;
				double loc = (double)(LatDegrees) + mins;
				if((direction & GpsDir.South) == GpsDir.South) loc = -loc;
				return loc;
				}
			}
		}

		public double TrueLon {
			get {
				if (TestGps) {
					// Test mode returns a random longitude between -90 and -89.
					Random r = new Random();
					double idkDoubly = 89.0 + r.NextDouble();
					idkDoubly = -idkDoubly;
					return idkDoubly;
				} else
        {
					if((LonMinutes == 0) && (lonFDegrees == 0))
						return 0.0;
					double mins = (((double)(LonMinutes)) + ( ((double)lonFDegrees)/1000.0 )) / 60.0;
					double loc = (double)(LonDegrees) + mins;
					if((direction&GpsDir.West) == GpsDir.West) loc = -loc;
					return loc;
				}
			}
		}

		public double LatSeconds {
			get {
				// Converts thousandths of a minute to seconds: 500 gives 0.5 minute, which is 30
				// seconds.
				return ((double)latFDegrees/1000.0) * 60.0; 
			}
		}

		public double LonSeconds {
			get {
				return ((double)lonFDegrees/1000.0) * 60.0; 
			}
		}

		public string GpsString {
			get {
				string stringFormat = "ID {0}/{1}: {2}° {3}' {4}\" {5} {6}° {7}' {8}\" {9}";
				// Shows hsid before id, then degrees, minutes and seconds, with N or S from the
				// North flag and W or E from the West flag.
				string idk = string.Format(stringFormat, hsid, id, LatDegrees, LatMinutes, LatSeconds,
					(direction & GpsDir.North) == GpsDir.North ? "N:" : "S:", LonDegrees, LonMinutes, LonSeconds,
					(direction & GpsDir.West) == GpsDir.West ? "W:" : "E:");
				return idk;
			}
		}

		public string GpsExportString {
			get {
				return String.Format("{0} {1}", TrueLat, TrueLon);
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
		#endregion 

		#region metamethods
		public override void ParseSolnonexBytes(byte[] fromSolnonex)
		{

			id = ByteShift.GetUShortFromBuff(fromSolnonex, GPS_ID_POS, ProcType.BigEndian);
			hsid = ByteShift.GetUShortFromBuff(fromSolnonex, GPS_HSID_POS, ProcType.BigEndian);
            
			ushort lat = ByteShift.GetUShortFromBuff(fromSolnonex, GPS_LAT_POS, ProcType.BigEndian);
			ushort lon = ByteShift.GetUShortFromBuff(fromSolnonex, GPS_LON_POS, ProcType.BigEndian);

			// fromHsid is read before the position check, so it is updated even when latitude or
			// longitude is zero.
			ParseFromHsid(fromSolnonex);

			// When either raw latitude or longitude is zero, the position, heading, speed and HDOP
			// keep their earlier values and nothing is logged.
			if(lat != 0 && lon !=0)
			{
      				
				// Bit 15 carries the hemisphere, and the low 15 bits hold degrees times 100 plus
				// minutes. So 3712 gives North, 37 degrees and 12 minutes, and 0x8E80 gives South
				// with the same 37 and 12.
				direction = lat>>15 == 0 ? GpsDir.North : GpsDir.South;
				// A value below 100 gives zero degrees and the whole value as minutes.
				latDegrees = (lat & 0x7FFF) / 100;
				latMinutes = (lat & 0x7FFF) % 100;
				latFDegrees = ByteShift.GetUShortFromBuff(fromSolnonex, GPS_FLAT_POS, ProcType.BigEndian);

				direction |= lon>>15 == 0 ? GpsDir.East : GpsDir.West ;
				lonDegrees = (lon & 0x7FFF) / 100;
				lonMinutes = (lon & 0x7FFF) % 100;
				lonFDegrees = ByteShift.GetUShortFromBuff(fromSolnonex, GPS_FLON_POS, ProcType.BigEndian);

				heading = ByteShift.GetUShortFromBuff(fromSolnonex, GPS_HEADING, ProcType.BigEndian);
				speed = ByteShift.GetUShortFromBuff(fromSolnonex, GPS_SPEED, ProcType.BigEndian);
				// HDOP comes from one byte in tenths, so a byte of 12 gives 1.2.
				hdop = ((double)fromSolnonex[GPS_HDOP]) * 0.1;

#region bad heading
// A heading of exactly 1301 is logged with the parsed text and the raw bytes in two-digit hex; the
// parsed values are kept.
if(heading == 1301)
	{
	StringBuilder lBldStrGpsDataErrorMessage = new StringBuilder(64);

	lBldStrGpsDataErrorMessage.Append("GPS Error:\r\n");
	lBldStrGpsDataErrorMessage.Append("\tGPS 1301 heading detected.\r\n");
	lBldStrGpsDataErrorMessage.Append(string.Format("\tParsed GPS string:{0}\r\n", GpsString));

	lBldStrGpsDataErrorMessage.Append("\tRaw GPS bytes:");
	for(int i = 0 ; i < fromSolnonex.Length ; ++i)
		lBldStrGpsDataErrorMessage.Append(string.Format("{0:x2} ", fromSolnonex[i]));

	lBldStrGpsDataErrorMessage.Append("\r\n");

	ErrLg.Write(lBldStrGpsDataErrorMessage.ToString());
	}
#endregion
				
				// The span is positive when the inherited Timestamp is ahead of the current UTC
				// time. A report 20 minutes ahead is logged; one in the past gives a negative span
				// and is not.
				TimeSpan lTimeSpanDifference = Timestamp.Subtract(DateTime.Now.ToUniversalTime());
				 
				if(lTimeSpanDifference.TotalMinutes >= 15)
				{
					StringBuilder errorStringBuilder = new StringBuilder();

					errorStringBuilder.Append("GPS Error:\r\n");
					errorStringBuilder.Append("\tGPS Future Time Detected.\r\n");
					errorStringBuilder.Append(string.Format("\tTime Now UTC:{0}, Time Reported UTC:{1}", DateTime.Now.ToUniversalTime().ToString(), Timestamp.ToString()));

					errorStringBuilder.Append("\tRaw GPS bytes:");
					for(int i = 0 ; i < fromSolnonex.Length ; ++i)
						errorStringBuilder.Append(string.Format("{0:x2} ", fromSolnonex[i]));

					errorStringBuilder.Append("\r\n");

					ErrLg.Write(errorStringBuilder.ToString());
				}
			} 
		}
		/// <summary>
		/// Virtual so a derived message can read fromHsid differently; this version reads bytes 17
		/// and 18.
		/// </summary>
		public virtual void ParseFromHsid(byte[] fromSolnonex) {
			fromHsid = ByteShift.GetUShortFromBuff(fromSolnonex, GPS_FROM_HSID, ProcType.BigEndian);
		}


		
		#endregion
		#region abstract overrides
		public override SolnonexMsgCategory Category {
			get {
				return SolnonexMsgCategory.Rtd;
			}
		}

		public override string MsgDescription() {
			return string.Format("GPS Message:{0}-{1} {2}:{3}",hsid,id,TrueLat,TrueLon);
		} 


		public override string MsgTitle() {
			return "GPS Message";
		}
		#endregion
		#region ITinyBinFormattable Members
		public virtual byte[] TinySeralize() {
			MemoryStream memStrm = new MemoryStream(256);
			BinaryWriter writer = new BinaryWriter(memStrm);
			// The base fields are written first with no length prefix, so TinyDeseralize depends
			// on the base reading back exactly the bytes it wrote.
			writer.Write(base.TinySeralize());
			// Layout after the base is id and hsid as two bytes each, direction as one byte, nine
			// four-byte ints, then fromHsid in two bytes. hdop and TestGps are not included.
			writer.Write(id);
			writer.Write(hsid);
			writer.Write((byte)this.direction);
			writer.Write(latDegrees);
			writer.Write(latMinutes);
			writer.Write(latFDegrees);
			writer.Write(lonDegrees);
			writer.Write(lonMinutes);
			writer.Write(lonFDegrees);
			writer.Write(heading);
			writer.Write(speed);
			writer.Write(fSpeed);
			writer.Write(this.fromHsid);
			return memStrm.ToArray();
		}

		public virtual void TinyDeseralize(byte[] buf) {
			MemoryStream memStrm = new MemoryStream(buf);
			this.TinyDeseralize(memStrm);
		}

		public virtual void TinyDeseralize(byte[] buf, int start) {
			// The stream covers buf from start through its last byte.
			MemoryStream memStrm = new MemoryStream(buf, start, buf.Length - start);
			this.TinyDeseralize(memStrm);
		}

		public virtual void TinyDeseralize(Stream s) {
			base.TinyDeseralize(s);
			BinaryReader reader = new BinaryReader(s);
			this.id = reader.ReadUInt16();
			this.hsid = reader.ReadUInt16();
			this.direction = (GpsDir)reader.ReadByte();
			this.latDegrees = reader.ReadInt32();
			this.latMinutes = reader.ReadInt32();
			this.latFDegrees = reader.ReadInt32();
			this.lonDegrees = reader.ReadInt32();
			this.lonMinutes = reader.ReadInt32();
			this.lonFDegrees = reader.ReadInt32();
			this.heading = reader.ReadInt32();
			this.speed = reader.ReadInt32();
			this.fSpeed = reader.ReadInt32();
			this.fromHsid = reader.ReadUInt16();
		}
		#endregion
	}
		#endregion
}
