namespace Ralvotor.Solnonex.Data
{
	/// <summary>
	/// This class encapsulates a unit's ID for use with cardware. A card's ID can
	/// be a unique combination of one of the listed protocols and the ID. 
	/// </summary>
	public class SolnonexUserId
	{
		///<summary>
		///Writable property containing the hsid. The hsid is usually set by 
		///SolnonexMsgEngine.SetIdsOnOutboundMessage
		///</summary>
		public int Hsid;

		///<summary>
		///Writable property containing the ProtocolType for this unit id.
		///</summary>
		public ProtocolTypes ProtocolType;

		///<summary>
		///Writable property containing the Id for this unit. This property is usually set by
		///SolnonexMsgEngine.SetIdsOnOutboundMessage
		///</summary>
		public int Id;

		/// <summary>
		/// Gets an SolnonexUserId instance.
		/// </summary>
		public SolnonexUserId() {}
	}
}
