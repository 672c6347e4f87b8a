namespace Ralvotor
{
    /// <summary>
    /// Handles all communication to the dongle
    /// </summary>
    public class DataServerKeylok : KeylokDongle
    {
        #region Constructors
        /// <summary>
        /// Creates a new data server dongle handler
        /// </summary>
        public DataServerKeylok()
        {
        }
        #endregion
    }
}
