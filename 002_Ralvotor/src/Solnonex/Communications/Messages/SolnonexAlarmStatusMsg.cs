using Ralvotor.BaseComm;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications.Messages
{
	[System.Serializable]
	public class SolnonexAlarmStatusMsg : SrFromSolnonexMsg
	{
		public const int MSG_LEN = 6;
		public const int MAJ_POS = 14;
		public const int MIN_POS = 16;

		public SolnonexAlarmStatusMsg() : base()
		{
		}

		/// <summary>
		/// Stays NoAlarm unless ParseSolnonexBytes sets it.
		/// </summary>
		private SiteMajorAlarms majorAlarms = SiteMajorAlarms.NoAlarm;
		public SiteMajorAlarms MajorAlarm
		{
			get {return majorAlarms;}
			set {majorAlarms = value;}
		}

		private SiteMinorAlarms minorAlarms = SiteMinorAlarms.NoAlarm;
		public SiteMinorAlarms MinorAlarm
		{
			get {return minorAlarms;}
			set {minorAlarms = value;}
		}

		public override SolnonexMsgCategory Category {get {return SolnonexMsgCategory.Rtd;}}
		public override string MsgDescription() {return "Solnonex Status message showing Major and Minor alarms.";}
		public override string MsgTitle() {return "Alarm Status";}   

		/// <summary>
		/// Parses the base part first. Major alarms are then read from bytes 14-15 and minor alarms
		/// from bytes 16-17, both big-endian and cast to their enums.
		/// </summary>
		public override void ParseSolnonexBytes(byte[] fromSolnonex)
		{
			base.ParseSolnonexBytes (fromSolnonex);
			if (fromSolnonex.Length >= MSG_LEN)
			{
				majorAlarms = (SiteMajorAlarms) ByteShift.GetUShortFromBuff(fromSolnonex, MAJ_POS, ProcType.BigEndian);
				minorAlarms = (SiteMinorAlarms) ByteShift.GetUShortFromBuff(fromSolnonex, MIN_POS, ProcType.BigEndian);
			}
		}
	}
}
