namespace Ralvotor
{
    /// <summary>
    /// Handles all communication to the dongle
    /// </summary>
    public class SiteRunnerServerKeylok : KeylokDongle
    {
        #region Constructors
        /// <summary>
        /// Creates a new server dongle handler
        /// </summary>
        public SiteRunnerServerKeylok()
		{
		}
		#endregion
    }

    
}
