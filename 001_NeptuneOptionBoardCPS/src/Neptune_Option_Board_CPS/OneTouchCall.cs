/*
 * Holds one one-touch call button's settings as plain fields behind pass-through properties. No
 * setter checks its value, so any byte, including the 255 marker, is stored exactly as given, and
 * range checks must happen in whatever fills it.
 */
using System;

namespace Neptune_Option_Board_CPS
{
    #region One Touch Call Class

    /// <summary>
    /// One of the six one-touch call buttons: the zone, contact, call type and text message it
    /// sends. 255 in an index or type means unassigned.
    /// </summary>
    [Serializable]
    public class OneTouchCall
    {
        /// <summary>
        /// Because the class is marked Serializable, formatters that honor that attribute write
        /// these private fields by name, so renaming one changes the stored form.
        /// </summary>
        private byte oneTouchCallZoneIndex;
        private byte oneTouchCallContactIndex;
        private byte oneTouchCallContactType;
        private byte oneTouchCallCallType;
        private byte oneTouchCallTextMessageIndex;
        /// <summary>
        /// Unlike the byte fields, the call ID spans the full 32-bit unsigned range.
        /// </summary>
        private uint oneTouchCallContactCallId;

        public byte OneTouchCallZoneIndex
        {
            get { return this.oneTouchCallZoneIndex; }
            set { this.oneTouchCallZoneIndex = value; }
        }

        public byte OneTouchCallContactIndex
        {
            get { return this.oneTouchCallContactIndex; }
            set { this.oneTouchCallContactIndex = value; }
        }

        public byte OneTouchCallContactType
        {
            get { return this.oneTouchCallContactType; }
            set { this.oneTouchCallContactType = value; }
        }

        public byte OneTouchCallCallType
        {
            get { return this.oneTouchCallCallType; }
            set { this.oneTouchCallCallType = value; }
        }

        public byte OneTouchCallTextMessageIndex
        {
            get { return this.oneTouchCallTextMessageIndex; }
            set { this.oneTouchCallTextMessageIndex = value; }
        }

        public uint OneTouchCallContactCallId
        {
            get { return this.oneTouchCallContactCallId; }
            set { this.oneTouchCallContactCallId = value; }
        }
    }

    #endregion
}
