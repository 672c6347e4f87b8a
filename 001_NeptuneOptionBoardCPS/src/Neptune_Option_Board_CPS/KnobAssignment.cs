using System;

namespace Neptune_Option_Board_CPS
{
    #region Zone Knob Assignment Class

    /// <summary>
    /// One channel selection (knob position) of a zone: the contact it calls and the registration
    /// group it registers with.
    /// </summary>
    [Serializable]
    public class KnobAssignment
    {
        private byte knobPosition;
        private string contactName;
        private uint contactCallId;
        private uint contactCallType;
        private string registrationGroupName;
        private uint registrationGroupCallId;
        private uint registrationGroupCallType;
        private bool rxOnly;
        private byte contactIndex;

        /// <summary>
        /// A new knob position is unassigned: no contact (index and call type 255, call ID 0) and
        /// no registration group, as the window marks a knob whose contact is removed.
        /// </summary>
        public KnobAssignment()
        {
            ContactName = "Unassigned";
            ContactCallType = 255;
            ContactIndex = 255;
            RegistrationGroupName = "";
        }

        public byte KnobPosition
        {
            get { return this.knobPosition; }
            set { this.knobPosition = value; }
        }

        public string ContactName
        {
            get { return this.contactName; }
            set { this.contactName = value; }
        }

        public uint ContactCallId
        {
            get { return this.contactCallId; }
            set { this.contactCallId = value; }
        }

        public uint ContactCallType
        {
            get { return this.contactCallType; }
            set { this.contactCallType = value; }
        }

        public string RegistrationGroupName
        {
            get { return this.registrationGroupName; }
            set { this.registrationGroupName = value; }
        }

        public uint RegistrationGroupCallId
        {
            get { return this.registrationGroupCallId; }
            set { this.registrationGroupCallId = value; }
        }

        public uint RegistrationGroupCallType
        {
            get { return this.registrationGroupCallType; }
            set { this.registrationGroupCallType = value; }
        }

        public bool RxOnly
        {
            get { return this.rxOnly; }
            set { this.rxOnly = value; }
        }

        public byte ContactIndex
        {
            get { return this.contactIndex; }
            set { this.contactIndex = value; }
        }
    }

    #endregion
}
