/*
 * Holds nine integer transponding settings, covering attempt counts, times and an interval, as
 * plain get and set properties that all start at zero.
 */
#region Using


#endregion

namespace Ralvotor.Solnonex.Data {
	public class TranspondParameters {
		#region Fields
		private int attempts = 0;
		private int onTime = 0;
		private int waitTime = 0;
		private int roamTime = 0;
		private int blockInterval = 0;
		private int esnAttempts = 0;
		private int redirAttempts = 0;
		private int accessAttempts = 0;
		private int stunAttempts = 0;
		#endregion

		#region Accessors
		/// <summary>
		/// No setter checks its value, so negatives and zero are stored as given, and callers must
		/// keep any range or unit rule.
		/// </summary>
		public int Attempts {get{return attempts;} set{attempts = value;}}
		public int OnTime {get{return onTime;} set{onTime = value;}}
		public int WaitTime {get{return waitTime;} set{waitTime = value;}}
		public int RoamTime {get{return roamTime;} set{roamTime = value;}}
		public int BlockInterval {get{return blockInterval;} set{blockInterval = value;}}
		public int EsnAttempts {get{return esnAttempts;} set{esnAttempts = value;}}
		public int RedirectAttempts {get{return redirAttempts;} set{redirAttempts = value;}}
		public int AccessAttempts {get{return accessAttempts;} set{accessAttempts = value;}}
		public int StunAttempts {get{return stunAttempts;} set{stunAttempts = value;}}
		#endregion
	}
}
