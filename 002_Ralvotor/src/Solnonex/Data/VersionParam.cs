/*
 * Holds a three-part version of unsigned 16-bit numbers. It formats them as zero-padded text
 * joined by dots, or by a separator the caller chooses.
 */
using System;
using System.Text;

namespace Ralvotor.Solnonex.Data
{
    public class VersionParam
    {
        private UInt16 major = 0;

        public UInt16 Major
        {
            get { return major; }
            set { major = value; }
        }
        private UInt16 minor = 0;

        public UInt16 Minor
        {
            get { return minor; }
            set { minor = value; }
        }
        private UInt16 revision = 0;

        public UInt16 Revision
        {
            get { return revision; }
            set { revision = value; }
        }


	    #region ToString()
        /// <summary>
	    /// Overrided ToString method
	    /// </summary>
	    /// <returns>String representing object</returns>
        public override String ToString()
        {
			System.Text.StringBuilder buff = new System.Text.StringBuilder();

            // D2 pads to at least two digits and D4 to at least four, and wider values are not
            // cut. For example, 1, 5, 42 gives "01.05.0042", and 123, 0, 7 gives "123.00.0007".
            buff.Append(String.Format("{0:D2}", major));
            buff.Append(".");
            buff.Append(String.Format("{0:D2}", minor));
            buff.Append(".");
            buff.Append(String.Format("{0:D4}", revision));
			
			return buff.ToString();
		} 

        /// <summary>
        /// Overrided ToString method. Creates a version string with
        /// the separation char between the major, minor and revision.
        /// Version string format is: Major.Minor.Revision
        /// </summary>
        /// <param name="separationChar"></param>
        /// <returns>String representing object</returns>
        public string ToString(char separationChar)
        {
            // Uses the same padding as ToString(). For example, '-' with 2, 10, 300 gives
            // "02-10-0300".
            System.Text.StringBuilder buff = new System.Text.StringBuilder();

            buff.Append(String.Format("{0:D2}", major));
            buff.Append(separationChar);
            buff.Append(String.Format("{0:D2}", minor));
            buff.Append(separationChar);
            buff.Append(String.Format("{0:D4}", revision));

            return buff.ToString();
        }

	    #endregion

        /// <summary>
        /// All three parts default to 0, which formats as "00.00.0000".
        /// </summary>
        public VersionParam()
        {
        }

        /// <summary>
        /// Stores the values as given; any UInt16 value is accepted.
        /// </summary>
        public VersionParam(UInt16 maj, UInt16 min, UInt16 rev)
        {
            major = maj;
            minor = min;
            revision = rev;
        }


    }
}
