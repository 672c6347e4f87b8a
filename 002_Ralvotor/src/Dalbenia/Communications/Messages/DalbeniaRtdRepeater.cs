using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Dalbenia.Communications.Messages
{
    /// <summary>
    /// Adds the group ID and MIN to the base repeater record. Both are filled by
    /// DalbeniaRtdRepeaterStatus.
    /// </summary>
    public class DalbeniaRtdRepeater : RtdRepeater
    {
		#region Properties

        int groupID;
        int min;

        public int GroupID
        {
            get { return this.groupID; }
            set { this.groupID = value; }
        }

        public int MIN
        {
            get { return this.min; }
            set { this.min = value; }
        }
		#endregion	// Properties

        public DalbeniaRtdRepeater()
		{
		}
	}
}
