using System;

namespace Ralvotor.Solnonex.Data
{
    /// <summary>
    /// A class for storing GPS information that is meant to be stored in a
    /// database.
    /// </summary>
	public class SolnonexGpsDb
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public SolnonexGpsDb()
		{
		}
        /// <summary>
        /// The HSID of the user who sent the GPS info.
        /// </summary>
		public int UserHsid = 0;
        /// <summary>
        /// The MIN of the user who sent the GPS info.
        /// </summary>
		public int UserMin = 0;
        /// <summary>
        /// The latitude of the origin of the GPS transmission.
        /// </summary>
		public double TrueLat = 0.0;
        /// <summary>
        /// The longitude of the origin of the GPS transmission.
        /// </summary>
		public double TrueLon = 0.0;
        /// <summary>
        /// The heading, in degrees, of the user.
        /// </summary>
		public int Heading = 0;
        /// <summary>
        /// The speed, in MPH, of the user.
        /// </summary>
		public double Speed = 0.0;
        /// <summary>
        /// The time that the last GPS info for this user was received.
        /// </summary>
		public DateTime TimeStamp = DateTime.Now;
	}
}
